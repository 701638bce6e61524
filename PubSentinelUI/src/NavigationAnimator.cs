/*
 * Animates page changes in a WPF Frame with a slide transition. Navigate records the current and
 * next pages, picks a slide direction from their OrderIdx values and starts navigation. Its
 * Navigating handler cancels that first attempt and snapshots the old page into a VisualBrush. It
 * then navigates again unhooked, and starts the slide once the new page raises Loaded. State lives
 * in static fields, so it is shared by every instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Shapes;
using PubSentinelUI.Pages;

namespace PubSentinelUI
{
    public class NavigationAnimator
    {
        public event EventHandler<TransitionEventArgs> TransitionAnimationCompleted = (d, e) => { };

        // used for navigation
        static NavigationService navigationService;
        static FrameworkElement srcElement;
        static FrameworkElement targetElement;
        static SlideTransition transition;
        /// <summary>
        /// The direction is recomputed on each Navigate call, using the previous call's
        /// targetElement as the page being left.
        /// </summary>
        static MainPageAnimationDirection animationDirection = MainPageAnimationDirection.Left;

        public void Navigate(Frame frame, FrameworkElement nextElement)
        {
            navigationService = frame.NavigationService;
            // Without a navigation service, such as a Frame that is not yet ready, the call does
            // nothing.
            if (navigationService == null) return;
            srcElement = (navigationService.Content as FrameworkElement);

            animationDirection = MainPageAnimationDirection.Left;
            // Direction changes only when both pages are SentinelUIPage instances with different
            // OrderIdx values. For example, leaving OrderIdx 1 for 3 gives Right, and leaving 3
            // for 1 gives Left; equal indexes keep Left.
            if (targetElement is SentinelUIPage && nextElement is SentinelUIPage && (targetElement as SentinelUIPage).OrderIdx !=  (nextElement as SentinelUIPage).OrderIdx)
            {
                animationDirection = (targetElement as SentinelUIPage).OrderIdx < (nextElement as SentinelUIPage).OrderIdx ? MainPageAnimationDirection.Right : MainPageAnimationDirection.Left;
            }

            targetElement = nextElement;

            // The hook is attached only when a page is already shown, so the first navigation
            // happens without animation.
            if (srcElement != null)
                navigationService.Navigating += NavigationAnimator_Navigating;

            // The slide transition is built once and reused; both placeholder rectangles are
            // translucent white.
            if (transition == null)
            {
                Rectangle rectSource = new Rectangle { Fill = new SolidColorBrush(Color.FromArgb(0x4D, 0xFF, 0xFF, 0xFF)) };
                Rectangle rectTarget = new Rectangle { Fill = new SolidColorBrush(Color.FromArgb(0x4D, 0xFF, 0xFF, 0xFF)) };

                transition = new SlideTransition(rectSource, rectTarget);
            }
            navigationService.Navigate(nextElement);
        }

        void NavigationAnimator_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Freeze current page in place before starting the transition.
            e.Cancel = true;

            if (animationDirection == MainPageAnimationDirection.None)
                return;

            Rectangle mockItem1 = new Rectangle { Fill = new VisualBrush(srcElement) };

            // Start loading the new page and 
            navigationService.Navigating -= NavigationAnimator_Navigating;
            navigationService.Navigate(targetElement);

            // Animate after target page is loaded. (So that we can render it using VisualBrush.)
            FrameworkElement loadingElement = targetElement;
            // The handler removes itself on first use, so each navigation triggers at most one
            // transition.
            RoutedEventHandler onLoaded = null;
            onLoaded = (d, s) =>
            {
                loadingElement.Loaded -= onLoaded;
                // A slide still in progress is stopped before the new one begins.
                if (transition.IsRunning)
                    transition.StopTransition();

                Grid panel = (sender as FrameworkElement).Parent as Grid;
                // The last argument is true for Left.
                transition.Begin(mockItem1, panel,  targetElement, animationDirection == MainPageAnimationDirection.Left);
            };
            targetElement.Loaded += onLoaded;
        }
    }
}
