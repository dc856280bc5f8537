/*
 * Declares the NativeType enums the script runtime works with and the static VM class that calls
 * into its native core. The IL and MetadataType enums use the ECMA-335 opcode and metadata-table
 * numbers. Other enums describe method-body headers, signatures, member and type attributes, and
 * the runtime's own System and VM identifiers. Most enums spell out their values, so inserting a
 * member leaves existing numbers fixed; SystemMethod, VMObjType and the Max entries rely on
 * implicit numbering and do shift. VM keeps no managed state: every member is an InternalCall
 * extern, so each call runs native code.
 */
using System;
using System.Runtime.CompilerServices;


namespace via.clr
{
    /// <summary>
    /// Opcode values as encoded in CIL method bodies. One-byte opcodes use their byte. Two-byte
    /// opcodes are stored as one 16-bit value with the 0xFE prefix in the high byte, so ceq,
    /// encoded as bytes FE 01, is 0xFE01. A decoder that reads the byte 0xFE must read the next
    /// byte and combine the two before casting to IL; casting the lone byte 0xFE gives no named
    /// member.
    /// </summary>
    [via.attribute.NativeType]
    public enum IL
    {
		IL_nop = 0x00,
		IL_break = 0x01,
		/// <summary>
		/// ldarg_0 to ldarg_3, ldloc_0 to ldloc_3 and stloc_0 to stloc_3 take no operand. The slot
		/// is the opcode minus the first opcode of its group, so ldloc_2 is 0x08 - 0x06 = 2 and
		/// stloc_3 is 0x0D - 0x0A = 3.
		/// </summary>
		IL_ldarg_0 = 0x02,
		IL_ldarg_1 = 0x03,
		IL_ldarg_2 = 0x04,
		IL_ldarg_3 = 0x05,
		IL_ldloc_0 = 0x06,
		IL_ldloc_1 = 0x07,
		IL_ldloc_2 = 0x08,
		IL_ldloc_3 = 0x09,
		IL_stloc_0 = 0x0A,
		IL_stloc_1 = 0x0B,
		IL_stloc_2 = 0x0C,
		IL_stloc_3 = 0x0D,
		/// <summary>
		/// The _s forms from ldarg_s to stloc_s carry a one-byte unsigned slot index. ldarg, ldloc
		/// and their relatives in the 0xFE range take a two-byte index.
		/// </summary>
		IL_ldarg_s = 0x0E,
		IL_ldarga_s = 0x0F,
		IL_starg_s = 0x10,
		IL_ldloc_s = 0x11,
		IL_ldloca_s = 0x12,
		IL_stloc_s = 0x13,
		IL_ldnull = 0x14,
		/// <summary>
		/// ldc_i4_m1 through ldc_i4_8 push the constants -1 to 8 with no operand. The value is the
		/// opcode minus 0x16, so ldc_i4_5 = 0x1B pushes 0x1B - 0x16 = 5, and ldc_i4_m1 = 0x15
		/// pushes -1.
		/// </summary>
		IL_ldc_i4_m1 = 0x15,
		IL_ldc_i4_0 = 0x16,
		IL_ldc_i4_1 = 0x17,
		IL_ldc_i4_2 = 0x18,
		IL_ldc_i4_3 = 0x19,
		IL_ldc_i4_4 = 0x1A,
		IL_ldc_i4_5 = 0x1B,
		IL_ldc_i4_6 = 0x1C,
		IL_ldc_i4_7 = 0x1D,
		IL_ldc_i4_8 = 0x1E,
		/// <summary>
		/// Operand sizes differ: ldc_i4_s reads one signed byte, ldc_i4 four bytes, ldc_i8 eight
		/// bytes, ldc_r4 a 4-byte float and ldc_r8 an 8-byte double.
		/// </summary>
		IL_ldc_i4_s = 0x1F,
		IL_ldc_i4 = 0x20,
		IL_ldc_i8 = 0x21,
		IL_ldc_r4 = 0x22,
		IL_ldc_r8 = 0x23,
    
		IL_0x24 = 0x24,

