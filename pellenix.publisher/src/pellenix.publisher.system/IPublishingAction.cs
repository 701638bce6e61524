namespace pellenix.publisher.system
{
    /// <summary>
    /// A plug-in the publisher service runs before and/or after publishing a job.
    /// </summary>
    public interface IPublishingAction
    {
        bool IsVisible { get; }
        string Description { get; }
        bool ExecutePrePublishing(PublishingJob job);
        bool ExecutePostPublishing(PublishingJob job, ref PublishingResult result);
    }

    public abstract class ActionBase
    {
        /// <summary>
        /// When an action runs: before publishing, after publishing, or at both times.
        /// </summary>
        public enum ExecutionTime { at_publish_start, at_publish_finish, AllEmails }
    }
}
