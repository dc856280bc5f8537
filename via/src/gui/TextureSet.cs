/*
 * A maskable element holding a transform with a two-component Scale, plus region size, anchor,
 * blend mode, one Color and a sampler type, all extern. It overrides copyProperties,
 * getRelativePosition and GlobalPosition.
 */
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public class TextureSet : MaskableElement
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern via.vec3 getRelativePosition(via.gui.Control control);


		public extern via.vec3 Position { get; set; }
		public extern via.vec3 Rotation { get; set; }
		public extern via.vec2 Scale { get; set; }
		public extern via.Size RegionSize { get; set; }
		public extern ControlPoint ControlPoint { get; set; }
		public extern BlendType BlendType { get; set; }
		public extern via.Color Color { get; set; }
		public extern SamplerType SamplerType { get; set; }
		public override extern via.vec3 GlobalPosition { get; }
	}
}