		IL_dup = 0x25,
		IL_pop = 0x26,
		IL_jmp = 0x27,
		/// <summary>
		/// call and the other opcodes that refer to a method, field, type or string take a 4-byte
		/// metadata token. Examples are callvirt, newobj, ldfld, stfld, box, newarr and ldstr. The
		/// token's high byte is a MetadataType value.
		/// </summary>
		IL_call = 0x28,
		IL_calli = 0x29,
		IL_ret = 0x2A,
		/// <summary>
		/// Each short branch from br_s to blt_un_s is its long form minus 0x0D: br_s 0x2B pairs
		/// with br 0x38, and blt_un_s 0x37 pairs with blt_un 0x44. Short forms take a signed
		/// one-byte offset and long forms a four-byte offset, both counted from the start of the
		/// next instruction.
		/// </summary>
		IL_br_s = 0x2B,
		IL_brfalse_s = 0x2C,
		IL_brtrue_s = 0x2D,
		IL_beq_s = 0x2E,
		IL_bge_s = 0x2F,
		IL_bgt_s = 0x30,
		IL_ble_s = 0x31,
		IL_blt_s = 0x32,
		IL_bne_un_s = 0x33,
		IL_bge_un_s = 0x34,
		IL_bgt_un_s = 0x35,
		IL_ble_un_s = 0x36,
		IL_blt_un_s = 0x37,
		IL_br = 0x38,
		IL_brfalse = 0x39,
		IL_brtrue = 0x3A,
		IL_beq = 0x3B,
		IL_bge = 0x3C,
		IL_bgt = 0x3D,
		IL_ble = 0x3E,
		IL_blt = 0x3F,
		IL_bne_un = 0x40,
		IL_bge_un = 0x41,
		IL_bgt_un = 0x42,
		IL_ble_un = 0x43,
		IL_blt_un = 0x44,
		/// <summary>
		/// switch is followed by a 4-byte count N and then N 4-byte offsets, so the instruction is
		/// 1 + 4 + 4N bytes long; with N = 3 that is 17 bytes.
		/// </summary>
		IL_switch = 0x45, 
		/// <summary>
		/// ldind_* and stind_* take no operand. They pop an address, and stores also pop a value,
		/// while the suffix fixes the width. For example, ldind_i2 reads 2 bytes and sign-extends
		/// them, and ldind_u2 zero-extends them.
		/// </summary>
		IL_ldind_i1 = 0x46,
		IL_ldind_u1 = 0x47,
		IL_ldind_i2 = 0x48,
		IL_ldind_u2 = 0x49,
		IL_ldind_i4 = 0x4A,
		IL_ldind_u4 = 0x4B,
		IL_ldind_i8 = 0x4C,
		IL_ldind_i = 0x4D,
		IL_ldind_r4 = 0x4E,
		IL_ldind_r8 = 0x4F,
		IL_ldind_ref = 0x50,
		IL_stind_ref = 0x51,
		IL_stind_i1 = 0x52,
		IL_stind_i2 = 0x53,
		IL_stind_i4 = 0x54,
		IL_stind_i8 = 0x55,
		IL_stind_r4 = 0x56,
		IL_stind_r8 = 0x57,
		IL_add = 0x58,
		IL_sub = 0x59,
		IL_mul = 0x5A,
		IL_div = 0x5B,
		IL_div_un = 0x5C,
		IL_rem = 0x5D,
		IL_rem_un = 0x5E,
		IL_and = 0x5F,
		IL_or = 0x60,
		IL_xor = 0x61,
		IL_shl = 0x62,
		IL_shr = 0x63,
		IL_shr_un = 0x64,
		IL_neg = 0x65,
		IL_not = 0x66,
		/// <summary>
		/// Plain conv_* opcodes truncate without error. The conv_ovf_* forms throw
		/// OverflowException when the value does not fit, and their _un variants treat the source
		/// as unsigned.
		/// </summary>
		IL_conv_i1 = 0x67,  
		IL_conv_i2 = 0x68, 
		IL_conv_i4 = 0x69,  
		IL_conv_i8 = 0x6A,  
		IL_conv_r4 = 0x6B, 
		IL_conv_r8 = 0x6C, 
		IL_conv_u4 = 0x6D, 
		IL_conv_u8 = 0x6E,
		IL_callvirt = 0x6F,
		IL_cpobj = 0x70,
		IL_ldobj = 0x71,
		IL_ldstr = 0x72,
		IL_newobj = 0x73,
		IL_castclass = 0x74,
		IL_isinst = 0x75,
		IL_conv_r_un = 0x76,
		IL_unbox = 0x79,
		IL_throw = 0x7A,
		IL_ldfld = 0x7B,
		IL_ldflda = 0x7C,
		IL_stfld = 0x7D,
		IL_ldsfld = 0x7E,
		IL_ldsflda = 0x7F,
		IL_stsfld = 0x80,
		IL_stobj = 0x81,
		IL_conv_ovf_i1_un = 0x82,
		IL_conv_ovf_i2_un = 0x83,
		IL_conv_ovf_i4_un = 0x84,
		IL_conv_ovf_i8_un = 0x85,
		IL_conv_ovf_u1_un = 0x86,
		IL_conv_ovf_u2_un = 0x87,
		IL_conv_ovf_u4_un = 0x88,
		IL_conv_ovf_u8_un = 0x89,
		IL_conv_ovf_i_un = 0x8A,
		IL_conv_ovf_u_un = 0x8B,
		IL_box = 0x8C,
		IL_newarr = 0x8D,
		IL_ldlen = 0x8E,
		IL_ldelema = 0x8F,
		IL_ldelem_i1 = 0x90,
		IL_ldelem_u1 = 0x91,
		IL_ldelem_i2 = 0x92,
		IL_ldelem_u2 = 0x93,
		IL_ldelem_i4 = 0x94,
		IL_ldelem_u4 = 0x95,
		IL_ldelem_i8 = 0x96,
		IL_ldelem_i = 0x97,
		IL_ldelem_r4 = 0x98,
		IL_ldelem_r8 = 0x99,
		IL_ldelem_ref = 0x9A,
		IL_stelem_i = 0x9B,
		IL_stelem_i1 = 0x9C,
		IL_stelem_i2 = 0x9D,
		IL_stelem_i4 = 0x9E,
		IL_stelem_i8 = 0x9F,
		IL_stelem_r4 = 0xA0,
		IL_stelem_r8 = 0xA1,
		IL_stelem_ref = 0xA2,
		IL_ldelem = 0xA3,
		IL_stelem = 0xA4,
		IL_unbox_any = 0xA5,
		IL_conv_ovf_i1 = 0xB3,
		IL_conv_ovf_u1 = 0xB4,
		IL_conv_ovf_i2 = 0xB5,
		IL_conv_ovf_u2 = 0xB6,
		IL_conv_ovf_i4 = 0xB7,
		IL_conv_ovf_u4 = 0xB8,
		IL_conv_ovf_i8 = 0xB9,
		IL_conv_ovf_u8 = 0xBA,
		IL_refanyval = 0xC2,
		IL_ckfinite = 0xC3,
		IL_mkrefany = 0xC6,
		IL_ldtoken = 0xD0,
		IL_conv_u2 = 0xD1,
		IL_conv_u1 = 0xD2,
		IL_conv_i = 0xD3,
		IL_conv_ovf_i = 0xD4,
		IL_conv_ovf_u = 0xD5,
		IL_add_ovf = 0xD6,
		IL_add_ovf_un = 0xD7,
		IL_mul_ovf = 0xD8,
		IL_mul_ovf_un = 0xD9,
		IL_sub_ovf = 0xDA,
		IL_sub_ovf_un = 0xDB,
		IL_endfinally = 0xDC,
		/// <summary>
		/// leave takes a 4-byte offset and leave_s a 1-byte offset, measured like branch offsets.
		/// </summary>
		IL_leave = 0xDD,
		IL_leave_s = 0xDE,
		IL_stind_i = 0xDF,
		IL_conv_u = 0xE0,
		IL_arglist = 0xFE00,
		IL_ceq = 0xFE01,
		IL_cgt = 0xFE02,
		IL_cgt_un = 0xFE03,
		IL_clt = 0xFE04,
		IL_clt_un = 0xFE05,
		IL_ldftn = 0xFE06,
		IL_ldvirtftn = 0xFE07,
		IL_ldarg = 0xFE09,
		IL_ldarga = 0xFE0A,
		IL_starg = 0xFE0B,
		IL_ldloc = 0xFE0C,
		IL_ldloca = 0xFE0D,
		IL_stloc = 0xFE0E,
		IL_localloc = 0xFE0F,
		IL_endfilter = 0xFE11,
		/// <summary>
		/// unaligned, volatile, tail, constrained and readonly are prefixes that modify the
		/// instruction after them rather than standing alone. unaligned carries a one-byte
		/// alignment and constrained a four-byte type token.
		/// </summary>
		IL_unaligned = 0xFE12,
		IL_volatile = 0xFE13,
		IL_tail = 0xFE14,
		IL_initobj = 0xFE15,
		IL_constrained = 0xFE16,
		IL_cpblk = 0xFE17,
		IL_initblk = 0xFE18,
		IL_rethrow = 0xFE1A,
		IL_sizeof = 0xFE1C,
		IL_refanytype = 0xFE1D,
		IL_readonly = 0xFE1E,
	};

