/*
 * Static native facade for audio input. open takes a UserIndex and an AUDIO_IN_TYPE and returns a
 * uint port id, which close takes back; InvalidId is the sentinel value in that id range.
 * initialize, setup, update, terminate and finalize are separate entry points with no ordering
 * enforced in managed code.
 */
namespace via.hid;

using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

[NativeType]
public static class AudioInManager {
    /// <summary>
    /// 4294967295 is uint.MaxValue, 2^32 − 1, the all-ones uint.
    /// </summary>
    public const uint InvalidId = 4294967295;
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void close(uint port_id);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void finalize();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void initialize();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern uint open(UserIndex user_index, AudioInManager.AUDIO_IN_TYPE type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setup();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void terminate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void update();
    public static extern Type TypeInfo { get; }

    /// <summary>
    /// Kind of input requested from open: NORMAL, VOICE_CHAT or VOICE_RECOGNITION.
    /// </summary>
    [NativeType]
    public enum AUDIO_IN_TYPE : int {
        NORMAL = 0,
        VOICE_CHAT = 1,
        VOICE_RECOGNITION = 2,
    }
}
