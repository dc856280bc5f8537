/*
 * Abstract drawable element that adds only a native MaskType; Circle, Rect, Text and TextureSet
 * derive from it.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public abstract class MaskableElement : DrawableElement
	{

		public extern MaskType MaskType { get; set; }
	}
}