    /// <summary>
    /// Table numbers as they appear in the high byte of a metadata token; the low three bytes are a
    /// 1-based row index. For example, token 0x06000003 names row 3 of MethodDef (0x06).
    /// </summary>
    [via.attribute.NativeType]
    public enum MetadataType
    {        
		Module = 0,
		TypeRef = 0x01,
		TypeDef = 0x02,
		FieldPtr = 0x03,
		Field = 0x04,
		MethodPtr = 0x05,
		MethodDef = 0x06,
		ParamPtr = 0x07,
		Param = 0x08,
		InterfaceImpl = 0x09,
		MemberRef = 0x0a,
		Constant = 0x0b,
		CustomAttribute = 0x0c,
		FieldMarshal = 0x0d,
		DeclSecurity = 0x0e,
		ClassLayout = 0x0f,
		FieldLayout = 0x10,
		StandAloneSig = 0x11,
		EventMap = 0x12,
		EventPtr = 0x13,
		Event = 0x14,
		PropertyMap = 0x15,
		PropertyPtr = 0x16,
		Property = 0x17,
		MethodSemantics = 0x18,
		MethodImpl = 0x19,
		ModuleRef = 0x1a,
		TypeSpec = 0x1b,
		ImplMap = 0x1c,
		FieldRVA = 0x1d,
		ENCLog = 0x1e,
		ENCMap = 0x1f,
		Assembly = 0x20,
		AssemblyProcessor = 0x21,
		AssemblyOS = 0x22,
		AssemblyRef = 0x23,
		AssemblyRefProcessor = 0x24,
		AssemblyRefOS = 0x25,
		File = 0x26,
		ExportedType = 0x27,
		ManifestResource = 0x28,
		NestedClass = 0x29,
		GenericParam = 0x2a,
		MethodSpec = 0x2b,
		GenericParamConstraint = 0x2c,
        /// <summary>
        /// Max takes the next implicit value, 0x2D, one past GenericParamConstraint, which equals
        /// the number of table kinds 0 through 0x2C. UserString follows with an explicit 0x70, so
        /// Max stays 0x2D.
        /// </summary>
        Max,
        /// <summary>
        /// 0x70 is the high byte of ldstr tokens. Their low three bytes are an offset into the
        /// user-string heap rather than a table row.
        /// </summary>
        UserString = 0x70,
    }

