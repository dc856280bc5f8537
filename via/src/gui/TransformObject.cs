/*
 * Abstract PlayObject carrying a native transform, resolution-adjust and mask settings, a world
 * matrix and a child reference; Control derives from it. addChild reports success as a Boolean,
 * and getRelativeMatrix and getRelativePosition measure against a Control origin.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public abstract class TransformObject : PlayObject
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean addChild(via.gui.PlayObject childPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void copyProperties(via.gui.PlayObject obj);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern mat4 getRelativeMatrix(via.gui.Control origin);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.vec3 getRelativePosition(via.gui.Control origin);


		public extern via.vec3 Position { get; set; }
		public extern via.vec3 Rotation { get; set; }
		public extern via.vec3 Scale { get; set; }
		public extern System.Boolean ResolutionAdjust { get; set; }
		public extern ResolutionAdjustCondition ResAdjustCondition { get; set; }
		public extern ResolutionAdjustScale ResAdjustScale { get; set; }
		public extern ResolutionAdjustAnchor ResAdjustAnchor { get; set; }
		public extern MaskMode MaskMode { get; set; }
		public extern via.mat4 WorldMatrix { get; }
		public extern via.gui.PlayObject Child { get; }
		/// <summary>
		/// Unlike Element's getter, this GlobalPosition is not virtual, so Control can only hide it
		/// and cannot override it.
		/// </summary>
		public extern via.vec3 GlobalPosition { get; }
	}
}
