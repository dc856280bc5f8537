/*
 * Exposes allocator accounting and platform memory segment queries as constants, enums and
 * InternalCall methods, with no managed fields. AllocatorType picks the allocator that a query or
 * counter update addresses, and CounterType picks the statistic that counter returns. beginSegment
 * names an allocator, while endSegment takes no argument and so cannot name the segment it ends.
 * Allocator sizes come back as Int64, while platform segment sizes are UInt64, so mixing the two
 * needs a cast.
 */
namespace via
{

public static class memory
{
/// <summary>
/// Typed UInt64 so it mixes with 64-bit sizes without a cast; an address fits 16-byte alignment
/// when addr % 16 == 0, so 48 qualifies and 40 does not.
/// </summary>
public const System.UInt64 DefaultAlignment = 16U;

/// <summary>
/// Max = 7 lies between VRAM = 6 and Framework = 8, so a loop from 0 up to Max stops before
/// Framework and Mono.
/// </summary>
[via.attribute.NativeType]
public enum AllocatorType : int
{
Boot = 0,
Default = 1,
Permanent = 2,
Resource = 3,
Develop = 4,
Temp = 5,
VRAM = 6,
Max = 7,
Framework = 8,
Mono = 9,
}

[via.attribute.NativeType]
public enum CounterType : int
{
UsedSize = 0,
Overhead = 1,
AllocCount = 2,
FreeCount = 3,
AllocSize = 4,
FreeSize = 5,
}

/// <summary>
/// Each value is a single bit, so combinations stay distinct, e.g. AllocFill | BoundCheck = 2 | 16
/// = 18; the enum has no [Flags], so ToString prints such a combination as the number 18.
/// </summary>
[via.attribute.NativeType]
public enum DebugMode : int
{
AllocZeroClear = 1,
AllocFill = 2,
FreeZeroClear = 4,
FreeFill = 8,
BoundCheck = 16,
FreeCheck = 32,
VerifyPerFrame = 64,
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int64 counter(via.memory.AllocatorType allocType, via.memory.CounterType type, System.Int32 threadId);

/// <summary>
/// size is Int64 but overheadSize is Int32, so one call can report much less overhead than size.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void addCounter(via.memory.AllocatorType allocType, System.Int64 size, System.Int32 overheadSize);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void finalizeAllocators();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void beginSegment(via.memory.AllocatorType type);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void endSegment();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int64 getUsedSize(via.memory.AllocatorType type);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int64 getMaxUsedSize(via.memory.AllocatorType type);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int64 getMaxAvailSize(via.memory.AllocatorType type);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int64 getTotalSize(via.memory.AllocatorType type);

/// <summary>
/// Segment indexes are UInt32, matching the count returned here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.UInt32 getPlatformMemorySegmentCount();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.UInt64 getPlatformMemorySegmentSize(System.UInt32 segment);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.UInt64 getPlatformMemorySegmentAvailableSize(System.UInt32 segment);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getPlatformMemorySegmentName(System.UInt32 segment);
}

}
