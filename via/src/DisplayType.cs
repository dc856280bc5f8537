namespace via {
    /// <summary>
    /// Display standard.
    /// </summary>
    [via.attribute.NativeType()]
    public enum DisplayType {

        /// <summary>
        /// Fit display size to 16:9. Hardware standards are fixed to 480p or 720p.
        /// </summary>
        Fit = 0,

        /// <summary>
        /// 4:3 screen. The hardware specs are 480p or 576p.
        /// </summary>
        Uniform4x3 = 1,

        /// <summary>
        /// 16:9 screen. The hardware specs are 720p, 1080p or 2160p.
        /// </summary>
        Uniform16x9 = 2,

        /// <summary>
        /// 16:10 screen. The hardware specs are 480p.
        /// </summary>
        Uniform16x10 = 3,

        /// <summary>
        /// Fix hardware specifications to 480p.
        /// </summary>
        Fix480p = 4,

        /// <summary>
        /// Fix hardware specifications to 720p.
        /// </summary>
        Fix720p = 5,

        /// <summary>
        /// Fix hardware specifications to 1080p.
        /// </summary>
        Fix1080p = 6,

        /// <summary>
        /// Fix the hardware specification to 4K(UHD 2160p resolution).
        /// </summary>
        Fix4K = 7,

        /// <summary>
        /// Fix the hardware specification to 8K(UHD 4320p resolution).
        /// </summary>
        Fix8K = 8,
    }
}
