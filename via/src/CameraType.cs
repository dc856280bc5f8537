namespace via {
    /// <summary>
    /// Defines various types of cameras. 
    /// </summary>
    [via.attribute.NativeType()]
    public enum CameraType {

        /// <summary>
        /// In-game cameras, including start-up cinematics
        /// Set to 3D display mode via.render.Layer.VisibleMask. 
        /// </summary>
        Game = 0,

        /// <summary>
        /// Debug camera
        /// Set to 3D display mode via.render.Layer.VisibleMask. 
        /// </summary>
        Debug = 1,

        /// <summary>
        /// Track camera that tracks Tool's Overhead 3D Viewport camera
        /// Set via.render.Layer.VisibleMask to XY, YZ, XZ display mode. 
        /// </summary>
        Scene = 2,

        /// <summary>
        /// Scene camera that does not allow Z axis direction of movement and rotation. It is commonly called a plan view camera. 
        /// Set via.render.Layer.VisibleMask to XY display mode. 
        /// </summary>
        SceneXY = 3,

        /// <summary>
        /// Scene camera that does not allow X-axis movement and rotation. It is commonly called a side view camera. 
        /// Set via.render.Layer.VisibleMask to YZ display mode. 
        /// </summary>
        SceneYZ = 4,

        /// <summary>
        /// Scene camera that does not allow Y-axis movement and rotation. It is commonly called a front view camera. 
        /// Set via.render.Layer.VisibleMask to XZ display mode. 
        /// </summary>
        SceneXZ = 5,
    }
}
