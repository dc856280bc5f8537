/*
 * Declares managed counterparts of engine types for rendering, storage and save handling,
 * timelines, user variables, UV sequences, voice chat and the Wwise audio layer. Most members are
 * enums marked via.attribute.NativeType. The static classes with extern members mark each accessor
 * or method MethodImplOptions.InternalCall, so the runtime host supplies every body and no managed
 * logic runs here. The command class holds bit widths, offsets and masks that fit side by side
 * within a 64-bit value. Several enums reserve value bands or give one value several names.
 * Nothing here holds managed state; whatever the extern members read or change lives on the native
 * side.
 */
using System.Runtime.CompilerServices;

namespace via.render
{

/// <summary>
/// Values are not contiguous: Texture3d is 8, so 6 and 7 have no member, and code that treats the
/// members as a dense range 0..n must allow for the gap.
/// </summary>
[via.attribute.NativeType]
public enum UavDimension : System.Int32
{
	Unknown = 0,
	Buffer = 1,
	Texture1d = 2,
	Texture1darray = 3,
	Texture2d = 4,
	Texture2darray = 5,
	Texture3d = 8,
	
}

[via.attribute.NativeType]
public enum UsageType : System.Int32
{
	Default = 0,
	Immutable = 1,
	Dynamic = 2,
	Staging = 3,
	
}

/// <summary>
/// Every member is an InternalCall extern. The managed side enforces no order among initialize,
/// hasInstance and finalize; any such order is up to the host.
/// </summary>
[via.attribute.NativeType]
public static class WindSystem
{
	/// <summary>
	/// The InternalCall attribute sits on the get accessor of a static extern property, so each
	/// read of TypeInfo calls directly into the host; the same pattern recurs on every TypeInfo
	/// below.
	/// </summary>
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	public static extern System.UInt32 WindCount
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void finalize();
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.Boolean hasInstance();
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void initialize();
	
	
	
}
}

namespace via.render
{

/// <summary>
/// These are const fields, so their values are copied into each assembly that reads them when that
/// assembly compiles; changing one here without rebuilding those assemblies leaves them using the
/// old value.
/// </summary>
public static class command
{
	/// <summary>
	/// The widths and offsets do not overlap. Thread id takes bits 0-7. Draw priority starts at
	/// DRAW_PRIORITY_OFFSET 8 and spans 32 bits, through bit 39. Segment starts at 8+32=40 and
	/// spans 6 bits, through 45. Layer starts at 40+6=46 and spans 10 bits, through 55, leaving
	/// bits 56-63 unused.
	/// </summary>
	public const System.UInt32 THREAD_ID_BITS = 8;
	public const System.UInt32 DRAW_PRIORITY_BITS = 32;
	public const System.UInt32 SEGMENT_BITS = 6;
	public const System.UInt32 LAYER_BITS = 10;
	/// <summary>
	/// Each MAX is two to the power of its width and each mask is that MAX minus one: 2^6 = 64 with
	/// mask 63, 2^10 = 1024 with mask 1023, and 2^32 with mask 4294967295.
	/// </summary>
	public const System.UInt32 MAX_SEGMENT = 64;
	/// <summary>
	/// 2^32 exceeds UInt32's largest value, 4294967295, so this constant alone is UInt64;
	/// PRIORITY_MASK stays UInt32 because 2^32-1 still fits.
	/// </summary>
	public const System.UInt64 MAX_DRAW_PRIORITY = 4294967296;
	public const System.UInt32 MAX_LAYER = 1024;
	/// <summary>
	/// Worked example for layer 3, segment 16, priority 5 and thread 2: the packed value is
	/// (3&lt;&lt;46)|(16&lt;&lt;40)|(5&lt;&lt;8)|2, and (value&gt;&gt;40)&amp;SEGMENT_MASK recovers
	/// 16. These shifts must be done on a 64-bit operand, because C# masks a 32-bit shift count to
	/// five bits, so shifting a uint by 40 actually shifts by 8.
	/// </summary>
	public const System.UInt32 SEGMENT_MASK = 63;
	public const System.UInt32 PRIORITY_MASK = 4294967295;
	/// <summary>
	/// Equals MAX_LAYER minus one and matches LAYER_BITS; references must use the name exactly as
	/// spelled.
	/// </summary>
	public const System.UInt32 LAYE_MASKR = 1023;
	public const System.Single PRIORITY_UNIT_DISTANCE = 100;
	public const System.UInt32 DRAW_PRIORITY_OFFSET = 8;
	public const System.UInt32 SEGMENT_OFFSET = 40;
	public const System.UInt32 LAYER_OFFSET = 46;
	public const System.UInt32 UPDATE_DUMMY_DATA = 8;
	
