/*
 * Holds four tangent values named out, in, top and bottom. Both vector constructors read x, y, z
 * and w into tanOut, tanIn, tanTop and tanBottom, and both implicit conversions pass the fields to
 * the vec4 and Float4 constructors in that same order.
 */
using System.Runtime.InteropServices;
using via.attribute;

namespace via.hid.hmd
{
  [StructLayout(LayoutKind.Sequential, Pack = 16)]
  [NativeType]
  public struct FieldOfView
  {
    public float tanOut;
    public float tanIn;
    public float tanTop;
    public float tanBottom;

		#region コンストラクタ
		public FieldOfView(float Out, float In, float Top, float Bottom)
		{
			tanOut = Out;
			tanIn = In;
			tanTop = Top;
			tanBottom = Bottom;
		}
		public FieldOfView(vec4 v)
		{
			this.tanOut = v.x;
			this.tanIn = v.y;
			this.tanTop = v.z;
			this.tanBottom = v.w;
		}
		public FieldOfView(Float4 v)
		{
			this.tanOut = v.x;
			this.tanIn = v.y;
			this.tanTop = v.z;
			this.tanBottom = v.w;
		}

		#endregion

		public static implicit operator vec4(FieldOfView fov) { return new vec4(fov.tanOut, fov.tanIn, fov.tanTop, fov.tanBottom);}
		public static implicit operator Float4 (FieldOfView fov) { return new Float4(fov.tanOut, fov.tanIn, fov.tanTop, fov.tanBottom);}
	}
}
