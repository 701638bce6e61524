/*
 * Provides an extension method that starts an animated page change in a Frame, along with an
 * event-args type that carries the target page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PubSentinelUI.Pages;

namespace PubSentinelUI
{
      public class TransitionEventArgs : EventArgs
      {
        public FrameworkElement TargetExamplePage { get; set; }
        
        public TransitionEventArgs(FrameworkElement targetExample)
        {
            TargetExamplePage = targetExample;
        }
      }

    public static class ExtensionMethods
    {
        /// <summary>
        /// A new animator is created on each call, but NavigationAnimator keeps its navigation
        /// state in static fields, so successive calls still share the previous target and the
        /// transition.
        /// </summary>
        public static void NavigateToAnimated(this Frame exampleContainer, SentinelUIPage page)
        {
            NavigationAnimator navigator = new NavigationAnimator();
            navigator.Navigate(exampleContainer, page);
        }
    }

}
