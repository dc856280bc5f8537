/*
 * A Rect that adds texture sampling, asset type, UV sequence and pattern numbers, and a UV
 * rectangle as signed 16-bit U0, V0, U1 and V1 values (-32768 to 32767), all extern. setPngTexture
 * assigns a PngTexture, and copyProperties is the only member overridden beyond Rect.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Texture : via.gui.Rect
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setPngTexture(via.gui.PngTexture pngTexture);


		public extern SamplerType SamplerType { get; set; }
		public extern TextureAssetType AssetType { get; set; }
		public extern System.UInt32 UVSequenceNo { get; set; }
		public extern System.UInt32 UVPatternNo { get; set; }
		public extern short U0 { get; set; }
		public extern short V0 { get; set; }
		public extern short U1 { get; set; }
		public extern short V1 { get; set; }
	}
}
