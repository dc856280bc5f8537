namespace via.physics
{
    /// <summary>
    /// None is 0. The other states are not in lifecycle order: Faulted is 1, Running is 3.
    /// </summary>
    [via.attribute.NativeType]
    public enum RequestState : int {
        None = 0,
        Faulted,		// Task is faulted
        RanToCompletion,	// Task has run to completion
        Running,		// Task is running
        WaitingToRun,	// Task is waiting to be scheduled to run
    }
}
