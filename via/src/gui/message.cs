/*
 * Static, natively implemented lookups for message entries keyed by Guid. get returns text,
 * optionally for a given Language, getMessageId yields another Guid from a Guid and an int offset,
 * and getName, getSoundID and getAssetPath read per-entry data. Typed parameters come as has/get
 * pairs for int, float and string, addressed by uint id or by name. Page count, per-page Range and
 * total time each accept a Guid, a Guid plus Language, or a message String.
 */
namespace via.gui;

using System;
using System.Runtime.CompilerServices;
using via;
using Range = via.Range;

public static class message {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String get(Guid guid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String get(Guid guid, Language language);
    /// <summary>
    /// offset is a signed int, so negative values are expressible.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Guid getMessageId(Guid guid, int offset);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String getName(Guid guid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint getSoundID(Guid guid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String getAssetPath(Guid guid);
    /// <summary>
    /// Each hasParam* shares its id or name and value type with a getParam* below, letting a caller
    /// test before reading.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamInt(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamFloat(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamString(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamInt(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamFloat(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasParamString(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int getParamInt(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float getParamFloat(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String getParamString(Guid guid, uint paramId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern int getParamInt(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float getParamFloat(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern String getParamString(Guid guid, String paramName);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint getPageCount(Guid guid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint getPageCount(Guid guid, Language language);
    /// <summary>
    /// This overload takes a message String instead of a Guid and Language.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint getPageCount(String message);
    /// <summary>
    /// Returns a Range for one page chosen by a uint page number; getPageCount gives the page count
    /// for the same inputs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Range getPageTime(Guid guid, uint page);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Range getPageTime(Guid guid, Language language, uint page);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Range getPageTime(String message, uint page);
    /// <summary>
    /// Total time as a float, in the same three input forms as the page calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float getTotalTime(Guid guid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float getTotalTime(Guid guid, Language language);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern float getTotalTime(String message);
}
