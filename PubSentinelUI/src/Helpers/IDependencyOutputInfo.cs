/*
 * Exposes the output category, taken from the Pages OutputType enum, that an implementer reports.
 */
using PubSentinelUI.Pages;

namespace PubSentinelUI.Helpers
{
    public interface IDependencyOutputInfo
    {
        OutputType PropertyType { get; }
    }
}