	[via.attribute.NativeType]
	public enum TypeId: System.Int32
	{
		Clear = 0,
		CopyResource = 1,
		DrawIndexed = 2,
		Draw = 3,
		DrawIndexedInstanced = 4,
		DrawIndexedInstancedIndirect = 5,
		DrawInstanced = 6,
		MultiDrawIndexedInstancedIndirect = 7,
		Dispatch = 8,
		DispatchIndirect = 9,
		UpdateConstantBuffer = 10,
		UpdateBuffer = 11,
		Marker = 12,
		RecordedCommand = 13,
		AsyncDispatch = 14,
		Fence = 15,
		EsramOperation = 16,
		PS4Extention = 17,
		
	}
	
}
}

namespace via.render
{

public static class cshd
{
	/// <summary>
	/// Max is 2, the count of the members before it.
	/// </summary>
	[via.attribute.NativeType]
	public enum Type: System.Int32
	{
		NodeBillboard = 0,
		NodeStretchBillboard = 1,
		Max = 2,
		
	}
	
}
}

namespace via.render
{

public static class fluid
{
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void updateShallowWaterFloater(via.Scene scene);
	
	
}
}

namespace via.render
{

public static class streaming_detail
{
	[via.attribute.NativeType]
	public enum StreamingState: System.Int32
	{
		Ready = 0,
		Request = 1,
		Complete = 2,
		
	}
	
}
}

namespace via.render.detail
{

[via.attribute.NativeType]
public static class CopyUtility
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	
	
}
}

namespace via.render.detail
{

[via.attribute.NativeType]
public static class PrimitiveMeshMaterialManager
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	
	
}
}

