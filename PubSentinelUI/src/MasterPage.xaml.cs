/*
 * Supplies the main window's own title-bar behaviour: dragging from the top band, minimize,
 * maximize, restore and close buttons, edge and corner resize thumbs, an about dialog and a help
 * link. The constructor switches the thread culture to en-US, and closeButton_Click restores the
 * culture it saved. All resizing goes through one class handler for thumb drag deltas. East and
 * south edges set Width or Height directly, while edges that move the top-left corner build a new
 * Rect and pass it to SetWindowVisualRect. The help handler checks the link text with ValidateUrl
 * before trying to open it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using PubSentinelUI.Assets;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Threading;
using System.Windows.Threading;
using System.Diagnostics;
using System.ServiceProcess;
using System.Globalization;

namespace PubSentinelUI
{
    public partial class MasterPage : Window
    {

        /// <summary>
        /// A single shared GreyscaleEffect instance. It is put on the caption buttons in the
        /// constructor and on a hyperlink button when the mouse leaves it, and it is taken off
        /// again when the mouse enters.
        /// </summary>
        private GreyscaleEffect m_GSeffect;

        /// <summary>
        /// This function will enable a window to be moved and resized.  This does not apply to a maximized window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(
            IntPtr hWnd,
            IntPtr hWndInsertAfter,
            int X,
            int Y,
            int cx,
            int cy,
            int uFlags);
        /// <summary>
        /// The thread culture from before construction, kept so that closeButton_Click can put it
        /// back.
        /// </summary>
        CultureInfo m_oldCulture;
        /// <summary>
        /// Passing false for useUserOverride means the user's own regional overrides do not change
        /// en-US formatting on this thread.
        /// </summary>
        private CultureInfo m_international = new CultureInfo("en-US", false);

        public MasterPage()
        {
            // Read before overwriting; once the next line runs, the earlier culture can no longer
            // be recovered.
            this.m_oldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = m_international;

            m_GSeffect = new GreyscaleEffect();
            this.InitializeComponent();
            // Hands LayoutRoot to aboutWindow before AboutButton_OnMouseDown can call
            // ShowHandlerDialog on it.
            this.aboutWindow.SetParent(LayoutRoot);

            //register a global resize handler for all thumbs
            EventManager.RegisterClassHandler(typeof(MasterPage), Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnDragDelta));

            //Set initial state of buttons
            this.minimizeButton.Effect = m_GSeffect;
            this.maximizeButton.Effect = m_GSeffect;
            this.restoreButton.Effect = m_GSeffect;
            this.closeButton.Effect = m_GSeffect;
        }

        private void minimizeButton_Click(object sender, RoutedEventArgs e)
        {
            // Acts on Application.Current.MainWindow rather than this, so it targets this window
            // only while MasterPage is the application's main window.
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        private void maximizeButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Maximized;
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Restores the saved culture before the window closes, undoing the switch made in the
            // constructor.
            Thread.CurrentThread.CurrentCulture = m_oldCulture;
            Application.Current.MainWindow.Close();

        }

        private void restoreButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Clicks in the top 50 device-independent units act as a title bar. DragMove needs the
        /// left button to be down, which is why the button and its state are checked as well.
        /// </summary>
        private void Page_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //if the point on the control is within the dragable range
            if (e.GetPosition(this).Y < 50 &&
                e.ChangedButton == MouseButton.Left &&
                e.ButtonState == MouseButtonState.Pressed)
            {
                //Drag the window
                Application.Current.MainWindow.DragMove();
            }
        }

        private void HyperLinkButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Meant only for HyperlinkButton senders; with any other sender the cast yields null
            // and link is null.
            HyperlinkButton link = sender as HyperlinkButton;
            // Hovering shows the link at full opacity and in colour; HyperLinkButton_MouseLeave
            // undoes both.
            link.Opacity = 1.0;
            link.Effect = null;
        }

        private void HyperLinkButton_MouseLeave(object sender, MouseEventArgs e)
        {
            HyperlinkButton link = sender as HyperlinkButton;
            // Restores the resting look: 60% opacity with the shared greyscale effect.
            link.Opacity = 0.6;
            link.Effect = m_GSeffect;
        }

        private void AboutButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.aboutWindow.ShowHandlerDialog();
            // Marking the event handled stops it from bubbling on to window-level handlers such as
            // Page_MouseLeftButtonDown, which could otherwise start a drag.
            e.Handled = true;
        }

        internal static void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            
            // The handler is registered as a class handler for MasterPage, so sender is the window
            // and e.OriginalSource is the thumb that was dragged.
            MasterPage window = (MasterPage)sender;
            Thumb hitThumb = e.OriginalSource as Thumb;
            //If the window being 'dragged' is in its normal state (neither minimized nor maximized)
            if (hitThumb != null && window.WindowState == WindowState.Normal)
            {
                Rect rect = new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
                // These values are how far the window may still shrink. For example, ActualHeight
                // 600 with MinHeight 400 gives 200, so a drag of -300 on a growing edge is clamped
                // to -200. Math.Max keeps each value at zero or above when the window is already
                // under its minimum.
                double minHeightChange = Math.Max(0, window.ActualHeight - window.MinHeight);
                double minWidthChange = Math.Max(0, window.ActualWidth - window.MinWidth);
                double verticalChange = e.VerticalChange;
                double horizontalChange = e.HorizontalChange;
                // A thumb whose name matches none of these branches is ignored.
                if (hitThumb.Name.Equals("PART_SizeSE"))
                {
                    // The south-east corner leaves the top-left fixed, so negative deltas are
                    // clamped and the size is set directly without moving the window.
                    verticalChange = Math.Max(verticalChange, -minHeightChange);
                    horizontalChange = Math.Max(horizontalChange, -minWidthChange);
                    window.Width = Math.Max(window.ActualWidth + horizontalChange, window.MinWidth);
                    window.Height = Math.Max(window.ActualHeight + verticalChange, window.MinHeight);
                }
                else if (hitThumb.Name.Equals("PART_SizeNW"))
                {
                    // Moving the top-left inward is a positive delta, so it is capped with Min.
                    // For example, a delta of +50 with 30 to spare gives X += 30 and Width -= 30,
                    // and the right and bottom edges stay where they were.
                    horizontalChange = Math.Min(horizontalChange, minWidthChange);
                    verticalChange = Math.Min(verticalChange, minHeightChange);
                    rect.Y += verticalChange;
                    rect.X += horizontalChange;
                    rect.Width -= horizontalChange;
                    rect.Height -= verticalChange;
                    window.SetWindowVisualRect(rect);
                }
                else if (hitThumb.Name.Equals("PART_SizeSW"))
                {
                    // The bottom edge grows with positive deltas, so Max applies there, while the
                    // left edge shrinks with positive deltas, so Min applies.
                    verticalChange = Math.Max(verticalChange, -minHeightChange);
                    horizontalChange = Math.Min(horizontalChange, minWidthChange);
                    rect.X += horizontalChange;
                    rect.Width -= horizontalChange;
                    rect.Height += verticalChange;
                    window.SetWindowVisualRect(rect);
                }
                else if (hitThumb.Name.Equals("PART_SizeNE"))
                {
                    // The top edge moves by the capped delta, the height shrinks by the same
                    // amount, and the width follows the right-hand drag.
                    verticalChange = Math.Min(verticalChange, minHeightChange);
                    horizontalChange = Math.Max(horizontalChange, -minWidthChange);
                    rect.Y += verticalChange;
                    rect.Height = window.ActualHeight - verticalChange;
                    rect.Width = window.ActualWidth + horizontalChange;
                    window.SetWindowVisualRect(rect);
                }
                else if (hitThumb.Name.Equals("PART_SizeN"))
                {
                    // The top edge moves down by at most the height still available, and the
                    // bottom stays in place.
                    verticalChange = Math.Min(verticalChange, minHeightChange);
                    rect.Y += verticalChange;
                    rect.Height = window.ActualHeight - verticalChange;
                    window.SetWindowVisualRect(rect);
                }
                else if (hitThumb.Name.Equals("PART_SizeS"))
                {
                    // No origin change is needed, so only Height is set.
                    verticalChange = Math.Max(verticalChange, -minHeightChange);
                    window.Height = window.ActualHeight + verticalChange;
                }
                else if (hitThumb.Name.Equals("PART_SizeW"))
                {
                    // The left edge moves right by at most the width still available, and the
                    // right edge stays in place.
                    horizontalChange = Math.Min(horizontalChange, minWidthChange);
                    rect.X += horizontalChange;
                    rect.Width = window.ActualWidth - horizontalChange;
                    window.SetWindowVisualRect(rect);
                }
                else if (hitThumb.Name.Equals("PART_SizeE"))
                {
                    horizontalChange = Math.Max(horizontalChange, -minWidthChange);
                    window.Width = window.ActualWidth + horizontalChange;
                }
            }
        }

        internal void SetWindowVisualRect(Rect rect)
        {
            // rect is in WPF device-independent units. TransformToDevice scales it to physical
            // pixels, so at 150% scaling the point (100, 100) becomes (150, 150). Position and
            // size are then applied in a single native call.
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            HwndSource source = HwndSource.FromHwnd(hWnd);
            Point topLeft = source.CompositionTarget.TransformToDevice.Transform(rect.TopLeft);
            Point bottomRight = source.CompositionTarget.TransformToDevice.Transform(rect.BottomRight);
            // A flags value of 0 means both move and size are applied. The casts truncate
            // fractional pixels, and IntPtr.Zero as the insert-after handle puts the window at the
            // top of the z-order.
            SetWindowPos(
                source.Handle,
                IntPtr.Zero,
                (int)topLeft.X,
                (int)topLeft.Y,
                (int)Math.Abs(bottomRight.X - topLeft.X),
                (int)Math.Abs(bottomRight.Y - topLeft.Y),
                0);
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
            {
                this.maximizeButton.Visibility = Visibility.Hidden;
                this.restoreButton.Visibility = Visibility.Visible;
                // The button being hidden is left at half opacity, so it shows at 0.5 the next
                // time it becomes visible.
                this.maximizeButton.Opacity = .5;
            }
            else
            {
                this.maximizeButton.Visibility = Visibility.Visible;
                this.restoreButton.Visibility = Visibility.Hidden;
                this.restoreButton.Opacity = .5;
            }
        }
        /// <summary>
        /// Attempts to launch a web browser and navigate to the user manual
        /// </summary>
        /// <remarks>
        /// Validates the navigation address before attempting to open the user manual.
        /// 
        /// This function attempts to launch the default web browser using the Process.Start() method. If this 
        /// fails, we attempt to launch Internet Explorer. If this fails, an error message is shown.
        /// </remarks>
        /// <param name="sender">HyperlinkButton object that was clicked</param>
        /// <param name="e">MouseButtonEventArgs &amp; other event arguments</param>
        private void HelpButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A null sender or one that is not a HyperlinkButton takes the error branch, just as a
            // failed validation does.
            HyperlinkButton button = sender as HyperlinkButton;

            if (button == null || !ValidateUrl(button.HyperlinkContent))
            {
                MessageBox.Show(
                    PubSentinelUI.Properties.Resources.MasterPage_HelpButton_Documentation_Page_URL_is_incorrect,
                    PubSentinelUI.Properties.Resources.MasterPage_HelpButton_Documentation_Access_Failure,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            else
            {
                try
                {
                    // Passes the link text to Process.Start so the shell opens it with its
                    // registered handler. Any exception falls through to the Internet Explorer
                    // attempt.
                    Process.Start(button.HyperlinkContent);
                }
                catch
                {
                    try
                    {
                        Process.Start("IExplore.exe", button.HyperlinkContent);
                    }
                    catch
                    {
                        String caption = PubSentinelUI.Properties.Resources.MasterPage_HelpButton_Documentation_Access_Failure;
                        // Format index 2 is Environment.NewLine, which puts the two resource
                        // messages on separate lines.
                        String message = String.Format("{0}{2}{1}",
                            PubSentinelUI.Properties.Resources.MasterPage_HelpButton_Could_not_locate_default_web_browser,
                            PubSentinelUI.Properties.Resources.MasterPage_HelpButton_Please_install_a_web_browser,
                            Environment.NewLine);
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }   //else
        }   //()

        /// <summary>
        /// Validates a URL, adding an http:// prefix if it is missing
        /// </summary>
        /// <param name="url">URL to validate</param>
        /// <returns>True if the URL is found to be reasonable; otherwise, false</returns>
        private Boolean ValidateUrl(String url)
        {
            Boolean ret = false;

            // Null, empty or whitespace-only input returns false without reaching the regular
            // expression.
            if (!String.IsNullOrWhiteSpace(url))
            {
                //if culture comparison fails and throws exception, cannot continue
                CompareInfo comparator = CultureInfo.InvariantCulture.CompareInfo;

                //----Determine if URL is a reasonable web address-----

                //does url contain http:// prefix?
                if (!comparator.IsPrefix(url, "http://"))
                    url = String.Format("http://{0}", url);

                //regular expression to validate URLs
                System.Text.RegularExpressions.Regex _webAddressRegularExpression =
                    new System.Text.RegularExpressions.Regex(@"(([a-zA-Z][0-9a-zA-Z+\-\.]*:)?/{0,2}[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?(#[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?");

                // The result is whatever IsMatch returns for the prefixed string.
                ret = _webAddressRegularExpression.IsMatch(url);
            }

            return ret;
        }   //()

    }
}
