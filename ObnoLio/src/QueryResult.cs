using System;

namespace ObnoLio
{
    /// <summary>
    /// Base of the results a shape store query gives.
    /// </summary>
    [Serializable]
    public abstract class QueryResult
    {
        protected QueryResult()
        {
        }
    }
}
