namespace via {
    /// <summary>
    /// Date display format
    /// </summary>
    [via.attribute.NativeType()]
    public enum DateFormat {
        YYYYMMDD = 0,
        DDMMYYYY = 1,
        MMDDYYYY = 2,
        /// <summary>
        /// Max and Unknown are both 3, one past the last real format.
        /// </summary>
        Max = 3,
        Unknown = 3,
    }
}
