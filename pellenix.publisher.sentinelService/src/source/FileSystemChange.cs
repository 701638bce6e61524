/*
 * Carries one watcher event, its type and its sentinel job id; m_eventTime is captured when the
 * object is constructed.
 */
using System;

namespace pellenix.publisher.sentinelService.source
{
    public class FileSystemChange
    {
        public object m_sfEvent;
        public FSEventType m_fsType;
        public long m_jobID;
        public DateTime m_eventTime = DateTime.Now;

        public FileSystemChange(object sfEvent, FSEventType fsType, long JobId)
        {
            m_sfEvent = sfEvent;
            m_fsType = fsType;            
            m_jobID = JobId;
        }
    }
}
