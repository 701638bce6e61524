/*
 * Presents a modal-style confirmation overlay inside the window, not a separate one. The control
 * starts hidden. ShowHandlerDialog fades it in and then blocks its caller while keeping the
 * dispatcher pumping, until the Apply or Cancel handler records a result and hides it again. The
 * m_hideRequest and m_result fields carry the outcome from the click handlers back to the waiting
 * loop. Title, message and an optional check box are exposed as dependency properties so XAML can
 * bind them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace PubSentinelUI.Assets
{
    public partial class ConfirmControl : UserControl
    {
        #region Constructors (1) 

        public ConfirmControl()
        {
            InitializeComponent();

            // Starts hidden so the overlay stays invisible until ShowHandlerDialog is called.
            this.Visibility = Visibility.Hidden;
        }


        #endregion Constructors 

        #region Dependency Properties (5) 

        public bool HasCheckBox
        {
            get { return (bool)GetValue(HasCheckBoxProperty); }
            set { SetValue(HasCheckBoxProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string CheckBoxLabel
        {
            get { return GetValue(CheckBoxLabelProperty).ToString(); }
            set { SetValue(CheckBoxLabelProperty, value); }
        }

        public string TitleMsg
        {
            get { return GetValue(TitleProperty).ToString(); }
            set { SetValue(TitleProperty, value); }
        }

        public string Message
        {
            get { return GetValue(MessageProperty).ToString(); }
            set { SetValue(MessageProperty, value); }
        }


        /// <summary>
        /// Default values are the property names themselves, so any text left unset appears as that
        /// placeholder word. The registered name "TitleMsg" matches the TitleMsg wrapper rather
        /// than the field name.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
                    DependencyProperty.Register("TitleMsg",
                    typeof(string), typeof(ConfirmControl),
                    new UIPropertyMetadata("TitleMsg"));

        public static readonly DependencyProperty MessageProperty =
                   DependencyProperty.Register("Message",
                   typeof(string), typeof(ConfirmControl),
                   new UIPropertyMetadata("Message"));

        public static readonly DependencyProperty HasCheckBoxProperty =
                  DependencyProperty.Register("HasCheckBox",
                   typeof(bool), typeof(ConfirmControl),
                   new UIPropertyMetadata(false));

        public static readonly DependencyProperty CheckBoxLabelProperty =
                 DependencyProperty.Register("CheckBoxLabel",
                  typeof(string), typeof(ConfirmControl),
                  new UIPropertyMetadata("CheckBoxLabel"));

        public static readonly DependencyProperty IsCheckedProperty =
                 DependencyProperty.Register("IsChecked",
                  typeof(bool), typeof(ConfirmControl),
                  new UIPropertyMetadata(false));


        #endregion Dependency Properties 

        #region Fields (3) 

        /// <summary>
        /// Shared between the click handlers and the waiting loop in ShowHandlerDialog: the
        /// handlers set m_result and then m_hideRequest, and the loop exits on the flag and returns
        /// the result.
        /// </summary>
        private bool m_hideRequest = false;
        private bool m_result = false;
        private UIElement m_parent;

        #endregion Fields 

        #region Public Methods (1) 

        public void SetParent(UIElement parent)
        {
            this.m_parent = parent;
        }

        #endregion Public Methods 

        #region Private Methods (4) 

        /// <summary>
        /// Apply yields true from the pending ShowHandlerDialog call.
        /// </summary>
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            m_result = true;
            HideHandlerDialog();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            m_result = false;
            HideHandlerDialog();
        }

        /// <summary>
        /// Setting the flag is what releases the loop in ShowHandlerDialog; hiding alone would
        /// leave the caller blocked.
        /// </summary>
        private void HideHandlerDialog()
        {
            m_hideRequest = true;
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Blocks the caller until the user answers and returns true for Apply or false for Cancel.
        /// It must run on the control's dispatcher thread so the pumping below can deliver the
        /// button clicks.
        /// </summary>
        public bool ShowHandlerDialog()
        {
            // Opacity is reset to 0 first, so the 300 ms fade runs from fully transparent even if
            // a previous animation left it at 1.
            this.Opacity = 0;
            this.Visibility = Visibility.Visible;

            DoubleAnimation dblAnimation = new DoubleAnimation()
            {
                From = 0,
                To = 1,
                Duration = new Duration(System.TimeSpan.FromMilliseconds(300)),
            };

            this.BeginAnimation(UIElement.OpacityProperty, dblAnimation);

            m_hideRequest = false;
            // If the dispatcher is shutting down, the loop breaks early and the method returns
            // whatever m_result already holds.
            while (m_hideRequest == false)
            {
                if (this.Dispatcher.HasShutdownStarted ||
                    this.Dispatcher.HasShutdownFinished)
                {
                    break;
                }
                // Invoking an empty delegate at Background priority makes the dispatcher first
                // process queued work of higher priority, such as input and rendering, so the
                // buttons and the fade stay live while this method blocks.
                this.Dispatcher.Invoke(DispatcherPriority.Background,
                    new System.Threading.ThreadStart(delegate { }));
                // The 20 ms sleep keeps the loop from spinning a CPU core between pumps.
                System.Threading.Thread.Sleep(20);
            }
            return m_result;
        }

        #endregion Private Methods 
    }
}
