/*
 * Declares managed classes for render features. Apart from one list adapter, every member is
 * extern and marked InternalCall, so each call or property access goes straight into the runtime,
 * with no managed checks or caching in between. Most classes derive from Component and pair an
 * Enabled switch with typed settings; AreaLight derives from Light, and the two LDR classes
 * inherit Enabled from LDRPath. Nested enums give the integer values passed to and from the
 * runtime. The only managed logic is the ColorCorrect.ColorCubeElement container, which turns the
 * count getter and setter and the per-slot getter and setter into an IList. It reads the count
 * back after every resize to detect failure, and it undoes any partial shift before throwing
 * OutOfMemoryException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;
namespace via {
namespace render {
///<summary>
///Native class SceneStructure wrapper.
///</summary>
[NativeTypeAttribute]
public class SceneStructure : Component
{
	/// <summary>
	/// Takes no arguments and returns nothing, so any effect it has can only be observed through
	/// other members of this object.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void update();
	/// <summary>
	/// Has a getter only, so managed code can read the count but not assign it; being a uint, it is
	/// never negative.
	/// </summary>
	public extern uint SceneCount{[MethodImpl(MethodImplOptions.InternalCall)]get;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class AreaLight wrapper.
///</summary>
[NativeTypeAttribute]
public class AreaLight : Light
{
	/// <summary>
	/// The flag is written through this method only: the class declares no matching getter, so the
	/// value cannot be read back through this type.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setShadowReady(bool value);
	/// <summary>
	/// ShadowEnable is declared separately from the flag that setShadowReady writes; nothing in
	/// this class ties the two together.
	/// </summary>
	public extern bool ShadowEnable{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// The property shares its name with its type ShadowCastFlag, which C# permits; inside this
	/// class, context decides whether the name means the property or the type.
	/// </summary>
	public extern ShadowCastFlag ShadowCastFlag{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// The float shadow settings below have no range checks on the managed side: any value,
	/// including negative or NaN, is passed straight to the runtime setter.
	/// </summary>
	public extern float ShadowAngle{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ShadowVariance{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ShadowBias{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool LargeShadowCast{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LightProbes wrapper.
///</summary>
[NativeTypeAttribute]
public class LightProbes : Component
{
	///<summary>
	///Native enum LightProbes::LightProbesPriority wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum LightProbesPriority
	{
		/// <summary>
		/// Values run from Base = 0 to Highest = 5, one step per member, so comparing Priority
		/// values numerically follows the listed order.
		/// </summary>
		Base	= 0,
		Low	= 1,
		Middle	= 2,
		High	= 3,
		Higher	= 4,
		Highest	= 5,
	}
	///<summary>
	///Native enum LightProbes::LightProbesMerge wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum LightProbesMerge
	{
		/// <summary>
		/// Disable is 0, the empty set of bits, and it is also the value of
		/// default(LightProbesMerge).
		/// </summary>
		Disable	= 0x0,
		/// <summary>
		/// A, B and C take the single bits 0x1, 0x2 and 0x4, and the combined names are their ORs:
		/// AB = 0x1 | 0x2 = 0x3, AC = 0x5, BC = 0x6 and ABC = 0x7.
		/// </summary>
		A	= 0x1,
		B	= 0x2,
		AB	= 0x3,
		C	= 0x4,
		AC	= 0x5,
		BC	= 0x6,
		ABC	= 0x7,
		/// <summary>
		/// D, E and F continue the single-bit pattern at 0x8, 0x10 and 0x20 but have no named
		/// combinations; because the enum lacks [Flags], A | D (0x9) prints as 9 rather than as a
		/// list of names.
		/// </summary>
		D	= 0x8,
		E	= 0x10,
		F	= 0x20,
	}
	/// <summary>
	/// The parameterless void operations in this class return nothing, so any state they change can
	/// only be read back through the properties below.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void bake();
	/// <summary>
	/// beginEditProbe, cancelEditProbe and endEditProbe are independent calls; nothing on the
	/// managed side enforces that a begin comes before a cancel or an end.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void beginEditProbe();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void cancelEditProbe();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void endEditProbe();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void filterEditProbe();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void relighting();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void relightingInsideBox();
	/// <summary>
	/// The method update and the read-only bool property Update below can coexist because C# names
	/// are case-sensitive.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void update();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void updateResource();
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Valid, Update and Hash have getters only, so managed code can read them but not set them.
	/// </summary>
	public extern bool Valid{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	public extern bool Update{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	public extern uint Hash{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	/// <summary>
	/// Priority takes the nested LightProbesPriority, but a cast such as (LightProbesPriority)9
	/// still compiles and is passed through unchecked.
	/// </summary>
	public extern LightProbes.LightProbesPriority Priority{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Intensity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Saturate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern Float3 AmbientColor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float AmbientColorIntensity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Because MergeGroup is typed LightProbesMerge, OR-combinations of the single-bit members can
	/// be assigned; for example, A | C gives 0x5, which is the named AC.
	/// </summary>
	public extern LightProbes.LightProbesMerge MergeGroup{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// BounceNum is a uint, so a negative count cannot be expressed, and assigning it from an int
	/// needs an explicit cast.
	/// </summary>
	public extern uint BounceNum{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BakeAreaSize{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool DebugDraw{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool DebugVolume{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// The property OBB shares its name with its type OBB, and C# resolves which is meant by
	/// context; EditOBB is a second, separate box of the same type.
	/// </summary>
	public extern OBB OBB{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern OBB EditOBB{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float FilterKernel{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class SSRControl wrapper.
///</summary>
[NativeTypeAttribute]
public class SSRControl : Component
{
	///<summary>
	///Native enum SSRControl::SSRControlType wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum SSRControlType
	{
		/// <summary>
		/// Values run from 0 to 6 in the listed order; Default = 0 is what an unset field of this
		/// type holds.
		/// </summary>
		Default	= 0,
		Disable	= 1,
		Spherical	= 2,
		HighQuality	= 3,
		Additive = 4,
		High = 5,
		ShadowMax = 6,
	}
	///<summary>
	///Native enum SSRControl::SSRResolvePointNum wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum SSRResolvePointNum
	{
		/// <summary>
		/// The stored values are positions 0, 1 and 2, not the numbers in the names:
		/// SSRResolvePointNum_4 is 2, so casting the number 4 to this enum gives an unnamed value.
		/// </summary>
		SSRResolvePointNum_1	= 0,
		SSRResolvePointNum_2	= 1,
		SSRResolvePointNum_4	= 2,
	}
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// A member named Type hides System.Type for simple-name lookup inside this class, so code here
	/// must write System.Type in full to mean the reflection type.
	/// </summary>
	public extern SSRControl.SSRControlType Type{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float RoughnessLimit{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float DetailRoughnessRatio{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// ResolvePoint holds the enum itself, so reading it as an int yields 0, 1 or 2 for the named
	/// members, not 1, 2 or 4.
	/// </summary>
	public extern SSRControl.SSRResolvePointNum ResolvePoint{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool JitteringEnable{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float TemporalBlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ColorClampRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class SSSSSControl wrapper.
///</summary>
[NativeTypeAttribute]
public class SSSSSControl : Component
{
	/// <summary>
	/// This is the class's only member: an on/off switch that is read and written through the
	/// runtime.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ShadowQualityControl wrapper.
///</summary>
[NativeTypeAttribute]
public class ShadowQualityControl : Component
{
	///<summary>
	///Native enum ShadowQualityControl::ShadowQualityType wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum ShadowQualityType
	{
		/// <summary>
		/// Values run from 0 to 3; Default = 0 is what an unset field of this type holds.
		/// </summary>
		Default	= 0,
		Fast	= 1,
		High = 2,
		ShadowMax = 3,
	}
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// As in SSRControl, this property named Type hides System.Type for unqualified use inside the
	/// class.
	/// </summary>
	public extern ShadowQualityControl.ShadowQualityType Type{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class Fog wrapper.
///</summary>
[NativeTypeAttribute]
public class Fog : Component
{
	/// <summary>
	/// The fog settings are plain get/set pairs with no cross-checks: nothing here requires
	/// StartDistance and StartHeightDistance to relate to each other, or MaxOpacity to stay in a
	/// range.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// InscatteringColor is a Float3, whereas LensFlare, Bleeding and ImagePlane use the Color type
	/// for their colors.
	/// </summary>
	public extern Float3 InscatteringColor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Intensity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Density{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float HeightFalloff{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float MaxOpacity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float StartDistance{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float StartHeightDistance{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LensFlare wrapper.
///</summary>
[NativeTypeAttribute]
public class LensFlare : Component
{
	/// <summary>
	/// getLensFlare and setLensFlare form a method pair for one bool, declared separately from the
	/// Enabled property; this class does not link the two.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern bool getLensFlare();
	/// <summary>
	/// This reset takes a Rect, as ImagePlane.reset does, while ColorDeficiencySimulation and the
	/// two LDR classes take a Size.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void reset(Rect rect);
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setLensFlare(bool value);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool AnamorphicLens{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool Bloom{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// ReductionLevel is a signed int, so negative values compile and reach the runtime unchecked;
	/// the same holds for AnamorphicLensDrawNum, LoopNum and DebugDrawIndex.
	/// </summary>
	public extern int ReductionLevel{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float LensFlareThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern Float2 LensFlareOffsetUV{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ChromaticAberrationOffset{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float HaloWidth{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float AnamorphicLensThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern Float2 AnamorphicLensOffsetUV{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern int AnamorphicLensDrawNum{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern int LoopNum{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BloomThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Dispersion{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float OutputRatio{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ReductionTexBlendRatio{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float StepUVRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// The property Color shares its name with its type Color, which C# permits.
	/// </summary>
	public extern Color Color{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern int DebugDrawIndex{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool DebugDraw{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ToneMapping wrapper.
///</summary>
[NativeTypeAttribute]
public class ToneMapping : Component
{
	///<summary>
	///Native enum ToneMapping::AutoExposure wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum AutoExposure
	{
		/// <summary>
		/// Enable is 0 here, so default(AutoExposure) is Enable rather than Disable; Vignetting
		/// below also places Enable at 0.
		/// </summary>
		Enable	= 0,
		Disable	= 1,
		EVLocal = 2,
		Local = 3,
		USE_ADAPTATION = 4,
	}
	///<summary>
	///Native enum ToneMapping::TemporalAA wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum TemporalAA
	{
		/// <summary>
		/// Legacy = 0 is the default value, and the values rise by one each up to MSAA4x = 6.
		/// </summary>
		Legacy	= 0,
		Manual	= 1,
		Weak	= 2,
		Mild	= 3,
		Strong	= 4,
		AA = 5,
		MSAA4x = 6,
	}
	///<summary>
	///Native enum ToneMapping::Vignetting wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum Vignetting
	{
		/// <summary>
		/// Disable is 2 and comes after KerarePlus = 1, so a zeroed field reads as Enable.
		/// </summary>
		Enable	= 0,
		KerarePlus	= 1,
		Disable	= 2,
	}
	/// <summary>
	/// calcRealEV returns nothing; SnappedRealEV below is this class's read-only float, and this
	/// class does not tie the two together.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void calcRealEV();
	/// <summary>
	/// The AutoExposure, TemporalAA and Vignetting modes are reached only through these get/set
	/// method pairs; the class declares no properties for them.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ToneMapping.AutoExposure getAutoExposure();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ToneMapping.TemporalAA getTemporalAA();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ToneMapping.Vignetting getVignetting();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setAutoExposure(ToneMapping.AutoExposure mode);
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setTemporalAA(ToneMapping.TemporalAA aa);
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setVignetting(ToneMapping.Vignetting mode);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// EV can be both read and set, whereas SnappedRealEV has a getter only.
	/// </summary>
	public extern float EV{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float SnappedRealEV{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	public extern float MaxWhitePoint{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float MinWhitePoint{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float WhiteRange{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float TonemapRange{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float PreTonemapRange{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BrightAdaptationRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float DarkAdaptationRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float KerareBeginAngle{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float KerareEndAngle{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool EchoEnabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float EchoPrevRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float AntiAliasingSubPixelSize{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float AntiAliasingBlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float TemporalJitterScale{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Sharpness{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// InjectingGameObject holds a GameObjectRef, and the value assigned is passed straight to the
	/// runtime setter.
	/// </summary>
	public extern GameObjectRef InjectingGameObject{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool DebugDraw{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ColorCorrectLinearParams wrapper.
///</summary>
[NativeTypeAttribute]
public class ColorCorrectLinearParams
{
	///<summary>
	///Native enum ColorCorrectLinearParams::LinearCorrector wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum LinearCorrector
	{
		/// <summary>
		/// None = 0 is the default corrector, and the values rise by one each up to Sub = 12.
		/// </summary>
		None	= 0,
		Hue	= 1,
		Chroma	= 2,
		Brightness	= 3,
		Sepia	= 4,
		Scale	= 5,
		NegaPosi	= 6,
		GrayScale	= 7,
		RedReplace	= 8,
		GreenReplace	= 9,
		BlueReplace	= 10,
		Add	= 11,
		Sub	= 12,
		/// <summary>
		/// Max = 13 equals the number of members before it, None through Sub.
		/// </summary>
		Max	= 13,
	}
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void updateMatrix();
	/// <summary>
	/// Matrix has no setter; LinearCorrectorType and LinearFactor are the settable members of this
	/// class, and updateMatrix is a separate call that takes no arguments.
	/// </summary>
	public extern mat4 Matrix{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	public extern ColorCorrectLinearParams.LinearCorrector LinearCorrectorType{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern vec4 LinearFactor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ColorCubeElement wrapper.
///</summary>
[NativeTypeAttribute]
public class ColorCubeElement
{
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ColorCorrect wrapper.
///</summary>
[NativeTypeAttribute]
public class ColorCorrect : Component
{
	///<summary>
	///Native enum ColorCorrect::ColorCorrectMethod wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum ColorCorrectMethod
	{
		/// <summary>
		/// Max = 2 equals the number of members before it.
		/// </summary>
		LinearAndToneCurve	= 0,
		ColorCube	= 1,
		Max	= 2,
	}
	/// <summary>
	/// beginBlend takes no arguments; BlendRate and BlendTargetIndex are set separately through the
	/// properties below.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void beginBlend();
	/// <summary>
	/// Reads one slot by a ulong index. The indexer below checks the index against the count before
	/// calling this, while Contains, Remove, CopyTo and the enumerator only call it for indices
	/// below a count they have just read.
	/// </summary>
	[Obsolete("method via::render::ColorCorrect::getColorCubeElement() is deprecated. use wrapped property via::render.ColorCorrect.ColorCubeElement instead.")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ColorCubeElement getColorCubeElement(ulong index);
	/// <summary>
	/// The count is a ulong, and the container casts it to int without a check, so it is assumed to
	/// fit in int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ulong getColorCubeElementCount();
	[Obsolete("method via::render::ColorCorrect::setColorCubeElement() is deprecated. use wrapped property via::render.ColorCorrect.ColorCubeElement instead.")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setColorCubeElement(ulong index, ColorCubeElement value);
	/// <summary>
	/// Every resize goes through this call; the container detects a failed resize by reading the
	/// count back and finding it unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setColorCubeElementCount(ulong size);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ColorCubeBlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ColorCube2BlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern uint BlendTargetIndex{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Each get returns a new container that holds only a reference to this object, so all
	/// containers are views onto the same runtime slots and need no syncing with one another.
	/// </summary>
	public WrappedArrayContainer_ColorCubeElement ColorCubeElement {
	get {
		return new WrappedArrayContainer_ColorCubeElement(this);
	}
	}
	/// <summary>
	/// Adapts the count and per-slot get/set calls of ColorCorrect to IList; it keeps no copy of
	/// the elements, so every operation reads and writes the runtime slots directly.
	/// </summary>
	public class WrappedArrayContainer_ColorCubeElement : IList<ColorCubeElement>
	{
		private ColorCorrect _object;
		public WrappedArrayContainer_ColorCubeElement(ColorCorrect v)
		{
			_object = v;
		}
		/// <summary>
		/// This is a lazy iterator: no runtime call happens until the first MoveNext, and only then
		/// is the count read, once.
		/// </summary>
		public IEnumerator<via.render.ColorCubeElement> GetEnumerator()
		{
			// Because l is read once, slots added or removed during enumeration are not reflected
			// in the loop bound.
			int l = (int)(_object.getColorCubeElementCount());
			for (int i=0; i<l; ++i) {
				yield return _object.getColorCubeElement((ulong)i);
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		public void Add(ColorCubeElement item)
		{
			// Example: with a count of 2, the count is set to 3; if it reads back as 3, the item
			// goes into slot 2.
			var count = (int)(_object.getColorCubeElementCount());
			_object.setColorCubeElementCount((ulong)(count+1));
			// An unchanged count is treated as an allocation failure; no slot has been written
			// yet, so nothing needs undoing before the throw.
			if (((int)(_object.getColorCubeElementCount()) == count)) {
				throw new OutOfMemoryException();
			}
			_object.setColorCubeElement((ulong)(count), item);
		}
		public void Clear()
		{
			// Clearing an empty list never throws, because with a count of 0 an unchanged count of
			// 0 is the expected result.
			var count = (int)(_object.getColorCubeElementCount());
			_object.setColorCubeElementCount(0);
			if ((count != 0) && ((int)(_object.getColorCubeElementCount()) == count)) {
				throw new OutOfMemoryException();
			}
		}
		public bool Contains(ColorCubeElement item)
		{
			// Matching goes through IndexOf, which uses ==; ColorCubeElement declares no operator
			// overload, so this compares references.
			return IndexOf(item) != -1;
		}
		public void CopyTo(ColorCubeElement[] dst, int arrayIndex)
		{
			// a counts the entries copied and i the source slots, and the two move together. dst
			// must have room for Count entries from arrayIndex, otherwise the array indexer throws
			// after the earlier slots have already been written.
			int a = 0;
			int count = (int)(_object.getColorCubeElementCount());
			for (int i=0; i<count; ++i, ++a) {
				dst[arrayIndex+a] = _object.getColorCubeElement((ulong)i);
			}
		}
		public bool Remove(ColorCubeElement item)
		{
			var count = (int)(_object.getColorCubeElementCount());
			for (int i=0; i<count; ++i) {
				// Only the first matching slot is removed; later copies of the same reference stay
				// in place.
				if (item == _object.getColorCubeElement((ulong)i)) {
					// prev keeps the removed reference so that the rollback below can put it back
					// in slot i.
					var prev = item;
					// Example: for [a,b,c] with b removed at i = 1, slot 1 gets c and slot 2 gets
					// null, then the count drops to 2; nulling the last slot drops its reference
					// before the shrink.
					for (int j=i; j<count; ++j) {
						_object.setColorCubeElement((ulong)(j), j == count-1 ? null : _object.getColorCubeElement((ulong)(j+1)));
					}
					_object.setColorCubeElementCount((ulong)(count-1));
					// A changed count means success. If the count still reads 3, the loop below
					// copies c back to slot 2 and prev returns to slot 1, leaving [a,b,c] again
					// before the throw.
					if (((int)(_object.getColorCubeElementCount()) != count)) {
						return true;
					}
					// Undo step: this moves each entry up one slot, starting from the end down to
					// i, so each entry is read before it is overwritten.
					for (int j=count-2; j>=i; --j) {
						_object.setColorCubeElement((ulong)(j+1), _object.getColorCubeElement((ulong)(j)));
					}
					_object.setColorCubeElement((ulong)(i), prev);
					throw new OutOfMemoryException();
				}
			}
			// No slot matched, so the list is left untouched.
			return false;
		}
		public int Count
		{
			// Reads the runtime count on each access; no value is cached.
			get { return (int)_object.getColorCubeElementCount();}
		}
		public bool IsReadOnly
		{
			// Always false, since every IList mutator is implemented through the runtime calls.
			get { return false;}
		}
		public int IndexOf(ColorCubeElement item)
		{
			int count = (int)(_object.getColorCubeElementCount());
			for (int i=0; i<count; ++i) {
				// Returns the lowest matching index; -1 signals no match, and Contains relies on
				// that.
				if (item == _object.getColorCubeElement((ulong)i)) {
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Grows the count first, so the new last slot exists, then shifts entries from index up
		/// one by one, starting at the last entry.
		/// </summary>
		public void Insert(int index, ColorCubeElement item)
		{
			// Example: inserting x at 1 into [a,b] sets the count to 3, then slot 2 gets b and
			// slot 1 gets x, giving [a,x,b].
			var count = (int)(_object.getColorCubeElementCount());
			_object.setColorCubeElementCount((ulong)(count+1));
			if (((int)(_object.getColorCubeElementCount()) == count)) {
				// The shift has not started yet, so a failed grow leaves the list as it was.
				throw new OutOfMemoryException();
			}
			// index is not range-checked here and is expected to lie between 0 and the old count;
			// when index equals the count, the loop is skipped and the item is appended.
			for (int i=count-1; i>=index; --i) {
				_object.setColorCubeElement((ulong)(i+1), _object.getColorCubeElement((ulong)i));
			}
			_object.setColorCubeElement((ulong)(index), item);
		}
		/// <summary>
		/// Checks the index, then removes the entry at that slot; later entries shift down one
		/// slot, as in Remove.
		/// </summary>
		public void RemoveAt(int index)
		{
			var count = (int)(_object.getColorCubeElementCount());
			// Unlike Insert, this validates the index first, so calling it on an empty list always
			// throws.
			if ((index < 0) || (count <= index)) {
				throw new ArgumentOutOfRangeException();
			}
			// prev is read before the shift overwrites slot index, so it can be restored if the
			// shrink fails.
			var prev = _object.getColorCubeElement((ulong)index);
			for (int j=index; j<count; ++j) {
				_object.setColorCubeElement((ulong)(j), j == count-1 ? null : _object.getColorCubeElement((ulong)(j+1)));
			}
			_object.setColorCubeElementCount((ulong)(count-1));
			// A changed count means success; otherwise the loop below copies entries back up from
			// the end and restores prev in slot index, as Remove does, before throwing.
			if (((int)(_object.getColorCubeElementCount()) != count)) {
				return;
			}
			for (int j=count-2; j>=index; --j) {
				_object.setColorCubeElement((ulong)(j+1), _object.getColorCubeElement((ulong)(j)));
			}
			_object.setColorCubeElement((ulong)(index), prev);
			throw new OutOfMemoryException();
		}
		public via.render.ColorCubeElement this[int index]
		{
			get {
				var count = (int)(_object.getColorCubeElementCount());
				// The check keeps a negative int from reaching the ulong cast, where it would
				// become a huge index.
				if ((index < 0) || (count <= index)) {
					throw new ArgumentOutOfRangeException();
				}
				return _object.getColorCubeElement((ulong)index);
			}
			set {
				var count = (int)(_object.getColorCubeElementCount());
				if ((index < 0) || (count <= index)) {
					throw new ArgumentOutOfRangeException();
				}
				// Overwrites the slot in place; the count does not change, so no resize check is
				// needed.
				_object.setColorCubeElement((ulong)index, value);
			}
		}
	}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class MotionBlur wrapper.
///</summary>
[NativeTypeAttribute]
public class MotionBlur : Component
{
	/// <summary>
	/// The motion blur settings are independent get/set pairs; ShutterAngleEnable and ShutterAngle
	/// are separate properties, and this class does not tie one to the other.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ExposureFrame{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool ShutterAngleEnable{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float ShutterAngle{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// BlurLoopCount is a uint, so a negative count cannot be assigned.
	/// </summary>
	public extern uint BlurLoopCount{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class SoftBloom wrapper.
///</summary>
[NativeTypeAttribute]
public class SoftBloom : Component
{
	///<summary>
	///Native enum SoftBloom::Algorithm wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum Algorithm
	{
		/// <summary>
		/// Standard = 0 is what an unset field of this type holds.
		/// </summary>
		Standard	= 0,
		CoDAW	= 1,
	}
	/// <summary>
	/// The algorithm is reached through a get/set method pair rather than through a property.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern SoftBloom.Algorithm getAlgorithm();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setAlgorithm(SoftBloom.Algorithm algo);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern int ReductionLevel{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Threshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Dispersion{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float OutputRatio{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool UseUserDefinedBlurColor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern Color BlurColor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool IsHighPrecision{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class DepthOfField wrapper.
///</summary>
[NativeTypeAttribute]
public class DepthOfField : Component
{
	///<summary>
	///Native enum DepthOfField::DepthOfFieldType wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum DepthOfFieldType
	{
		/// <summary>
		/// Max = 2 equals the number of members before it; DepthOfFieldBokehControle_Max = 3 below
		/// follows the same pattern in its own enum.
		/// </summary>
		Default	= 0,
		Tessellation	= 1,
		Max	= 2,
	}
	///<summary>
	///Native enum DepthOfField::DepthOfFieldBokehControl wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum DepthOfFieldBokehControl
	{
		Default	= 0,
		IgnoreNear	= 1,
		IgnoreFar	= 2,
		DepthOfFieldBokehControle_Max	= 3,
	}
	/// <summary>
	/// calcCenterDepth returns nothing; SnappedCenterDepth below is this class's read-only float.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void calcCenterDepth();
	/// <summary>
	/// As with SoftBloom's algorithm, the field type is reached through a method pair rather than a
	/// property.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern DepthOfField.DepthOfFieldType getDepthOfFieldType();
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setDepthOfFieldType(DepthOfField.DepthOfFieldType type);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern DepthOfField.DepthOfFieldBokehControl BokehControl{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Has a getter only, so managed code can read this depth but not assign it.
	/// </summary>
	public extern float SnappedCenterDepth{[MethodImpl(MethodImplOptions.InternalCall)]get;}
	public extern float FNumber{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float SensorSize{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float FocusDistance{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float CoCMagicNumber{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float QuadReductionThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float QuaterResolutionThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float SharpBokehIntensityThreshold{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NearBlurScaler{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float DepthAdjustFactor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BokehShapeFactor{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool HQMode{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool DebugMode{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class FilmGrain wrapper.
///</summary>
[NativeTypeAttribute]
public class FilmGrain : Component
{
	/// <summary>
	/// FilmGrain and LDRFilmGrain declare the same grain settings with the same types, but
	/// LDRFilmGrain derives from LDRPath rather than Component, so neither can stand in for the
	/// other.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool RandomUVOffset{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoisePower{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoisePowerCroma{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// NoiseSize is a uint, unlike the float settings around it, so it cannot hold a negative or
	/// fractional value.
	/// </summary>
	public extern uint NoiseSize{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoiseDensity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoiseContrast{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LensDistortion wrapper.
///</summary>
[NativeTypeAttribute]
public class LensDistortion : Component
{
	/// <summary>
	/// These are the same four settings that LDRLensDistortion has, except that LDRLensDistortion
	/// inherits Enabled from LDRPath instead of declaring it.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern bool AberrationEnable{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float DistortionCoef{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Refraction{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class Bleeding wrapper.
///</summary>
[NativeTypeAttribute]
public class Bleeding : Component
{
	/// <summary>
	/// ReductionLevel is a signed int here, as in LensFlare and SoftBloom, and is passed through
	/// unchecked.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern int ReductionLevel{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Dispersion{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern Color Color{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float EdgeContrast{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float EdgeKernel{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BlendRatio{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class Echo wrapper.
///</summary>
[NativeTypeAttribute]
public class Echo : Component
{
	/// <summary>
	/// ToneMapping has its own EchoEnabled and EchoPrevRate, which are separate properties on a
	/// different object from the ones in this class.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float PrevRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Interval is a uint, so only non-negative values can be assigned.
	/// </summary>
	public extern uint Interval{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ColorDeficiencySimulation wrapper.
///</summary>
[NativeTypeAttribute]
public class ColorDeficiencySimulation : Component
{
	///<summary>
	///Native enum ColorDeficiencySimulation::DeficiencyType wrapper.
	///</summary>
	[NativeTypeAttribute]
	public enum DeficiencyType
	{
		/// <summary>
		/// Normal = 0 is the default, and Max = 5 equals the number of members before it.
		/// </summary>
		Normal	= 0,
		Protanopia	= 1,
		Deuteranopia	= 2,
		Tritanopia	= 3,
		Achromatopsia	= 4,
		Max	= 5,
	}
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern ColorDeficiencySimulation.DeficiencyType getDeficiencyType();
	/// <summary>
	/// Takes a Size, unlike LensFlare.reset and ImagePlane.reset, which take a Rect.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void reset(Size size);
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void setDeficiencyType(ColorDeficiencySimulation.DeficiencyType v);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// Ready has a getter only, so managed code can read it but not set it.
	/// </summary>
	public extern bool Ready{[MethodImpl(MethodImplOptions.InternalCall)]get;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class ImagePlane wrapper.
///</summary>
[NativeTypeAttribute]
public class ImagePlane : Component
{
	/// <summary>
	/// reset takes a Rect here, matching LensFlare.reset.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void reset(Rect rect);
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	/// <summary>
	/// The property Color shares its name with its type Color; setting it passes the value straight
	/// to the runtime.
	/// </summary>
	public extern Color Color{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LDRPath wrapper.
///</summary>
[NativeTypeAttribute]
public class LDRPath
{
	/// <summary>
	/// LDRPath does not derive from Component; the Enabled declared here is inherited by
	/// LDRLensDistortion and LDRFilmGrain.
	/// </summary>
	public extern bool Enabled{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LDRLensDistortion wrapper.
///</summary>
[NativeTypeAttribute]
public class LDRLensDistortion : LDRPath
{
	/// <summary>
	/// LDRPath declares no reset, so each LDR subclass declares its own; both take a Size.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void reset(Size size);
	public extern bool AberrationEnable{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float DistortionCoef{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float Refraction{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}

namespace via {
namespace render {
///<summary>
///Native class LDRFilmGrain wrapper.
///</summary>
[NativeTypeAttribute]
public class LDRFilmGrain : LDRPath
{
	/// <summary>
	/// Like LDRLensDistortion.reset, this takes a Size and is not shared through LDRPath.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern void reset(Size size);
	public extern bool RandomUVOffset{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoisePower{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoisePowerCroma{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern uint NoiseSize{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoiseDensity{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float NoiseContrast{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
	public extern float BlendRate{[MethodImpl(MethodImplOptions.InternalCall)]get;[MethodImpl(MethodImplOptions.InternalCall)]set;}
}
}
}
