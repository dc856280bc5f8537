using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// One key of an AnimationCurve: the value at time, with the in and out tangents that the
    /// curve's hermite evaluation reads.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct KeyFrame {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
    }
}