namespace via.render.layer
{

/// <summary>
/// Every value fits the 6-bit segment field, 0-63. The Base members split the range into bands
/// starting at 16, 32 and 48. GUI, BloodshedPostCompute and BloodshedPostGraphics each share their
/// band's base value, so a switch cannot list a base and its alias as separate case labels, and
/// ToString on such a value may print either name.
/// </summary>
[via.attribute.NativeType]
public enum CommonSegment : System.Int32
{
	UpdateConstant = 0,
	ComputeSkinning = 1,
	ComputeSkinningFence = 4,
	Wrinkle = 5,
	Stamp = 6,
	GraphicsBase = 16,
	GUI = 16,
	WrinkleGraphics = 17,
	BloodshedGraphics = 18,
	PostComputeBase = 32,
	BloodshedPostCompute = 32,
	ShallowWaterCompute = 33,
	TextureSpreadCompute = 34,
	PostGraphicsBase = 48,
	BloodshedPostGraphics = 48,
	TextureSpreadGraphics = 49,
	Lowest = 63,
	
}

/// <summary>
/// Max is 4, the count of layouts before it.
/// </summary>
[via.attribute.NativeType]
public enum GBufferLayout : System.Int32
{
	PreLighting = 0,
	BaseColorMetallicTranslucency = 1,
	NormalXNormalYRoughnessMisc = 2,
	OcclusionSSSSSVelocityXVelocityYMisc = 3,
	Max = 4,
	
}

/// <summary>
/// Values run 0-56 with gaps at 13-15, 17-23, 26, 29-31 and 36-47, all inside the 6-bit segment
/// range.
/// </summary>
[via.attribute.NativeType]
public enum GBufferSegment : System.Int32
{
	ZIgnorePrepassSolid = 0,
	ZIgnorePrepassTwoSide = 1,
	ZIgnorePrepassTwoSideAlphaTest = 2,
	ZIgnorePrepassAlphaTest = 3,
	ZPrepassSolid = 4,
	ZPrepassTwoSide = 5,
	ZPrepassTwoSideAlphaTest = 6,
	ZPrepassAlphaTest = 7,
	Solid = 8,
	TwoSide = 9,
	DefaultZPrepass = 10,
	TwoSideAlphaTest = 11,
	AlphaTest = 12,
	EmissiveMask = 16,
	EmissiveSolid = 24,
	EmissiveTwoSide = 25,
	EmissiveTwoSideAlphaTest = 27,
	EmissiveAlphaTest = 28,
	DepthWrite = 32,
	DepthWrittenSolid = 33,
	ViewScaling = 34,
	ViewScalingSolid = 35,
	DecalPrepare = 48,
	MeshDecal = 49,
	DisplacementPrepare = 50,
	Displacement = 51,
	PreDecalBlend = 52,
	PreDecalDepthOnly = 53,
	Decal = 54,
	PostDecalBlend = 55,
	PostDecalDepthOnly = 56,
	
}

/// <summary>
/// Lowest is 63, the largest value a 6-bit segment holds, the same value CommonSegment.Lowest uses.
/// </summary>
[via.attribute.NativeType]
public enum OutlineRenderSegment : System.Int32
{
	DrawMask = 0,
	DrawOutline = 5,
	Copy = 7,
	Lowest = 63,
	
}
}

namespace via.storage
{

/// <summary>
/// Both methods are host-implemented; toNative passes its two strings straight through, with no
/// managed check for null or empty arguments.
/// </summary>
[via.attribute.NativeType]
public static class Resolver
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.Boolean hasInstance();
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.String toNative(System.String sourceStr, System.String destStr);
	
	
}
}

