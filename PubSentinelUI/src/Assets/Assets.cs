/*
 * Two enums label each check by kind and by outcome, which runs from not started through success,
 * failure or warning.
 */
using System.ServiceProcess;

namespace PubSentinelUI.Assets
{
    public enum CheckType
    {
        /// <summary>
        /// Unknown is set to -1, so the implicit numbering gives Integrity 0 and Destination 5.
        /// </summary>
        Unknown = -1,
        Integrity,
        ServiceSource,
        ServiceDestination,
        ServiceCheck,
        Source,
        Destination
    }

    public enum CheckStatus
    {
        /// <summary>
        /// NotStarted is 0, so it is the default value of any CheckStatus that is never assigned.
        /// </summary>
        NotStarted=0,
        InProgress,
        Success,
        Failure,
        Warning
    }
}
