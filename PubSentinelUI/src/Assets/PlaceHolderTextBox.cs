/*
 * A TextBox that adds a placeholder string, a placeholder brush and a read-only HasText flag, all
 * meant for use by its default style's triggers. HasText is recomputed after every text change,
 * and pressing Escape clears the text, which drives HasText back to false through the same path.
 * Read-only properties are registered with private keys, so only this class can set them while
 * styles and bindings can still read them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace PubSentinelUI.Assets
{
    public class PlaceHolderTextBox : TextBox
    {
        public static DependencyProperty PlaceHolderTextProperty;
        public static DependencyProperty PlaceHolderTextColorProperty;

        private static DependencyPropertyKey HasTextPropertyKey;

        public static DependencyProperty HasTextProperty;

        private static DependencyPropertyKey IsMouseLeftButtonDownPropertyKey;
        public static DependencyProperty IsMouseLeftButtonDownProperty;

        /// <summary>
        /// Runs once per type, before any instance exists, so every property and the style key are
        /// registered before the first box is created.
        /// </summary>
        static PlaceHolderTextBox()
        {
            PlaceHolderTextProperty = DependencyProperty.Register(
                "PlaceHolderText",
                typeof(string),
                typeof(PlaceHolderTextBox)
                );

            PlaceHolderTextColorProperty = DependencyProperty.Register(
                "PlaceHolderTextColor",
                typeof(Brush),
                typeof(PlaceHolderTextBox)
                );

            // Only the holder of HasTextPropertyKey can set this value; calling SetValue with the
            // public HasTextProperty would throw, which is why the key stays private.
            HasTextPropertyKey = DependencyProperty.RegisterReadOnly(
                "HasText",
                typeof(bool),
                typeof(PlaceHolderTextBox),
                new PropertyMetadata());

            HasTextProperty = HasTextPropertyKey.DependencyProperty;

            IsMouseLeftButtonDownPropertyKey = DependencyProperty.RegisterReadOnly
                ("IsMouseLeftButtonDown", typeof(bool), typeof(PlaceHolderTextBox), new PropertyMetadata());

            IsMouseLeftButtonDownProperty = IsMouseLeftButtonDownPropertyKey.DependencyProperty;

            // Makes WPF look up a default style keyed on this type instead of the plain TextBox
            // style, so the placeholder template applies automatically.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PlaceHolderTextBox), new FrameworkPropertyMetadata(typeof(PlaceHolderTextBox)));
            
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // Updated after the base call, so TextChanged handlers see the old flag. For example,
            // deleting the last character gives Length 0 and HasText false.
            HasText = Text.Length != 0;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
             // Escape is consumed here and not passed to the base class. Setting Text to "" fires
             // OnTextChanged, which sets HasText to false.
             if (e.Key == Key.Escape)
             {
                 Text = "";
             }
             else
             {
                 base.OnKeyDown(e);
             }
        }

        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        public Brush PlaceHolderTextColor
        {
            get { return (Brush)GetValue(PlaceHolderTextColorProperty); }
            set { SetValue(PlaceHolderTextColorProperty, value); }
        }

        public bool HasText
        {
            get { return (bool)GetValue(HasTextProperty); }
            // The private setter writes through the key, so outside code can only read the flag.
            private set { SetValue(HasTextPropertyKey, value); }
        }

        public bool IsMouseLeftButtonDown
        {
            get { return (bool)GetValue(IsMouseLeftButtonDownProperty); }
            private set { SetValue(IsMouseLeftButtonDownPropertyKey, value); }
        }
    }
}
