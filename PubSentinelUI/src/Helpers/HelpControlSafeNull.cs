namespace PubSentinelUI.Helpers
{
    /// <summary>
    /// Null object for IHelpControl. Show does nothing, so callers can use Instance instead of
    /// checking for null.
    /// </summary>
    public class HelpControlSafeNull : IHelpControl
    {
        /// <summary>
        /// Makes sure that there is an IHelpControl
        /// </summary>
        public static IHelpControl Instance = new HelpControlSafeNull();

        private HelpControlSafeNull()
        {
        }

        public void Show(string helpValue)
        {
        }
    }
}
