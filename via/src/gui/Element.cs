/*
 * Abstract PlayObject base for GUI elements, with native duplication by name, screen-point hit
 * testing and position relative to a Control. getRelativePosition and GlobalPosition are virtual,
 * and Circle, Rect, Text and TextureSet override both.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.gui
{
	[via.attribute.NativeType]
	public abstract class Element : PlayObject
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern via.gui.Element duplicate(System.String name);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern via.vec3 getRelativePosition(via.gui.Control control);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern System.Boolean hitTest(via.Point screenPos);


		public virtual extern via.vec3 GlobalPosition { get; }
	}
}
