/*
 * Exposes a cloth wind setup whose state is held by the native runtime: every property and method
 * is an InternalCall, so nothing is kept on the managed side. It holds an indexed list of Wave
 * entries, sized through setWaveCount and reached per index through getWave and setWave, plus one
 * drag value for the whole modifier. Each Wave has its own switch, blend weight, waveform,
 * direction with range, offset, pulse width, frequency and speed bounds. Being a
 * ClothInstanceModifier, it also carries the inherited instance-name and target-id lists.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class ClothComplexWind : ClothInstanceModifier
    {
        [NativeType]
        public class Wave
        {
            public extern bool Enable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float Blend { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern Wave.WaveForm Form { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern vec3 Dir { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern vec3 DirRange { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float Ofs { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float PulseWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float Frequency { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float SpeedMax { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
            public extern float SpeedMin { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

            [NativeType]
            public enum WaveForm
            {
                WaveType_Sin,
                WaveType_Saw,
                WaveType_RevSaw,
                WaveType_Square,
                WaveType_Tri,
                WaveType_Noise,
            }
        }

        /// <summary>
        /// The wave list has no IList wrapper, so callers must call setWaveCount before using an
        /// index beyond the current count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern Wave getWave(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern uint getWaveCount();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setWave(uint idx, Wave w);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setWaveCount(uint size);

        public extern float WindMaximumDrag { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
