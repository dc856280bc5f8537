/*
 * A native sprite with screen-point hit testing, visibility, hit-test visibility, draw priority,
 * UV selection and transform. It declares no base class, so unlike the Element types it is not a
 * PlayObject, and GUI.findObjects cannot return it.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Sprite
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean hitTest(via.Point screenPos);


		public extern System.Boolean Visible { get; set; }
		public extern System.Boolean HitTestVisible { get; set; }
		public extern int Priority { get; set; }
		public extern System.UInt32 UVSequenceNo { get; set; }
		public extern System.UInt32 UVPatternNo { get; set; }
		public extern via.vec3 Position { get; set; }
		public extern System.Single Rotation { get; set; }
		public extern System.Single RotationDegree { get; set; }
		public extern via.Size Size { get; set; }
		public extern via.Color Color { get; set; }
	}
}
