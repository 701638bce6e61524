namespace pellenix.publisher.sentinelService.source
{
    /// <summary>
    /// Different types of FileSystemWatcher events.
    /// </summary>
    public enum FSEventType
    {
        /// <summary>
        /// Create event
        /// </summary>
        Create,
        /// <summary>
        /// Change event
        /// </summary>
        Change,
        /// <summary>
        /// Rename event
        /// </summary>
        Rename,
        /// <summary>
        /// Delete event
        /// </summary>
        Delete
    }
    
    /// <summary>
    /// Interface for working with Changes queue and ChangeAnalyzer.
    /// </summary>
    public interface IFileSystemEvents
    {
        /// <summary>
        /// Register FileSystemWatcher event.
        /// </summary>
        /// <param name="fsEvent">FileSystemWatcher event to register in changes queue.</param>
        void RegisterFSEvent(object fsEvent);
    }
}
