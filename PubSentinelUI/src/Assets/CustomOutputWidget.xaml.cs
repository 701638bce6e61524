/*
 * Defines a small item control for one custom output entry, holding an output type, a path and a
 * selection flag as bindable dependency properties. Releasing the left mouse button over its
 * delete element raises a bubbling routed event. Because the event bubbles, a containing list can
 * attach a single handler for all of its widgets. The widget is identified through the event's
 * source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PubSentinelUI.Pages;

namespace PubSentinelUI.Assets
{
    public partial class CustomOutputWidget : UserControl
    {

        public CustomOutputWidget()
        {
            InitializeComponent();
        }

        #region Event

        public event RoutedEventHandler DeleteCustomOptionClicked
        {
            add { AddHandler(DeleteOptionClickedEvent, value); }
            remove { RemoveHandler(DeleteOptionClickedEvent, value); }
        }
        #endregion // Event

        #region Dependency Properties
        /// <summary>
        /// No default value is supplied, so each property starts at its type's default: false for
        /// the flag and null for the path.
        /// </summary>
        public static readonly DependencyProperty TypeOutputProperty = DependencyProperty.Register("TypeOutput",
            typeof(OutputCadType), typeof(CustomOutputWidget), new UIPropertyMetadata());

        public static readonly DependencyProperty PathOutputProperty = DependencyProperty.Register("PathOutput",
            typeof(string), typeof(CustomOutputWidget), new UIPropertyMetadata());

        public static readonly DependencyProperty IsItemSelectedProperty = DependencyProperty.Register("IsItemSelected",
            typeof(bool), typeof(CustomOutputWidget), new UIPropertyMetadata());

        /// <summary>
        /// The routed event is private, but handlers reach it through the public
        /// DeleteCustomOptionClicked accessor, which maps to AddHandler and RemoveHandler.
        /// </summary>
        private static readonly RoutedEvent DeleteOptionClickedEvent = EventManager.RegisterRoutedEvent("DeleteCustomOptionClicked", 
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CustomOutputWidget));

        public bool IsItemSelected
        {
            get
            {
                return (bool)GetValue(IsItemSelectedProperty);
            }
            set
            {
                SetValue(IsItemSelectedProperty, value);
            }
        }

        public OutputCadType TypeOutput
        {
            get { return (OutputCadType)GetValue(TypeOutputProperty); }
            set { SetValue(TypeOutputProperty, value); }
        }

        public string PathOutput
        {
            get { return (string)GetValue(PathOutputProperty); }
            set { SetValue(PathOutputProperty, value); }
        }

        #endregion //Dependency Properties

        #region Private Methods

        private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // RaiseEvent sets this widget as the event source, so a handler higher in the tree can
            // tell which entry asked to be deleted.
            this.RaiseEvent(new RoutedEventArgs(CustomOutputWidget.DeleteOptionClickedEvent));
        }
        #endregion //Private Methods
    }
}
