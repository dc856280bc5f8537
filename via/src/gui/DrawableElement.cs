/*
 * Abstract Element subclass that adds no members; MaskableElement builds on it.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public abstract class DrawableElement : Element
	{
	}
}
