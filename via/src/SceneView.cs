/*
 * Exposes a runtime-owned scene view. Its camera, attached Scene, presentation rectangle, size and
 * display settings are read or set through the host. Like GameObject and Joint in this document,
 * its equality operators and bool conversion treat an instance whose Valid is false as null.
 */
using System;

namespace via
{
	[via.attribute.NativeType]
	public class SceneView
	{
		#region field
		public extern Camera PrimaryCamera { get; }
		public extern CameraType CameraType { get; set; }
		public extern Scene Scene { get; set; }
		[Obsolete("removed.")]
		public extern Rect Rect { get; }
		public extern Rect PresentRect { get; }
		public extern Size Size { get; }
		public extern string Name { get; set; }
		public extern Color BackgroundColor { get; set; }
		[Obsolete("use getDisplayType")]
		public extern AspectRatio AspectRatio { get; set; }
		public extern DisplayType DisplayType { get; set; }
		public extern RenderType RenderType { get; set; }
		public extern bool DrawDevelop { get; set; }
		public extern bool ToolLight { get; set; }
		public extern int IconSize { get; set; }
		public extern bool ShowIcons { get; set; }
		public extern bool Visible { get; }
		public extern bool Valid { get; }

		public static implicit operator bool(SceneView obj) { return (obj != null); }
		/// <summary>
		/// Example: x null and y a view whose Valid is false gives true, while two distinct views
		/// give false even if both are invalid.
		/// </summary>
		public static bool operator ==(SceneView x, SceneView y)
		{
			if (object.ReferenceEquals(x, null))
				return (object.ReferenceEquals(y, null) || !y.Valid);
			if (object.ReferenceEquals(y, null))
				return (object.ReferenceEquals(x, null) || !x.Valid);
			return object.ReferenceEquals(x, y);
		}
		public static bool operator !=(SceneView x, SceneView y)
		{
			if (object.ReferenceEquals(x, null))
				return (!object.ReferenceEquals(y, null) && y.Valid);
			if (object.ReferenceEquals(y, null))
				return (!object.ReferenceEquals(x, null) && x.Valid);
			return !object.ReferenceEquals(x, y);
		}
		#endregion
	}
}