namespace via.storage.saveService
{

[via.attribute.NativeType]
public enum SaveDataArrayType : System.Int32
{
	Value = 0,
	Class = 1,
	
}

[via.attribute.NativeType]
public enum SaveDataMountMode : System.Int32
{
	Read = 0,
	Write = 1,
	CreateWrite = 2,
	
}

[via.attribute.NativeType]
public enum SaveDataOption : System.Int32
{
	None = 0,
	
}

/// <summary>
/// Array is -1, outside the 0-5 run of the other types, so code that indexes by these values from 0
/// must exclude Array first.
/// </summary>
[via.attribute.NativeType]
public enum SaveDataType : System.Int32
{
	Array = -1,
	Int32 = 0,
	Int64 = 1,
	Float = 2,
	Struct = 3,
	String = 4,
	Class = 5,
	
}

/// <summary>
/// Max is one past the last numbered version, 2.
/// </summary>
[via.attribute.NativeType]
public enum SaveDataVersion : System.Int32
{
	SaveDataVersion_None = 0,
	SaveDataVersion_1_ClassInheritance = 1,
	SaveDataVersion_2_IsNotFindSystemType = 2,
	SaveDataVersion_Max = 3,
	
}

[via.attribute.NativeType]
public enum SaveIcon : System.Int32
{
	IconNew = 0,
	Icon1 = 1,
	Icon2 = 2,
	Icon3 = 3,
	Icon4 = 4,
	Icon5 = 5,
	Icon6 = 6,
	Icon7 = 7,
	Icon8 = 8,
	Icon9 = 9,
	IconMax = 10,
	
}

/// <summary>
/// Values rise with the steps, from 0 to 100 instead of 0, 1, 2, so comparing two statuses with
/// &lt; or &gt; follows step order.
/// </summary>
[via.attribute.NativeType]
public enum SaveParcentCompleteStatus : System.Int32
{
	Start = 0,
	Serialize = 1,
	SizeCheck = 25,
	WriteFile = 50,
	TempUp = 75,
	End = 100,
	
}

/// <summary>
/// Codes fall into bands marked by the StartNumber members. Values 0-3 are non-failure results, 10
/// onward are general failures, 100 onward the Sce failures, 150 onward the XB1 failures, and 200
/// onward the rest. For example, 112 lies between 100 and 150, so it is in the Sce band.
/// </summary>
[via.attribute.NativeType]
public enum SaveResult : System.Int32
{
	Null = 0,
	Doing = 1,
	Success = 2,
	Cancel = 3,
	Failed_StartNumber = 10,
	Failed_DataNull = 11,
	Failed_DataCrash = 12,
	Failed_DataSizeZero = 13,
	Failed_MountError = 14,
	Failed_UnMountError = 15,
	Failed_NullSaveDataError = 16,
	Failed_FileOpenError = 17,
	Failed_FileWriteError = 18,
	Failed_FileReadError = 19,
	Failed_FileRemoveError = 20,
	Failed_FileCloseError = 21,
	Failed_TempUpError = 22,
	Failed_SlotLimitOver = 23,
	Failed_SaveDataSizeMaxOver = 24,
	Failed_SaveDataSizeMinOver = 25,
	Failed_NoWin64 = 26,
	Failed_SceError_StartNumber = 100,
	Failed_SceInitializeError = 101,
	Failed_SceFinalizeError = 102,
	Failed_SceMountError = 103,
	Failed_SceUnMountError = 104,
	Failed_SceMountInfoError = 105,
	Failed_SceNeedFreeSpace = 106,
	Failed_SceNullSaveDataError = 107,
	Failed_SceBrokenSaveDataError = 108,
	Failed_SceDirectorySearchError = 109,
	Failed_SceNullMountModeError = 110,
	Failed_SceFileOpenError = 111,
	Failed_SceFileWriteError = 112,
	Failed_SceFileReadError = 113,
	Failed_SceFileRemoveError = 114,
	Failed_SceFileCloseError = 115,
	Failed_ScePublicDialogOpenError = 116,
	Failed_SceListDialogOpenError = 117,
	Failed_SceSystemDialogOpenError = 118,
	Failed_SceProgressDialogOpenError = 119,
	Failed_SceErrorDialogOpenError = 120,
	Failed_SceNeedFreeSpaceDialogOpenError = 121,
	Failed_SceDataCrashDialogOpenError = 122,
	Failed_SceOtherErrorDialogOpenError = 123,
	Failed_SceYesNoDialogOpenError = 124,
	Failed_SceDialogResultError = 125,
	Failed_SceDetailSetAllError = 126,
	Failed_SceDetailSetTitleError = 127,
	Failed_SceDetailSetSubTitleError = 128,
	Failed_SceDetailSetDetailError = 129,
	Failed_SceDetailSetUserParamError = 130,
	Failed_SceIconNotFound = 131,
	Failed_SceIconSetError = 132,
	Failed_SceNoPs4 = 133,
	Failed_XB1_StartNumber = 150,
	Failed_XB1_InvalidUserIndex = 151,
	Failed_XB1_SyncStorageForUserError = 152,
	Failed_XB1_NoAccess = 153,
	Failed_XB1_UpdateTooBig = 154,
	Failed_XB1_QuotaExceeded = 155,
	Failed_XB1_OutOfLocalStorage = 156,
	Failed_XB1_UpdateToStorageError = 157,
	Failed_XB1_LoadFormStorageError = 158,
	Failed_XB1_RemoveContainerError = 159,
	Failed_XB1_GetContainerInfoError = 160,
	Failed_NoXB1 = 161,
	Failed_Other_StartNumber = 200,
	Failed_SaveDataVersion_Old = 201,
	Failed_ToDo = 202,
	Failed_SaveServiceNull = 203,
	Detect = 204,
	DeviceInvalid = 205,
	FileIsCorrupt = 206,
	/// <summary>
	/// Good and OK equal Success, so a comparison against any of the three matches the same
	/// results. ToString on 2 may return any of these names.
	/// </summary>
	Good = Success,
	/// <summary>
	/// 207 has no member; LoadFileVersionError takes 208 and Version aliases it.
	/// </summary>
	LoadFileVersionError = 208,
	OK = Success,
	Version = LoadFileVersionError,
	
}

/// <summary>
/// OneKiloByte and OneMegaByte are 2^10 and 2^20, Default is 512, half of 1024, and HighSpeed is
/// Int32.MaxValue, the largest value the Int32 base allows.
/// </summary>
[via.attribute.NativeType]
public enum SaveServiceMode : System.Int32
{
	HighQuality = 1,
	Default = 512,
	OneKiloByte = 1024,
	OneMegaByte = 1048576,
	HighSpeed = 2147483647,
	
}

[via.attribute.NativeType]
public enum SaveServiceSegmentType : System.Int32
{
	Default_0 = 0,
	Temp_0 = 100,
	
}

/// <summary>
/// SystemMaxOffset (-1024) and SlotMax (1024) mirror each other around Auto at 0; System sits at -1
/// and Slot at 1.
/// </summary>
[via.attribute.NativeType]
public enum SaveSlot : System.Int32
{
	Auto = 0,
	SystemMaxOffset = -1024,
	System = -1,
	Slot = 1,
	SlotMax = 1024,
	
}

/// <summary>
/// Finish, Idle and Ready all equal IDLE (1), so a switch cannot hold case labels for two of them.
/// SaveSucceeded is 19, above Max at 16, so a loop bounded by Max never reaches it.
/// </summary>
[via.attribute.NativeType]
public enum SaveState : System.Int32
{
	None = 0,
	IDLE = 1,
	SaveDialogStart = 2,
	LoadDialogStart = 3,
	RemoveDialogStart = 4,
	SaveDialogRun = 5,
	LoadDialogRun = 6,
	RemoveDialogRun = 7,
	DialogIDLE = 8,
	SaveStart = 9,
	LoadStart = 10,
	RemoveStart = 11,
	SaveRun = 12,
	LoadRun = 13,
	RemoveRun = 14,
	ErrorDialog = 15,
	Max = 16,
	Finish = IDLE,
	Idle = IDLE,
	Ready = IDLE,
	SaveSucceeded = 19,
	
}
}

