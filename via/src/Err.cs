/*
 * Lists native error codes: NoError is zero and each failure kind follows in order up to Critical
 * at 28.
 */
namespace via {
    /// <summary>
    /// Error.
    /// </summary>
    [via.attribute.NativeType()]
    public enum Err {
        /// <summary>
        /// Only zero means success, so testing a result against NoError separates success from any
        /// of the 28 failure codes.
        /// </summary>
        NoError = 0,
        BadAlloc = 1,
        NoResource = 2,
        BadCast = 3,
        NotFound = 4,
        InvalidFormat = 5,
        InvalidArgument = 6,
        InvalidOperation = 7,
        InvalidAlignment = 8,
        Overflow = 9,
        Underflow = 10,
        DivideByZero = 11,
        UnexpectedType = 12,
        Unreachable = 13,
        Nullptr = 14,
        InsufficientCapacity = 15,
        OutOfRange = 16,
        InvalidStatus = 17,
        InvalidSynchronization = 18,
        NotReady = 19,
        Busy = 20,
        NotYetImplemented = 21,
        NotSupported = 22,
        NoCanDo = 23,
        Deny = 24,
        Failed = 25,
        External = 26,
        Boost = 27,
        Critical = 28,
    }
}
