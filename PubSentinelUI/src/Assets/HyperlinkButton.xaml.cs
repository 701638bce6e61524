/*
 * A user control that shows text and behaves like a hyperlink: hovering underlines the text and
 * shows a hand cursor, and leaving removes the underline and restores the arrow cursor. A left
 * mouse press raises a bubbling Click routed event from the control. The displayed text lives in
 * the HyperlinkContent dependency property, whose default is an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace PubSentinelUI.Assets
{
    public partial class HyperlinkButton
    {
        public static readonly DependencyProperty HyperlinkContentProperty ;
        public static readonly RoutedEvent ClickEvent;

        /// <summary>
        /// Wraps the routed event so ordinary C# handlers attach through AddHandler and
        /// RemoveHandler and receive Click as it bubbles up from this control.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }
        static HyperlinkButton()
        {
            var HyperlinkContentMetadata = new FrameworkPropertyMetadata(string.Empty);
            HyperlinkContentProperty = DependencyProperty.Register("HyperlinkContent", typeof(string), typeof(FrameworkElement), HyperlinkContentMetadata);

            ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(HyperlinkButton));
        }
        public string HyperlinkContent
        {
            get
            {
                return (string)GetValue(HyperlinkContentProperty);
            }
            set
            {
                SetValue(HyperlinkContentProperty, value);
            }
        }

        public HyperlinkButton()
        {
            InitializeComponent();
        }

        private void hyperlinkContentText_MouseEnter(object sender, MouseEventArgs e)
        {
            hyperlinkContentText.TextDecorations = TextDecorations.Underline;
            hyperlinkContentText.Cursor = Cursors.Hand;
        }

        private void hyperlinkContentText_MouseLeave(object sender, MouseEventArgs e)
        {
            hyperlinkContentText.TextDecorations = null;
            hyperlinkContentText.Cursor = Cursors.Arrow;
        }

        private void hyperlinkContentText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it travelling further as a mouse event, so
            // containers see only the Click raised next.
            e.Handled = true;

            RaiseEvent(new RoutedEventArgs(HyperlinkButton.ClickEvent, this));
        }
    }
}
