/*
 * A SpotLight with one extra setting, an unsigned TextureIndex, held natively.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class ProjectionSpotLight : SpotLight
    {
        #region Properties

        public extern uint TextureIndex { get; set; }

        #endregion
    }
}