namespace via.storage.saveService
{

public static class util
{
	/// <summary>
	/// A const, so it is copied into each caller at compile time, like the command constants.
	/// </summary>
	public const System.Int32 SERIALIZE_TEMP_BUFFER_SIZE = 256;
	
	
}
}

namespace via.timeline
{

[via.attribute.NativeType]
public enum BindType
{
	Children = 0,
	Scene = 1,
	
}

[via.attribute.NativeType]
public enum ExecuteGroup : System.Int32
{
	ExecuteGroup_00 = 0,
	ExecuteGroup_01 = 1,
	ExecuteGroup_02 = 2,
	
}

[via.attribute.NativeType]
public enum PauseGroup : System.Int32
{
	PauseGroup_00 = 0,
	PauseGroup_01 = 1,
	PauseGroup_02 = 2,
	PauseGroup_03 = 3,
	PauseGroup_04 = 4,
	PauseGroup_05 = 5,
	PauseGroup_06 = 6,
	PauseGroup_07 = 7,
	PauseGroup_08 = 8,
	PauseGroup_09 = 9,
	/// <summary>
	/// The player's scene timelines, paused together with the game.
	/// </summary>
	SCENE_PLAYER = 10,
	
}

/// <summary>
/// Only 11 distinct values, 0-10, sit behind the many names. PLAY, PLAYING and Playing all equal
/// Play, and BACK, Reversing and PlayReverse all equal 6. Equality tests work across aliases, but
/// ToString may return any alias of a value.
/// </summary>
[via.attribute.NativeType]
public enum PlayState
{
	PlayStart = 0,
	Play = 1,
	Stop = 2,
	Pause = 3,
	End = 4,
	HalfwayPlay = 5,
	PLAY = Play,
	STOP = Stop,
	PLAYING = Play,
	Playing = Play,
	STOP_END = End,
	BACK = 6,
	Reversing = BACK,
	Stopped = Stop,
	KickPlay = PlayStart,
	START = PlayStart,
	PAUSE = Pause,
	END = End,
	Finished = End,
	PlayReverse = BACK,
	KickStop = 7,
	KickPause = 8,
	LAST_FRAME = 9,
	Discarded = 10,
	
}

/// <summary>
/// S8 is 2 and U8 is 3 here, while via.userdata.ParamType has U8 at 2 and S8 at 3, and the two
/// enums diverge further from 14 on. Casting the integer from one enum to the other therefore gives
/// a different kind.
/// </summary>
[via.attribute.NativeType]
public enum PropertyType
{
	Unknown = 0,
	Bool = 1,
	S8 = 2,
	U8 = 3,
	S16 = 4,
	U16 = 5,
	S32 = 6,
	U32 = 7,
	S64 = 8,
	U64 = 9,
	F32 = 10,
	F64 = 11,
	Str8 = 12,
	Str16 = 13,
	Enum = 14,
	Quaternion = 15,
	Array = 16,
	NativeArray = 17,
	Class = 18,
	NativeClass = 19,
	Struct = 20,
	Vec2 = 21,
	Vec3 = 22,
	Vec4 = 23,
	Color = 24,
	Range = 25,
	Float2 = 26,
	Float3 = 27,
	Float4 = 28,
	RangeI = 29,
	Point = 30,
	Size = 31,
	Asset = 32,
	Action = 33,
	Guid = 34,
	Uint2 = 35,
	Uint3 = 36,
	Uint4 = 37,
	Int2 = 38,
	Int3 = 39,
	Int4 = 40,
	OBB = 41,
	Mat4 = 42,
	Rect = 43,
	PathPoint3D = 44,
	
}

[via.attribute.NativeType]
public static class TimelineManager
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	/// <summary>
	/// The Obsolete attribute makes the compiler warn at every use of State, and its message names
	/// setPause.
	/// </summary>
	[System.Obsolete("削除予定です。setPauseを使用してください")]
	public static extern via.timeline.TimelineState State
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	public static extern System.Boolean MultiThread
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.Boolean hasInstance();
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void setPause(System.Boolean pause);
	
