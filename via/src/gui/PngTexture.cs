/*
 * Native texture handle with only a Valid flag; Texture.setPngTexture takes one.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class PngTexture
	{
		public extern bool Valid { get; }
	}
}