    /// <summary>
    /// Kinds of exception-handling clause. Exception is 0, so a typed catch clause cannot be
    /// detected by a bit test; compare for equality (flags == 0) and test Filter, Finaly and Fault
    /// as bits.
    /// </summary>
    [via.attribute.NativeType]
    public enum MethodExceptionFlag
    {
        MethoExceptionFlag_Exception = 0x0000,
        MethoExceptionFlag_Filter = 0x0001,
        MethoExceptionFlag_Finaly = 0x0002,
        MethoExceptionFlag_Fault = 0x0004
    }

    /// <summary>
    /// Bits of the kind byte that opens each extra data section after a method body. EHTable marks
    /// an exception table and FatFormat selects the large clause layout. MoreSects means another
    /// section follows, so a reader keeps going until it reads a kind byte without 0x80.
    /// </summary>
    [via.attribute.NativeType]
    public enum MethodSectType
    {
        EHTable = 0x1,
        OptILTable = 0x2,
        FatFormat = 0x40,
        MoreSects = 0x80,
    }

    /// <summary>
    /// Flags from the first byte of a method body header. The format sits in the low two bits and
    /// must be compared after masking with 0x3. A header byte of 0x13 gives 0x13 &amp; 0x3 = 3,
    /// which is fat; a test (b &amp; TinyFormat) != 0 would wrongly also be true for it. In a tiny
    /// header the upper six bits hold the code size, so 0x1A is tiny with 0x1A &gt;&gt; 2 = 6 bytes
    /// of code.
    /// </summary>
    [via.attribute.NativeType]
    public enum MethodCodeFlag
    {
        FatFormat = 0x3,
        TinyFormat = 0x2,
        MoreSects = 0x8,
        InitLocals = 0x10,
    }

