namespace via {
    /// <summary>
    /// Curve Interpolation Type
    /// </summary>
    [via.attribute.NativeType()]
    public enum CurveType {

        /// <summary>
        /// Auto Hermite curve
        /// </summary>
        AutoHermite = 0,

        /// <summary> Linear curve
        /// </summary>
        Linear = 1,

        /// <summary>
        /// Constant curve
        /// </summary>
        Constant = 2,
    }
}
