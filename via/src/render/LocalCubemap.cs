/*
 * Native-backed component for a cubemap volume with bake, bakePolling and update entry points.
 * Hash, Update, OutputPath, FirstTime, BindIndex and AABB have only getters, so script code cannot
 * change them, while OBB is settable even though AABB beside it is not.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class LocalCubemap : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void bake();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void bakePolling();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern bool Enabled { get; set; }

        public extern uint Hash { get; }

        public extern bool Update { get; }

        public extern float BlendWeight { get; set; }

        public extern string OutputPath { get; }

        public extern bool Distant { get; set; }

        public extern bool DebugDraw { get; set; }

        public extern bool DebugVolume { get; set; }

        public extern bool FirstTime { get; }

        public extern int BindIndex { get; }

        public extern AABB AABB { get; }

        public extern OBB OBB { get; set; }

        #endregion
    }
}