	/// <summary>
	/// With both group overloads, setPause(true, 0) does not compile. The literal 0 converts
	/// implicitly to both ExecuteGroup and PauseGroup, so the call is ambiguous; pass a named
	/// member instead.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void setPause(System.Boolean pause, via.timeline.ExecuteGroup group);
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void setPause(System.Boolean pause, via.timeline.PauseGroup group);
	
	
}

[via.attribute.NativeType]
public enum TimelineState
{
	Play = 0,
	Pause = 1,
	
}
}

namespace via.userdata
{

[via.attribute.NativeType]
public static class GlobalUserData
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	/// <summary>
	/// The property has only a getter, so managed code can read the hub the host returns but cannot
	/// replace it.
	/// </summary>
	public static extern via.userdata.UserVariablesHub VariablesHub
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	public static extern System.Boolean DebugTrace
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	public static extern System.Boolean DebugBreak
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.Boolean hasInstance();
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static void setDebugBreakPointForDebugger(System.Boolean flag);
	
	
}

/// <summary>
/// Names shared with TypeKind do not share values either: S32 is 6 here, while TypeKind.S32 is 7.
/// </summary>
[via.attribute.NativeType]
public enum ParamType : System.Int32
{
	Unknown = 0,
	Bool = 1,
	U8 = 2,
	S8 = 3,
	U16 = 4,
	S16 = 5,
	S32 = 6,
	U32 = 7,
	S64 = 8,
	U64 = 9,
	F32 = 10,
	F64 = 11,
	Str8 = 12,
	Str16 = 13,
	Address = 14,
	Object = 15,
	Vec2 = 16,
	Vec3 = 17,
	Vec4 = 18,
	Matrix = 19,
	Guid = 20,
	
}