    /// <summary>
    /// Each member is a separate power of two from 0x01 to 0x2000, so several can be or-ed into one
    /// mask and tested one at a time; for example, ByRef | Pinned = 0x2002.
    /// </summary>
    [via.attribute.NativeType]
    public enum SignatureModFlag
    {
        Ptr = 0x01,
        ByRef = 0x02,
        ValueType = 0x04,
        Class = 0x08,
        Var = 0x10,
        Array = 0x20,
        GenericInst = 0x40,
        FNPTr = 0x80,
        SzArray = 0x100,
        MVar = 0x200,
        CModReqd = 0x400,
        CModOpt = 0x800,
        Stencil = 0x1000,
        Pinned = 0x2000
    }

    /// <summary>
    /// Calling-convention kinds use the values 0x0 to 0xA, below every SignatureFlag bit (0x10 and
    /// up). A signature's leading byte therefore splits into b &amp; 0xF for the kind and the high
    /// bits for flags; 0x30 reads as Default with Generic and HasThis.
    /// </summary>
    [via.attribute.NativeType]
    public enum SignatureType
    {
        Default = 0x0,
        C = 0x1,
        StdCall = 0x2,
        ThisCall = 0x3,
        FastCall = 0x4,
        VarArg = 0x5,
        Field = 0x6,
        LocalVar = 0x7,
        Property = 0x8,
        TypeSpec = 0x9,
        MethodSpec = 0xa,
    }

    [via.attribute.NativeType]
    public enum SignatureFlag
    {
        Generic = 0x10,
        HasThis = 0x20,
        ExplicitThis = 0x40,
    }

    /// <summary>
    /// Access is a number from 0 to 6 in the low three bits, not a set of bits, and is read as
    /// flags &amp; 0x7. Public is 0x6, which shares bits with FamANDAssem (0x2) and Family (0x4),
    /// so a bit test for Family would also match Public. The other members are single bits; for
    /// example, 0x0096 = Public | Static | HideBySig.
    /// </summary>
    [via.attribute.NativeType]
    public enum MethodFlag
    {
        PrivateScope = 0x0000,
        Private = 0x0001,
        FamANDAssem = 0x0002,
        Assembly = 0x0003,
        Family = 0x0004,
        FamORAssem = 0x0005,
        Public = 0x0006,
        Static = 0x0010,
        Final = 0x0020,
        Virtual = 0x0040,
        HideBySig = 0x0080,
        NewSlot = 0x0100,
        Abstract = 0x0400,
        SpecialName = 0x0800,
        PinvokeImpl = 0x2000,
        UnmanagedExp = 0x0008,
        RTSpecialName = 0x1000,
        NoILAsmKeyword = 0x4000,
        ReqsecObj = 0x8000
    }

    [via.attribute.NativeType]
    public enum PropertyFlag
    {
        SpecialName = 0x0200,
        RTSpecialName = 0x0400,
        HasDefault = 0x1000,
    }



    [via.attribute.NativeType]
    public enum ParamFlag
    {
        In = 0x0001,
        Out = 0x0002,
        Optional = 0x0010,
        HasDefault = 0x1000,
        HasFieldMarshal = 0x2000,
    }

    /// <summary>
    /// CIL, Native, Optil and Runtime are the values 0 to 3 of a two-bit code-type field, read with
    /// flags &amp; 0x3. CIL is 0, so it is the result whenever neither low bit is set. The other
    /// members are single bits tested on their own.
    /// </summary>
    [via.attribute.NativeType]
    public enum MethodImplFlag
    {
        CIL = 0x0000,
        Native = 0x0001,
        Optil = 0x0002,
        Runtime = 0x0003,
        Unmanaged = 0x0004,
        ForwardRef = 0x0010,
        PreserveSig = 0x0080,
        InternalCall = 0x1000,
        Synchronized = 0x0020,
        NoInlining = 0x0008,
    }

