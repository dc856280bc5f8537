/*
 * An abstract component base for timelines. Its update is a virtual native call that subclasses
 * may override, and ExecuteGroup and PauseGroup are stored natively as its execution and pause
 * targets.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.timeline
{
    [NativeType]
    public abstract class TimelineBase : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void update();

        /// <summary>実行対象</summary>
        public extern ExecuteGroup ExecuteGroup { get; set; }

        /// <summary>ポーズ操作対象</summary>
        public extern PauseGroup PauseGroup { get; set; }
    }
}
