/*
 * Exposes path parsing, drive mapping and directory queries as InternalCall methods alongside two
 * enums and one length constant. String paths go in and come back as strings, a string array,
 * Booleans or enum values. DriveType names a slot that setDrivePath, getDrivePathStr and
 * getDriveType take or return next to a path string. initialize has the same count-and-string
 * signature as via.os.initialize, with isInitialize and finalize declared beside it.
 */
namespace via
{

public static class path
{
/// <summary>
/// Typed UInt64, so comparing it with an Int32 length such as a string's Length needs an explicit
/// cast, since C# has no implicit conversion from int to ulong.
/// </summary>
public const System.UInt64 segment_max_length = 64U;

/// <summary>
/// MaxType 6 equals the count of drive slots before it, App 0 through Home 5.
/// </summary>
[via.attribute.NativeType]
public enum DriveType : int
{
App = 0,
SaveData = 1,
AddContent = 2,
Download = 3,
Temp = 4,
Home = 5,
MaxType = 6,
}

/// <summary>
/// RelativeOrAbsolute is 0, so it is also the value of default(PathKind).
/// </summary>
[via.attribute.NativeType]
public enum PathKind : int
{
RelativeOrAbsolute = 0,
Absolute = 1,
Relative = 2,
}

/// <summary>
/// hasExtension returns a Boolean, segments returns the pieces as a String array, and checkKind
/// returns a PathKind.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean hasExtension(System.String path_);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String[] segments(System.String path_);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.path.PathKind checkKind(System.String path_);

/// <summary>
/// The three directory getters take no arguments and return strings.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getWorkingDir();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getApplicationDir();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getBootDir();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isBootDirOverlaid();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void initialize(System.Int32 argCount, System.String argStrTbl);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void finalize();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isInitialize();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isDevKitDirectory();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isDownloadDirectory();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isTempDirectory();

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean formatMountPoint(System.String path);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.Boolean isTrialApplication();

/// <summary>
/// setDrivePath takes a slot, a path and a Boolean named no_enable.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static void setDrivePath(via.path.DriveType type, System.String path, System.Boolean no_enable);

/// <summary>
/// A drive is picked by both its DriveType and a UInt32 driveNo, so one type may have several
/// numbered drives.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getDrivePathStr(via.path.DriveType type, System.UInt32 driveNo);

/// <summary>
/// getDriveType and getDriveRelativePath both take a full path string as their only argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static via.path.DriveType getDriveType(System.String path);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.String getDriveRelativePath(System.String path);
}

}
