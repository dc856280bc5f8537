/*
 * Native-backed noise component whose four parameters (Persistence, Octaves, Scale, RandomSeed)
 * are plain extern properties, with generate and update as separate native calls. Octaves is
 * unsigned and cannot hold a negative count; RandomSeed is a signed int.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class PerlinNoise2D : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void generate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern float Persistence { get; set; }

        public extern uint Octaves { get; set; }

        public extern float Scale { get; set; }

        public extern int RandomSeed { get; set; }

        #endregion
    }
}
