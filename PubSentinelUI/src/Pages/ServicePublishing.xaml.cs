using PubSentinelUI.Helpers;

namespace PubSentinelUI.Pages
{
    /// <summary>
    /// Interaction logic for ServicePublishing.xaml
    /// </summary>
    public partial class ServicePublishing : SentinelUIPage
    {
        /// <summary>
        /// Static placeholder page with only a header; there is no code-behind logic.
        /// </summary>
        public ServicePublishing()
        {
            InitializeComponent();
        }
    }
}
