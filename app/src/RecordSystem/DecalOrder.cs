/*
 * Holds serialized decal box settings and exposes them through read-only properties.
 */
using via.attribute;
using static via.render.Stamp;
using via;

namespace app.RecordSystem
{
    public class DecalOrder
    {
        [DescriptionAttribute("OBBのサイズ")]
		[DataMember]
        private vec3 Size = new vec3(0.1f, 1f, 0.1f);

        [DescriptionAttribute("XY方向のランダムスケーリング幅(テクスチャがスケーリングする)")]
		[DataMember]
        private Range ScaleXY = new Range(1f, 0f);
		
		[DataMember]
        private uint UniqueId = 0;
		
		public vec3 size
        {
            get
            {
                // Each read of size draws a new random value and scales x and z by the same
                // factor, keeping their ratio; y stays as authored.
                float sc = ScaleXY.calcRange(random.genF32());
                vec3 ret = Size;
                ret.x *= sc;
                ret.z *= sc;
                return ret;
            }
        }
		
		public uint uniqueId
        {
            get
            {
                return UniqueId;
            }
        }
    }
}
