/*
 * A single-method contract for a control that shows help text passed in as a string.
 */
namespace PubSentinelUI.Helpers
{
    public interface IHelpControl
    {
        void Show(string helpValue);
    }
}
