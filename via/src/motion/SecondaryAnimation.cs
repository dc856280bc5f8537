// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract component whose update can be called with no arguments or with an ExpressionUpdate.
    /// reset and the ExpressionUpdate overload of update are virtual. Priority is read-only, so
    /// priority is changed through setExpressionPriority.
    /// </summary>
    [NativeType]
    public abstract class SecondaryAnimation: via.Component {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void reset();
        /// <summary>
        /// Takes an Int32 priority, while the Priority property has only a getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setExpressionPriority(Int32 pri);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void update();
        /// <summary>
        /// Virtual overload that takes an ExpressionUpdate, unlike the parameterless update above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void update(via.motion.ExpressionUpdate update);
        public extern Boolean Enabled { get; set; }
        public extern via.motion.ExpressionUpdate UpdateTiming { get; set; }
        public extern Int32 Priority { get; }
    }
}
