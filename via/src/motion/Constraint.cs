// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract component with an Enabled flag and a settable UpdateTiming of type
    /// ConstraintsUpdate.
    /// </summary>
    [NativeType]
    public abstract class Constraint: via.Component {
        public extern Boolean Enabled { get; set; }
        public extern via.motion.ConstraintsUpdate UpdateTiming { get; set; }
    }
}
