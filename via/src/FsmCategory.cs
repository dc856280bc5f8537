namespace via {
    /// <summary>
    /// FSM or MOT.
    /// </summary>
    [via.attribute.NativeType()]
    public enum FsmCategory {
        /// <summary>
        /// None is 0, the value of an unset FsmCategory.
        /// </summary>
        None = 0,
        Fsm = 1,
        Mot = 2,
    }
}
