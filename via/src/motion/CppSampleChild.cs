// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Element type of CppSampleTracks' Param array.
    /// </summary>
    [NativeType]
    public class CppSampleChild{
        /// <summary>
        /// Values run from 0 to 2.
        /// </summary>
        [NativeType]
        public enum Test {
            A = 0,
            B = 1,
            C = 2,
        }
        /// <summary>
        /// The Test value is read and written through this get/set method pair instead of a
        /// property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.motion.CppSampleChild.Test getTest();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setTest(via.motion.CppSampleChild.Test v);
        public extern Single Float { get; set; }
    }
}
