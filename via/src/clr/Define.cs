/*
 * Mirrors runtime metadata constants: field attribute flags, element type codes, and evaluation
 * type kinds with bit flags.
 */
using System;
using via.attribute;

namespace via.clr
{
	[NativeType]
	public enum FieldFlag : int
	{
		/// <summary>
		/// Values 0 to 6 fit in the low three bits as one access level, so mask with 7 to read it;
		/// Static onward never touch those bits.
		/// </summary>
		PrivateScope,
		Private,
		FamANDAssem,
		Assembly,
		Family,
		FamORAssem,
		Public,
		Static = 16,
		InitOnly = 32,
		Literal = 64,
		NotSerialized = 128,
		SpecialName = 512,
		PInvokeImpl = 8192,
		RTSpecialName = 1024,
		Marshal = 4096,
		NoILAsmKeyword = 32768
	}
	
	[NativeType]
	public enum ElementType : int
	{
		End = 0x0,
		Void = 0x1,
		Boolean = 0x2,
		Char = 0x3,
		I1 = 0x4,
		U1 = 0x5,
		I2 = 0x6,
		U2 = 0x7,
		I4 = 0x8,
		U4 = 0x9,
		I8 = 0xa,
		U8 = 0xb,
		R4 = 0xc,
		R8 = 0xd,
		String = 0xe,
		Ptr = 0xf,
		ByRef = 0x10,
		ValueType = 0x11,
		Class = 0x12,
		Var = 0x13,
		Array = 0x14,
		GenericInst = 0x15,
		TypedByRef = 0x16,
		I = 0x18,
		U = 0x19,
		FNPtr = 0x1b,
		Object = 0x1c,
		SzArray = 0x1d,
		MVar = 0x1e,
		RE_Reqd = 0x1f,
		RE_Opt = 0x20,
		Internal = 0x21,
		Max = 0x22,
		Modifier = 0x40,
		Stencil = 0x41,
		Pinned = 0x45,
		Enum = 0x55,
		Any = 0x7f
	}

	
	[NativeType]
	public enum EnumType : int
	{
		Dummy
	}
	
	[NativeType]
	public enum EvalType : int
	{
		Int32,
		Int64,
		Float,
		Ptr,
		ObjRef,
		Value,
		Invalid = 7
	}
	
	/// <summary>
	/// Each single flag is 1 shifted by its EvalType value, so Integer 3 is Int32|Int64, Numeric 7
	/// adds Float, RefOrPtr 56 is Ptr|ObjRef|Value, All 63 is all six, and NatInt 259 is Integer
	/// plus bit 256.
	/// </summary>
	[NativeType]
	public enum EvalFlag : int
	{
		Int32 = 1,
		Int64 = 2,
		Float = 4,
		Ptr = 8,
		ObjRef = 16,
		Value = 32,
		NatInt = 259,
		Integer = 3,
		RefOrPtr = 56,
		Numeric = 7,
		All = 63
	}
}