[via.attribute.NativeType]
public enum TypeKind
{
	Unknown = 0,
	Enum = 1,
	Boolean = 2,
	Int8 = 3,
	Uint8 = 4,
	Int16 = 5,
	Uint16 = 6,
	Int32 = 7,
	Uint32 = 8,
	Int64 = 9,
	Uint64 = 10,
	Single = 11,
	Double = 12,
	C8 = 13,
	C16 = 14,
	String = 15,
	Trigger = 16,
	Vec2 = 17,
	Vec3 = 18,
	Vec4 = 19,
	Matrix = 20,
	GUID = 21,
	/// <summary>
	/// Num (22) comes right after GUID (21), so it counts the kinds Unknown through GUID. The
	/// aliases after it reuse existing values and add nothing to that count.
	/// </summary>
	Num = 22,
	Bool = Boolean,
	S32 = Int32,
	F32 = Single,
	UvarTypeKind_Trigger = Trigger,
	
}
}

namespace via.uvsequence
{

[via.attribute.NativeType]
public enum TextureUsageType
{
	Albedo = 0,
	Normal = 1,
	Specular = 2,
	Alpha = 3,
	/// <summary>
	/// Num is 4, the count of Albedo through Alpha; Unknown is 5, placed after Num so it is not
	/// counted.
	/// </summary>
	Num = 4,
	Unknown = 5,
	
}

/// <summary>
/// Each value combines a reverse flag in bit 2 (value 4) with a quarter-turn count in the low two
/// bits. For example, ReverseRotate180 is 4|2 = 6: value &amp; 3 gives the rotation and value &amp;
/// 4 shows whether Reverse is set.
/// </summary>
[via.attribute.NativeType]
public enum UVTransform
{
	None = 0,
	Rotate90 = 1,
	Rotate180 = 2,
	Rotate270 = 3,
	Reverse = 4,
	ReverseRotate90 = 5,
	ReverseRotate180 = 6,
	ReverseRotate270 = 7,
	
}
}

namespace via.voicechat
{

/// <summary>
/// MicExist has only a getter. MicMute, MicVolume and SpeakerVolume have setters that go straight
/// to the host, with no managed range check on the Single volumes.
/// </summary>
[via.attribute.NativeType]
public static class VoiceChatManager
{
	public static extern System.Type TypeInfo
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	public static extern System.Boolean MicExist
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

	}
	
	public static extern System.Boolean MicMute
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	public static extern System.Single MicVolume
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	public static extern System.Single SpeakerVolume
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		get;

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		set;

	}
	
	[MethodImplAttribute(MethodImplOptions.InternalCall)]
	public extern static System.Boolean hasInstance();
	
	
}
}

