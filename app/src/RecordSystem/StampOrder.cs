/*
 * Holds serialized stamp settings behind read-only properties; only extent adds randomness, while
 * the rest return the stored values.
 */
using via.attribute;
using static via.render.Stamp;
using via;

namespace app.RecordSystem
{
    public class StampOrder
    {
        [DescriptionAttribute("OBBのサイズ")]
		[DataMember]
        private vec3 Extent = new vec3(0.1f, 1f, 0.1f);

		/// <summary>
		/// Defaults are AlphaBlend, a blend range of 70 to 110 and the RGB mask; the UserData
		/// StampMeshOrder uses other defaults.
		/// </summary>
		[DataMember]
        private StampBlendMethod BlendMode = StampBlendMethod.AlphaBlend;
		
		[DataMember]
        private float BlendStart = 70f;
		
		[DataMember]
        private float BlendEnd = 110f;

        [DescriptionAttribute("XY方向のランダムスケーリング幅(テクスチャがスケーリングする)")]
		[DataMember]
        private Range ScaleXY = new Range(1f, 0f);
		
		[DataMember]
        private StampChannelMask ChannelMask = StampChannelMask.RGB;
		
		[DataMember]
        private int TextureIndex;
		
		public vec3 extent
        {
            get
            {
                vec3 ex = Extent;
                // A fresh random value is drawn on every read, so two reads in one frame can
                // differ; x and z share the factor and y is never scaled.
                float sc = ScaleXY.calcRange(random.genF32());
                ex.x *= sc;
                ex.z *= sc;
                return ex;
            }
        }
		
		/// <summary>
		/// The unscaled box as authored, for callers that need a stable size rather than a random
		/// one.
		/// </summary>
		public vec3 rawExtent
        {
            get
            {
                return Extent;
            }
        }
		
		public StampBlendMethod blendMode
        {
            get
            {
               return BlendMode;
            }
        }

		public float blendStart
        {
            get
            {
                return BlendStart;
            }
        }
		
		public float blendEnd
        {
            get
            {
                return BlendEnd;
            }
        }

		public StampChannelMask channelMask
        {
            get
            {
                return ChannelMask;
            }
        }
		
		public int textureIndex
        {
            get
            {
                return TextureIndex;
            }
        }
    }
}
