/*
 * A user control that stays hidden until ShowHandlerDialog fades it in over 300 ms. It hides again
 * on OK, or on a release of the left button on its own overlay background.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PubSentinelUI.Assets
{
    /// <summary>
    /// About overlay of the main window: shows the program's name and version until OK or a click
    /// outside the box closes it.
    /// </summary>
    public partial class AboutControl : UserControl
    {
        private UIElement m_parent;

        public AboutControl()
        {
            InitializeComponent();
            // Read once here, from the assembly that holds this control's code.
            m_version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            this.Visibility = Visibility.Hidden;
        }

        public void SetParent(UIElement parent)
        {
            m_parent = parent;
        }

        public void ShowHandlerDialog()
        {
            this.Opacity = 0;
            this.Visibility = Visibility.Visible;
            // The animation runs from 0 to 1 and by default holds 1 when done, so the shown
            // opacity stays 1 although the local value set above is 0.
            this.BeginAnimation(UIElement.OpacityProperty,
                new DoubleAnimation(0, 1, new Duration(System.TimeSpan.FromMilliseconds(300))));
        }

        private void HideHandlerDialog()
        {
            // Only visibility changes; the next show sets opacity to 0 and restarts the animation
            // from 0.
            this.Visibility = Visibility.Hidden;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        private void Overlay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click that bubbles up from inside the box has another original source, so only a
            // release on the overlay itself closes the control.
            if (e.OriginalSource == sender)
            {
                HideHandlerDialog();
                e.Handled = true;
            }
        }
    }
}