    /// <summary>
    /// Visibility is a number from 0 to 7 in the low three bits, read as flags &amp; 0x7, with
    /// Private as 0. Layout uses the next bits, Sequential 0x8 and Explicit 0x10; if neither is
    /// set, the layout is automatic. The remaining members are single bits; for example, 0x00100001
    /// = Public | BeforeFieldInit.
    /// </summary>
    [via.attribute.NativeType]
    public enum TypeFlag
    {
        Private = 0x00000000,
        Public = 0x00000001,
        NestedPublic = 0x00000002,
        NestedPrivate = 0x00000003,
        NestedFamily = 0x00000004,
        NestedAssembly = 0x00000005,
        NestedFamandAssem = 0x00000006,
        NestedFamorAssem = 0x00000007,
        Sequential = 0x00000008,
        Explicit = 0x00000010,
        Interface = 0x00000020,
        Abstract = 0x00000080,
        Sealed = 0x00000100,
        SpecialName = 0x00000400,
        Import = 0x00001000,
        Serializable = 0x00002000,
        BeforeFieldInit = 0x00100000,
        Unicode = 0x00010000,
        AutoChar = 0x00020000,
        RTSpecialName = 0x00000800,
        NoKeyword = 0x00040000,
    }

    [via.attribute.NativeType]
    public enum TokenKind
    {
        Type = 0,
        Method = 1,
        Field = 2,
    }

    /// <summary>
    /// Every member after Equals takes an implicit value one higher than the last, so
    /// Generic_Compare is 10 and Max is 11, the count of entries before it. Adding a member before
    /// Max raises Max and shifts every member after the insertion point.
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemMethod
    {
        Equals = 0,
        GetHashCode,
        Finalize,
        GetType,
        ToString,
        
        CompareTo,
        Compare,

        ThreadStartInvoke,

        DefaultExceptionHandler,

        Generic_GetEnumerator,
        Generic_Compare,

        Max,
    }

    /// <summary>
    /// Numbered explicitly from None = 0 to IListT = 61. Max follows implicitly at 62, so a table
    /// indexed by SystemType needs 62 slots, counting the None slot.
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemType
    {
        None = 0,
        Object = 1,
        String = 2,
        Array = 3,
        Delegate = 4,
        MulticastDelegate = 5,
        Enum = 6,
        ValueType = 7,
        Exception = 8,
        Attribute = 9,
        Thread = 10,
        ThreadStart = 11,
        Type = 12,
        Byte = 13,
        SByte = 14,
        Char = 15,
        Int16 = 16,
        UInt16 = 17,
        Int32 = 18,
        UInt32 = 19,
        Int64 = 20,
        UInt64 = 21,
        Single = 22,
        Double = 23,
        IntPtr = 24,
        UIntPtr = 25,
        Boolean = 26,
        DateTime = 27,
        TimeSpan = 28,
        Guid = 29,
        TypedReference = 30,
        Void = 31,
        RuntimeTypeHandle = 32,
        RuntimeMethodHandle = 33,
        RuntimeFieldHandle = 34,
        Assembly = 35,

        InvalidCastException = 36,
        IndexOutOfRangeException = 37,
        NullReferenceException = 38,
        DivideByZeroException = 39,
        OverflowException = 40,

        ArgumentOutOfRangeException = 41,
        ArgumentNullException = 42,
        ArgumentException = 43,

        ArithmeticException = 44,
        OutOfMemoryException = 45,
        FormatException = 46,
        RankException = 47,
        ArrayTypeMismatchException = 48,
        NotImplementedException = 49,
        NotSupportedException = 50,
        ObjectDisposedException = 51,
        InvalidOperationException = 52,
        NotFiniteNumberException = 53,
        StackOverflowException = 54,

        ThreadAbortException = 55,
        ThreadStartException = 56,
        ThreadStateException = 57,

        InternalEnumerator = 58,
        IEnumerableT = 59,
        ICollectionT = 60,
        IListT = 61,

        Max
    }