namespace via.wwise
{

[via.attribute.NativeType]
public enum EvaluatesEstimatedDurationType
{
	None = 0,
	Minimum = 1,
	Maximum = 2,
	
}

[via.attribute.NativeType]
public enum EventStatusType
{
	None = 0,
	Reserved = 1,
	Posted = 2,
	Finished = 3,
	Failed = 4,
	Invalid = 5,
	Max = 6,
	
}

[via.attribute.NativeType]
public enum EventTargetType
{
	GameObject = 0,
	EntireComponent = 1,
	
}

[via.attribute.NativeType]
public enum FadeType
{
	None = 0,
	In = 1,
	Out = 2,
	Linear = 3,
	
}

/// <summary>
/// Each member is one bit, 0x1 through 0x80, so members combine with bitwise OR; ListenerBitMask_0
/// | ListenerBitMask_2 is 0x5. The enum lacks the Flags attribute, so ToString on that combination
/// prints 5 rather than member names.
/// </summary>
[via.attribute.NativeType]
public enum ListenerBitMask
{
	ListenerBitMask_0 = 0x1,
	ListenerBitMask_1 = 0x2,
	ListenerBitMask_2 = 0x4,
	ListenerBitMask_3 = 0x8,
	ListenerBitMask_4 = 0x10,
	ListenerBitMask_5 = 0x20,
	ListenerBitMask_6 = 0x40,
	ListenerBitMask_7 = 0x80,
	
}

[via.attribute.NativeType]
public enum PhysicsValueType
{
	LinearVelocity = 0,
	AngularVelocity = 1,
	FrictionFactor = 2,
	Momentum = 3,
	AngularMomemtum = 4,
	MassTimesFrictionFactor = 5,
	
}

[via.attribute.NativeType]
public enum PriorityMode
{
	Newest = 0,
	Oldest = 1,
	Aware = 2,
	
}

[via.attribute.NativeType]
public enum RequestType
{
	None = 0,
	RegisterGameObject = 1,
	UnregisterGameObject = 2,
	SetActiveListeners = 3,
	SetListenerPosition = 4,
	Set3dPosition = 5,
	SetRtpcValue = 6,
	SetState = 7,
	SetSwitch = 8,
	PostEvent = 9,
	SeekOnEvent = 10,
	PostTrigger = 11,
	StopPlayingId = 12,
	StopAll = 13,
	SetGameObjectOutputBusVolume = 14,
	SetGameObjectAuxSendValues = 15,
	SetAttenuationScalingFactor = 16,
	SetObjectObstructionAndOcclusion = 17,
	AddSecondaryOutput = 18,
	RemoveSecondaryOutput = 19,
	SetSpeakerAngles = 20,
	/// <summary>
	/// Max (21) equals the number of members before it, None included.
	/// </summary>
	Max = 21,
	
}

/// <summary>
/// None is the last member in each sink enum but has a different value in each: 6 here, 2 in
/// SinkTypeWindows and 4 in SinkTypeXboxOne. BGM is 5 here but 2 in SinkTypeXboxOne, so a value
/// cannot be cast from one platform's enum to another's.
/// </summary>
[via.attribute.NativeType]
public enum SinkTypePs4 : System.Int32
{
	Main = 0,
	MergeToMain = 1,
	Voice = 2,
	Personal = 3,
	PAD = 4,
	BGM = 5,
	None = 6,
	
}

[via.attribute.NativeType]
public enum SinkTypeWindows : System.Int32
{
	Main = 0,
	MergeToMain = 1,
	None = 2,
	
}

[via.attribute.NativeType]
public enum SinkTypeXboxOne : System.Int32
{
	Main = 0,
	MergeToMain = 1,
	BGM = 2,
	Communication = 3,
	None = 4,
	
}

[via.attribute.NativeType]
public enum StateThread
{
	None = 0,
	Uninitialized = 1,
	Initializing = 2,
	Idle = 3,
	Executing = 4,
	Terminated = 5,
	Max = 6,
	
}

[via.attribute.NativeType]
public enum StopAllTargetType
{
	StopAllType_GameObject = 0,
	StopAllType_EntireComponent = 1,
	StopAllType_Global = 2,
	
}

[via.attribute.NativeType]
public enum StoppedEventType
{
	None = 0,
	GameObject_EventId_Duration = 1,
	GameObject_RequestId_Duration = 2,
	RequestId_Duration = 3,
	Target_EventId_Duration = 4,
	Max = 5,
	
}

[via.attribute.NativeType]
public enum TargetType
{
	OnlyThisGameObject = 0,
	IncludesOtherRelatingSounds = 1,
	
}

[via.attribute.NativeType]
public enum User
{
	User_0 = 0,
	User_1 = 1,
	User_2 = 2,
	User_3 = 3,
	/// <summary>
	/// User_None (4) follows the four user values 0-3.
	/// </summary>
	User_None = 4,
	
}
}
