namespace via {
    /// <summary>
    /// Hide
    /// Defined to hide GameObject, Transform etc. not displayed in inspector. 
    /// </summary>
    [via.attribute.NativeType()]
    public enum Hide {
        /// <summary>
        /// Values are single bits and may be combined. Without [Flags], ToString prints a
        /// combination as a number.
        /// </summary>
        Script = 1,

        /// <summary>
        /// Hide from inspector in engine tools.
        /// </summary>
        Tool = 2,

        /// <summary>
        /// Hide transforms from released games. Only affects Transform.
        /// </summary>
        Public = 4,
    }
}
