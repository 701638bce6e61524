namespace pellenix.publisher.sentinel.system
{
    /// <summary>
    /// State of a sentinel job, stored in [SentinelJobs].[JOB_STATUS]; InActive jobs are not watched.
    /// </summary>
    public enum SentinelJobStatus
    {
        Undefined = 0,
        Active = 1,
        InActive = 2,
        Running = 3,
        Paused = 4,
        Waiting = 5,
        Processing = 6,
        TransitoryJobState = 7
    }

    /// <summary>
    /// Queue priority of a job's requests: Normal 1, High 10000, Urgent 20000 in the queue.
    /// </summary>
    public enum PriorityValue
    {
        Normal = 0,
        High = 1,
        Urgent = 2
    }

    /// <summary>
    /// State of one publishing request of a sentinel job, stored in [SentinelResults].[REQUEST_STATUS].
    /// </summary>
    public enum RequestStatus : short
    {
        Undefined = 0,
        InProgress = 1,
        Submitted = 2,
        Cancelled = 3,
        Succeeded = 4,
        Failed = 5
    }

    /// <summary>
    /// State of a watched file, stored in [SentinelElements].[ELEMENT_STATUS].
    /// </summary>
    public enum ElementStatus
    {
        Queued = 1,
        Published = 2,
        Failed = 3,
        Cancelled = 4,
        Deleted = 5
    }

    /// <summary>
    /// State of a path recorded with SentinelDBManager.AddChekedPath.
    /// </summary>
    public enum ChekedPathStatus
    {
        CPS_NOT_PROCESSED = 0,
        CPS_PROCESSED = 1
    }

    /// <summary>
    /// Custom commands the sentinel service handles (128 to 255).
    /// </summary>
    public enum SentinelExecuteNotificationEventType
    {
        sentinelSETTINGS = 129
    }

    /// <summary>
    /// What is appended to the name of a published file.
    /// </summary>
    public enum ValueTagType
    {
        None,
        CurrentDateTime,
        VirtualDirCustom
    }

    /// <summary>
    /// How often a scheduled job runs.
    /// </summary>
    public enum FrequencyTagValue
    {
        Once,
        FirstDayOfMonth
    }

    /// <summary>
    /// When the job's e-mail is sent.
    /// </summary>
    public enum EmailTrigger
    {
        None,
        OnSuccess,
        OnFailure,
        Always
    }
}