    /// <summary>
    /// Static uses the same 0x10 bit as MethodFlag.Static. The other members start at 0x200000,
    /// above the highest MethodFlag value of 0x8000, so they can be or-ed with MethodFlag bits in
    /// one word without collision.
    /// </summary>
    [via.attribute.NativeType]
    public enum VMMemberFlag
    {
        Static     = 0x00010,
        Generic    = 0x200000,
        GenericDefinition = 0x400000,
        ContainsGenericParameters = 0x800000,
        HasThis = 0x1000000,
        HasRetVal = 0x2000000,
        FastCall = 0x4000000,
        EmptyCtor = 0x8000000
    }
    
    /// <summary>
    /// Uses the same numbers, 0 to 6, as the access values of MethodFlag, so a MethodFlag masked
    /// with 0x7 casts directly to this enum.
    /// </summary>
    [via.attribute.NativeType]
    public enum VMMemberAccess
    {
        PrivateScope = 0x00000,
        Private = 0x00001,
        FamANDAssem = 0x00002,
        Assembly = 0x00003,
        Family = 0x00004,
        FamORAssem = 0x00005,
        Public = 0x00006,
    }

    /// <summary>
    /// Null is 0 and the others count up from Object = 1 to ValType = 5, so reordering members
    /// changes these numbers.
    /// </summary>
    [via.attribute.NativeType]
    public enum VMObjType
    {
        Null = 0,
        Object,
        Array,
        String,
        Delegate,
        ValType,
    }

    /// <summary>
    /// Each member is a distinct power of two from 0x1 to 0x20000, so a type's flags combine and
    /// are tested bit by bit; for example, Enum | Primitive | Integer = 0x1000C.
    /// </summary>
    [via.attribute.NativeType]
    public enum VMTypeFlag
    {
        LocalHeap = 0x00001,
        Finalize = 0x00002,
        Enum   = 0x00004,
        Primitive = 0x00008,
        Exception = 0x00010,
        Attribute = 0x00020,
        Interface = 0x00040,
        Generic = 0x00080,
        GenericDefinition = 0x00100,
        ContainsGenericParameters = 0x00200,
        Abstract = 0x00400,
        NativeType = 0x00800,
        ManagedType = 0x01000,
        MarkField = 0x02000,
        MarkStaticField = 0x04000,
        Constracted = 0x08000,
        Integer = 0x10000,
        MarkBitsTbl = 0x20000
    }

    [via.attribute.NativeType]
    public enum MethodSemanticsFlag
    {
        Setter = 0x0001,  // Setter for property
        Getter = 0x0002,  // Getter for property
        Other = 0x0004,  // other method for property or event.
        AddOn = 0x0008,  // AddOn method for event.
        RemoveOn = 0x0010,  // RemoveOn method for event.
        Fire = 0x0020,  // Fire method for event.
    }

    /// <summary>
    /// Has no fields or managed bodies: each method and accessor is extern with InternalCall and
    /// runs native code directly. Nothing in this class enforces an order between calls such as
    /// initialize, loadModule and invokeMain.
    /// </summary>
    [via.attribute.NativeType]
    public static class VM
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void assertHandler(bool condition, string messageStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void disposeManagedThread(int threadId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void finalize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void gc(int gen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static int getCollectionCount(int gen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool initialize(ulong heapSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static int invokeMain(string[] argStrTbl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool loadModule(string filePathStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void setup();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void waitForPendingFinalizers();

        /// <summary>
        /// The attribute sits on each accessor rather than on the property, because the accessor is
        /// the method the runtime binds.
        /// </summary>
        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A property with both accessors marks each one InternalCall separately; dropping the
        /// attribute from one would leave that accessor extern with no binding.
        /// </summary>
        public extern static uint Mode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static bool Breaked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static uint FinalizeCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static int CycleGarbageCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static uint GlobalRootCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static uint CyclicRootCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static uint LocalCollectionThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint GlobalCollectionThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint GlobalCollectionStep { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint CycleCollectionThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint CycleCollectionStep { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint SurviveLife { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint SurviveMaxLife { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static uint SurviveThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static bool DumpCycleGarbage { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

}
