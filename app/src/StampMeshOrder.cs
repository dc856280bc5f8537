/*
 * UserData with public stamp settings; the defaults match StampOrder except for Blend instead of
 * AlphaBlend and an Albedo mask instead of RGB.
 */
using via;
using via.attribute;
using via.render;
using static via.render.Stamp;

namespace app
{
    public class StampMeshOrder : UserData
	{
        public StampBlendMethod BlendMode = StampBlendMethod.Blend;
        public float BlendStart = 70f;
        public float BlendEnd = 110f;
        public vec3 Extent = new vec3(0.1f, 1f, 0.1f);
        public StampChannelMask ChannelMask = StampChannelMask.Albedo;
        public int TextureIndex = 0;
	}
}
