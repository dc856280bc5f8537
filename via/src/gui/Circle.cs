/*
 * A maskable circle element whose members are all extern, so its transform, subdivision, inner
 * ratio, arc range, anchor, blend mode, color model and UV selection live in the runtime host
 * rather than in managed fields. It overrides copyProperties, getRelativePosition and the
 * GlobalPosition getter, so callers holding an Element reference reach the circle's own native
 * versions.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class Circle : MaskableElement
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern via.vec3 getRelativePosition(via.gui.Control control);


		public extern via.vec3 Position { get; set; }
		public extern via.vec3 Rotation { get; set; }
		public extern via.Size Size { get; set; }
		public extern System.UInt32 Subdiv { get; set; }
		public extern float InnerRatio { get; set; }
		public extern via.Float2 ArcAngle { get; set; }
		public extern float ArcStart { get; set; }
		public extern ControlPoint ControlPoint { get; set; }
		public extern BlendType BlendType { get; set; }
		public extern CircleColorType ColorType { get; set; }
		public extern via.Color Color { get; set; }
		public extern via.Color OuterColor { get; set; }
		public extern via.Color InnerColor { get; set; }
		public extern SamplerType SamplerType { get; set; }
		public extern System.UInt32 UVSequenceNo { get; set; }
		public extern System.UInt32 UVPatternNo { get; set; }
		public override extern via.vec3 GlobalPosition { get; }
	}
}
