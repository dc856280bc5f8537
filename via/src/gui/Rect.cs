/*
 * A maskable rectangle element whose members are all extern: transform, size, anchor, blend mode,
 * and a color set of one base Color plus four edge colors and four corner colors, with ColorType
 * kept beside them. It overrides copyProperties, getRelativePosition and GlobalPosition, and
 * Texture inherits the last two unchanged.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Rect : MaskableElement
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern via.vec3 getRelativePosition(via.gui.Control control);


		public extern via.vec3 Position { get; set; }
		public extern via.vec3 Rotation { get; set; }
		public extern via.Size Size { get; set; }
		public extern ControlPoint ControlPoint { get; set; }
		public extern BlendType BlendType { get; set; }
		public extern ColorType ColorType { get; set; }
		public extern Color Color { get; set; }
		public extern Color ColorLeft { get; set; }
		public extern Color ColorRight { get; set; }
		public extern Color ColorTop { get; set; }
		public extern Color ColorBottom { get; set; }
		public extern Color ColorLeftTop { get; set; }
		public extern Color ColorLeftBottom { get; set; }
		public extern Color ColorRightTop { get; set; }
		public extern Color ColorRightBottom { get; set; }
		public override extern via.vec3 GlobalPosition { get; }
	}
}
