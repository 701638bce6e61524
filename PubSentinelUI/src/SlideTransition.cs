using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PubSentinelUI
{
    /// <summary>
    /// Slides the snapshot of the old page out of the panel while the new page slides in; the two
    /// veil rectangles given to the constructor fade out over the moving pages.
    /// </summary>
    public class SlideTransition
    {
        private readonly Rectangle m_veilSource;
        private readonly Rectangle m_veilTarget;
        private Grid m_panel;
        private FrameworkElement m_snapshot;
        private FrameworkElement m_target;

        public TimeSpan Duration { get; set; }

        public bool IsRunning { get; private set; }

        public SlideTransition(Rectangle veilSource, Rectangle veilTarget)
        {
            m_veilSource = veilSource;
            m_veilTarget = veilTarget;
            Duration = TimeSpan.FromMilliseconds(400);
        }

        public void Begin(FrameworkElement snapshot, Grid panel, FrameworkElement target, bool toLeft)
        {
            if (panel == null || snapshot == null || target == null)
                return;

            m_panel = panel;
            m_snapshot = snapshot;
            m_target = target;

            // The panel's width is 0 until it is laid out, so the target's width is used instead;
            // when both are 0 the pages do not move and only the veils fade.
            double width = panel.ActualWidth > 0 ? panel.ActualWidth : target.ActualWidth;
            // Left: the old page leaves to the left and the new one enters from the right.
            double direction = toLeft ? -1 : 1;

            // A Grid without definitions still has one row and one column, so the span is at least
            // 1 and the overlays cover the whole panel.
            int rows = Math.Max(1, panel.RowDefinitions.Count);
            int columns = Math.Max(1, panel.ColumnDefinitions.Count);
            foreach (FrameworkElement element in new FrameworkElement[] { m_snapshot, m_veilSource, m_veilTarget })
            {
                Grid.SetRowSpan(element, rows);
                Grid.SetColumnSpan(element, columns);
                // The overlays must not take the clicks meant for the new page underneath.
                element.IsHitTestVisible = false;
                // An element already in a panel is not added again, since a WPF element can have
                // only one parent.
                if (element.Parent == null)
                    panel.Children.Add(element);
            }

            TranslateTransform sourceMove = new TranslateTransform();
            // With width 800 and toLeft, direction is -1: the target starts at +800 and slides to
            // 0 while the snapshot slides from 0 to -800.
            TranslateTransform targetMove = new TranslateTransform(-direction * width, 0);
            m_snapshot.RenderTransform = sourceMove;
            // Each veil shares its page's transform, so it moves with that page.
            m_veilSource.RenderTransform = sourceMove;
            m_target.RenderTransform = targetMove;
            m_veilTarget.RenderTransform = targetMove;

            Duration duration = new Duration(Duration);
            IEasingFunction ease = new QuadraticEase { EasingMode = EasingMode.EaseInOut };

            DoubleAnimation sourceSlide = new DoubleAnimation(0, direction * width, duration) { EasingFunction = ease };
            // Only the snapshot's slide ends the transition; all four animations share one
            // duration, so they finish together.
            sourceSlide.Completed += (s, e) => StopTransition();

            IsRunning = true;
            sourceMove.BeginAnimation(TranslateTransform.XProperty, sourceSlide);
            targetMove.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(-direction * width, 0, duration) { EasingFunction = ease });
            m_veilSource.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(1, 0, duration));
            m_veilTarget.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(1, 0, duration));
        }

        public void StopTransition()
        {
            if (m_panel != null)
            {
                m_panel.Children.Remove(m_snapshot);
                m_panel.Children.Remove(m_veilSource);
                m_panel.Children.Remove(m_veilTarget);
            }
            if (m_target != null)
                m_target.RenderTransform = Transform.Identity;
            IsRunning = false;
        }
    }
}
