/*
 * Gathers platform bindings under via.os: enums for files, sockets, threads, clipboard, locks and
 * memory settings, nested static classes for a message dialog, HTTP client options and memory
 * barriers, and InternalCall methods for arguments, process lifetime and platform info. No managed
 * state is kept, and every method body lives in the host runtime. The dialog's open overloads
 * return only an Error, while the button outcome travels in the Result that update returns, which
 * includes its own Busy value. Every memory_barrier method, including those in its nested compiler
 * and processor classes, takes one via.memory_order.
 */
namespace via
{

public static class os
{
/// <summary>
/// Typed UInt32, so comparing it with an Int32 thread id widens both to long.
/// </summary>
public const System.UInt32 MaxThreadId = 64U;

[via.attribute.NativeType]
public enum ClipboardFormat : int
{
TEXT_ANSI = 0,
TEXT_UNICODE = 1,
BINARY = 2,
}

/// <summary>
/// TimedOut is separate from Failed, so a wait that expires can be told apart from one that errors.
/// </summary>
[via.attribute.NativeType]
public enum ConditionVariableError : int
{
None = 0,
Failed = 1,
TimedOut = 2,
}

/// <summary>
/// Values are sequential, not bits: ReadWrite is 2, not Read | Write, which would be 0 | 1 = 1, the
/// value of Write.
/// </summary>
[via.attribute.NativeType]
public enum FileAttr : int
{
Read = 0,
Write = 1,
ReadWrite = 2,
}

[via.attribute.NativeType]
public enum FileError : int
{
None = 0,
NotFound = 1,
AccessDenied = 2,
TooManyOpenFiles = 3,
InvalidOperation = 4,
Critical = 5,
}

/// <summary>
/// Unlike FileAttr these are bits, so Create | Trunc = 1 | 4 = 5 carries both.
/// </summary>
[via.attribute.NativeType]
public enum FileOptionalAttr : int
{
Create = 1,
Append = 2,
Trunc = 4,
Sync = 8,
}

[via.attribute.NativeType]
public enum FileSeek : int
{
Begin = 0,
Current = 1,
End = 2,
}

[via.attribute.NativeType]
public enum IpAddressType : int
{
Default = 0,
V4 = 1,
V6 = 2,
}

/// <summary>
/// Default and WB share 256, so x == Default and x == WB are the same test, and ToString on 256 may
/// print either name.
/// </summary>
[via.attribute.NativeType]
public enum MemoryBus : int
{
WB = 256,
WC = 512,
Default = 256,
}

/// <summary>
/// GPU_RW 48 is GPU_RO 16 | GPU_WO 32, and Default 56 is CPU_RW 8 | GPU_RW 48; CPU_RO 4 is not part
/// of Default.
/// </summary>
[via.attribute.NativeType]
public enum MemoryProtection : int
{
CPU_RO = 4,
CPU_RW = 8,
GPU_RO = 16,
GPU_WO = 32,
GPU_RW = 48,
Default = 56,
}

/// <summary>
/// Default and UserLand are both 0, which is also what default(MemorySource) yields.
/// </summary>
[via.attribute.NativeType]
public enum MemorySource : int
{
UserLand = 0,
Develop = 1,
KernelLand = 2,
Default = 0,
}

/// <summary>
/// In these error enums None is 0, so a zero-initialized field reads as None.
/// </summary>
[via.attribute.NativeType]
public enum MutexError : int
{
None = 0,
Failed = 1,
}

[via.attribute.NativeType]
public enum ReadWriteLockError : int
{
None = 0,
Failed = 1,
}

[via.attribute.NativeType]
public enum SemaphoreError : int
{
None = 0,
Failed = 1,
}

/// <summary>
/// Pending is the only negative value, so err != None counts it with the failures while err &gt;
/// None leaves it out.
/// </summary>
[via.attribute.NativeType]
public enum SocketError : int
{
Pending = -1,
None = 0,
General = 1,
NoEnoughMemory = 2,
InvalidArgument = 3,
NotProvided = 4,
AlreadyInitialized = 5,
NotInitialized = 6,
CreateDescriptor = 7,
SetOption = 8,
GetOption = 9,
Connect = 10,
Bind = 11,
Listen = 12,
Accept = 13,
SendSelf = 14,
SendPeer = 15,
RecvSelf = 16,
RecvPeer = 17,
DisconnectByPeer = 18,
CloseByPeer = 19,
DnsGeneral = 20,
DnsNotFound = 21,
DnsNoResult = 22,
}

[via.attribute.NativeType]
public enum SocketOption : int
{
None = 0,
TcpNoDelay = 1,
}

[via.attribute.NativeType]
public enum SocketType : int
{
None = 0,
Tcp = 1,
Udp = 2,
Ssl = 3,
}

/// <summary>
/// Values run from TimeCritical 0 to Idle 6, and NumOfPriority 7 equals that count, so it can size
/// a per-priority table.
/// </summary>
[via.attribute.NativeType]
public enum ThreadPriority : int
{
TimeCritical = 0,
Highest = 1,
AboveNormal = 2,
Normal = 3,
BelowNormal = 4,
Lowest = 5,
Idle = 6,
NumOfPriority = 7,
}

[via.attribute.NativeType]
public enum ThreadState : int
{
Ready = 0,
Executing = 1,
Running = 2,
Suspended = 3,
}

public static class dialog
{

[via.attribute.NativeType]
public enum Error : int
{
None = 0,
InvalidArgument = 1,
Busy = 2,
}

[via.attribute.NativeType]
public enum Result : int
{
None = 0,
Busy = 1,
Ok = 2,
RightButton = 3,
LeftButton = 4,
Cancel = 5,
Abort = 6,
Error = 7,
}

[via.attribute.NativeType]
public enum State : int
{
None = 0,
Busy = 1,
}

/// <summary>
/// Four open overloads: message only, message plus one button label, message plus right and left
/// labels in that order, or a numeric error code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.Error open(System.String msg_str);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.Error open(System.String msg_str, System.String ok_button_str);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.Error open(System.String msg_str, System.String right_button_str, System.String left_button_str);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.Error open(System.UInt32 error_no);

/// <summary>
/// update returns a Result, and getState below returns only None or Busy.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.Result update();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void abort();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.os.dialog.State getState();
}

/// <summary>
/// Holds only enums; no http_client methods are declared here.
/// </summary>
public static class http_client
{

[via.attribute.NativeType]
public enum Error : int
{
Unavailable = -2,
Pending = -1,
None = 0,
}

/// <summary>
/// POST is an alias of Post, so both names are the value 1.
/// </summary>
[via.attribute.NativeType]
public enum Method : int
{
Get = 0,
Post = 1,
Put = 2,
Delete = 3,
POST = Post,
}

/// <summary>
/// MAX 4 equals the count of the policies before it.
/// </summary>
[via.attribute.NativeType]
public enum RedirectPolicy : int
{
Never = 0,
Always = 1,
DisallowHttpsToHttp = 2,
NoSchemeChanges = 3,
MAX = 4,
}

/// <summary>
/// Each value is one bit from 1 to 32, so IgnoreUnknownCA | IgnoreCertDateInvalid = 1 | 4 = 5 holds
/// both.
/// </summary>
[via.attribute.NativeType]
public enum Security : int
{
IgnoreUnknownCA = 1,
IgnoreCertCnInvalid = 2,
IgnoreCertDateInvalid = 4,
IgnoreCertWrongUsage = 8,
AllowRejectedCert = 16,
IgnoreValidationCache = 32,
}
}

/// <summary>
/// Six barrier variants sit directly in this class, with three more in compiler and one in
/// processor, all taking the order as v0.
/// </summary>
public static class memory_barrier
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierBefore(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierAfter(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierBeforeStore(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierAfterStore(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierBeforeLoad(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrierAfterLoad(via.memory_order v0);

public static class compiler
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrier(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void readBarrier(via.memory_order v0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void writeBarrier(via.memory_order v0);
}

public static class processor
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void barrier(via.memory_order v0);
}
}

/// <summary>
/// Takes a source and a destination string and returns a string.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String nullPathResolver(System.String sourceStr, System.String destStr);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void setOutputDebugStringEnabled(System.Boolean value);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getPlatform();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getTitle();

/// <summary>
/// The argument count comes back as Int32, and getArgument takes an Int32 index.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int32 getArgumentCount();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getArgument(System.Int32 v);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Int32 getExitCode();

/// <summary>
/// The count and the argument table are passed as an Int32 and one String, the same signature as
/// via.path.initialize.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void initialize(System.Int32 argCount, System.String argStrTbl);

/// <summary>
/// update and restart return Boolean, while finalize and postQuit return nothing; postQuit and
/// restart both take an exit code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean update();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void finalize();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void postQuit(System.Int32 exit_code);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean restart(System.Int32 exit_code);

/// <summary>
/// The second loadExec overload adds a Char separator for argv; the first takes none.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void loadExec(System.String path, System.String argv);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void loadExec(System.String path, System.String argv, System.Char separator);

/// <summary>
/// Obsolete without the error flag, so calls still compile but raise a warning carrying this
/// message.
/// </summary>
[System.Obsolete("This function is no longer supported.  Use via.Application.FrameTimeMillisecond instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Single getDeltaTimeMillisecond();
}

}
