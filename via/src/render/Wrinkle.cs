/*
 * Declares two native render entities, Wrinkle and Stamp, each with nested int-backed enums whose
 * values are passed across the native boundary. Wrinkle exposes a calculation mode through a
 * get/set method pair, a resource reset hook and three flags. Stamp exposes texture clearing,
 * raster and UV target selection, three requestDraw overloads that take an OBB and a texture
 * number, blend and angle settings, and a set of Test properties alongside onTestPaint. Every
 * member is an InternalCall extern, so neither managed class keeps state of its own.
 */
namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// wrinkle
	/// </summary>
	[via.attribute.NativeType]
	public class Wrinkle : via.render.RenderEntity
	{
		
		/// <summary> getCalcMode</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern via.render.Wrinkle.CalcMode getCalcMode();
		
		/// <summary> onResetResource</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void onResetResource();
		
		/// <summary> setCalcMode</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setCalcMode(
			via.render.Wrinkle.CalcMode mode
		);
		
		/// <summary> CorrectUVGapFlag</summary>
		public extern bool CorrectUVGapFlag{
			// CorrectUVGapFlag and CorrectDuplicatedVerticesFlag are independent bools, each with
			// its own native getter and setter. Setting one does not touch the other in managed
			// code.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> CorrectDuplicatedVerticesFlag</summary>
		public extern bool CorrectDuplicatedVerticesFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> DebugDrawPressureFlag</summary>
		public extern bool DebugDrawPressureFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		/// <summary>
		/// The enum is int-backed with fixed values, so Maximum is passed to setCalcMode as 0 and
		/// Average as 1. Casting any other int still compiles and gives an unnamed value.
		/// </summary>
		[via.attribute.NativeType]
		public enum CalcMode : int
		{
			Maximum = 0,
			Average = 1,
		}
	}
	
	/// <summary>
	/// stamp
	/// </summary>
	[via.attribute.NativeType]
	public class Stamp : via.render.RenderEntity
	{
		
		/// <summary> clear texture</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void clearTexture();
		
		/// <summary> get raster mode</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern via.render.Stamp.RasterMode getRasterMode();
		
		/// <summary> get target UV</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern via.render.Stamp.TargetUV getTargetUV();
		
		/// <summary> onTestPaint</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void onTestPaint();
		
		/// <summary> requestDraw</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool requestDraw(
			OBB obb,
			int texNum
		);
		
		/// <summary> requestDraw</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool requestDraw(
			OBB obb,
			int texNum,
			bool isDirective
		);
		
		/// <summary> requestDraw</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern bool requestDraw(
			via.OBB obb,
			via.render.Stamp.StampBlendMethod blend,
			uint mask,
			int texNum,
			bool isDirective
		);
		
		/// <summary> set raster mode</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setRasterMode(
			via.render.Stamp.RasterMode r
		);
		
		/// <summary> set target UV</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern void setTargetUV(
			via.render.Stamp.TargetUV uv
		);
		
		/// <summary> (Opaque / Add / AddBlend / AlphaBlend / SubBlend / Maximum)</summary>
		public extern via.render.Stamp.StampBlendMethod BlendMethod{
			// Accepts every StampBlendMethod value, including Priority and Normal as well as the
			// six named in the summary above.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> normalAngleBlend start</summary>
		public extern float NormalAngleBlendStart{
			// Start, End and Pow are three separate floats. Managed code does not check their
			// order or range.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> normalAngleBlend end</summary>
		public extern float NormalAngleBlendEnd{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> normalAngleBlend pow</summary>
		public extern float NormalAngleBlendPow{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> Color</summary>
		public extern Color Color{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> ClearFlag</summary>
		public extern bool ClearFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestObb</summary>
		public extern via.OBB TestObb{
			// The Test properties only store values on the native side. onTestPaint takes no
			// arguments, so any input it reads from these properties must be set beforehand.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestTextureNumber</summary>
		public extern int TestTextureNumber{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestNonDirectiveFlag</summary>
		public extern bool TestNonDirectiveFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestBlendRatioFlag</summary>
		public extern bool TestBlendRatioFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestChannelMask</summary>
		public extern via.render.Stamp.StampChannelMask TestChannelMask{
			// Accepts any StampChannelMask, from None through single channels up to All.
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestDebugDrawFlag</summary>
		public extern bool TestDebugDrawFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		
		/// <summary> TestOutputLogFlag</summary>
		public extern bool TestOutputLogFlag{
			[MethodImpl(MethodImplOptions.InternalCall)]get;			[MethodImpl(MethodImplOptions.InternalCall)]set;		}
		/// <summary>
		/// The values are explicit and skip 1: Standard is 0, Wireframe 2 and NeighborSample 3. An
		/// int maps to a named member only for these three.
		/// </summary>
		[via.attribute.NativeType]
		public enum RasterMode : int
		{
			Standard = 0,
			Wireframe = 2,
			NeighborSample = 3,
		}
		[via.attribute.NativeType]
		public enum StampBlendMethod : int
		{
			Opaque = 0,
			Add = 1,
			AddBlend = 2,
			AlphaBlend = 3,
			SubBlend = 4,
			Maximum = 5,
			Priority = 6,
			Normal = 7,
			/// <summary>
			/// Blend is a second name for AlphaBlend, and both are 3, so they compare equal.
			/// Enum.ToString on 3 may return either name.
			/// </summary>
			Blend = AlphaBlend,
		}
		/// <summary>
		/// Channels are bits: R is 1, G is 2, B is 4 and A is 8. Each combined member is the sum of
		/// its bits, for example RGA = 1 + 2 + 8 = 11.
		/// </summary>
		[via.attribute.NativeType]
		public enum StampChannelMask : int
		{
			/// <summary>
			/// All sets all four bits, and None is 0, so every value from 0 to 15 has a name.
			/// </summary>
			All = 15,
			R = 1,
			G = 2,
			B = 4,
			A = 8,
			RG = 3,
			RB = 5,
			RA = 9,
			GB = 6,
			GA = 10,
			BA = 12,
			RGB = 7,
			RBA = 13,
			RGA = 11,
			GBA = 14,
			None = 0,
			/// <summary>
			/// Albedo is an alias of RGB, value 7, with the alpha bit left clear.
			/// </summary>
			Albedo = RGB,
		}
		/// <summary>
		/// Values 0 and 1 are the ones taken and returned by setTargetUV and getTargetUV.
		/// </summary>
		[via.attribute.NativeType]
		public enum TargetUV : int
		{
			Primary = 0,
			Secondary = 1,
		}
	}

}
