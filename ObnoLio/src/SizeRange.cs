using System;

namespace ObnoLio
{
    /// <summary>
    /// Open bounds on a part's three lengths.
    /// </summary>
    [Serializable]
    public class SizeRange
    {
        public double XLow { get; set; }
        public double XHigh { get; set; }
        public double YLow { get; set; }
        public double YHigh { get; set; }
        public double ZLow { get; set; }
        public double ZHigh { get; set; }
    }
}
