/*
 * Native-backed RenderEntity with two float settings, Additive and MinThreshold, and no methods.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class TextureSpreader : RenderEntity
    {
        #region Properties

        public extern float Additive { get; set; }

        public extern float MinThreshold { get; set; }

        #endregion
    }
}
