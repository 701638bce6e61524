/*
 * A user control that exposes an output format, an output path and a selection flag as bindable
 * dependency properties. It also raises a bubbling routed event when Kill_MouseLeftButtonUp
 * handles a left-button release, so any ancestor element can react to a delete request without
 * holding a reference to this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using PubSentinelUI.Pages;

namespace PubSentinelUI.Assets
{
    /// <summary>
    /// Interaction logic for Mesh.xaml
    /// </summary>
    public partial class MeshOutputWidget : UserControl
    {
        /// <summary>
        /// Registered with empty metadata, so the default is default(OutputFormatType), and there
        /// is no change callback.
        /// </summary>
        public static readonly DependencyProperty TypeOutputProperty =
                   DependencyProperty.Register("TypeOutput", typeof(OutputFormatType), typeof(MeshOutputWidget), new UIPropertyMetadata());

        public static readonly DependencyProperty PathOutputProperty =
                    DependencyProperty.Register("PathOutput", typeof(String), typeof(MeshOutputWidget), new UIPropertyMetadata());

        /// <summary>
        /// With empty metadata the default is false, so a new widget starts unselected until a
        /// binding or caller sets it.
        /// </summary>
        public static readonly DependencyProperty IsItemSelectedProperty =
            DependencyProperty.Register("IsItemSelected", typeof(Boolean), typeof(MeshOutputWidget),
            new UIPropertyMetadata());

        public bool IsItemSelected
        {
            get { return (Boolean)GetValue(IsItemSelectedProperty); }
            set { SetValue(IsItemSelectedProperty, value); }
        }

        public OutputFormatType TypeOutput
        {
            get { return (OutputFormatType)GetValue(TypeOutputProperty); }
            set { SetValue(TypeOutputProperty, value); }
        }

        public String PathOutput
        {
            get { return (String)GetValue(PathOutputProperty); }
            set { SetValue(PathOutputProperty, value); }
        }

        /// <summary>
        /// The event is bubbling, so it travels up the element tree from this control; handlers
        /// attached through DeleteLayerOptionClicked on this control or on an ancestor all receive
        /// it.
        /// </summary>
        private static readonly RoutedEvent DeleteOptionClickedEvent = EventManager.RegisterRoutedEvent("DeleteLayerOptionClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MeshOutputWidget));

        public event RoutedEventHandler DeleteLayerOptionClicked
        {
            add { AddHandler(DeleteOptionClickedEvent, value); }
            remove { RemoveHandler(DeleteOptionClickedEvent, value); }
        }

        public MeshOutputWidget()
        {
            InitializeComponent();
        } // MeshOutputWidget

        private void Kill_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // RaiseEvent sets the event source to this widget, so a handler higher in the tree can
            // tell which widget asked to be deleted.
            RaiseEvent(new RoutedEventArgs(DeleteOptionClickedEvent));
        } // Kill_MouseLeftButtonUp
    }
}
