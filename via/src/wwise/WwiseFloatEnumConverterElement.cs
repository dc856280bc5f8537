/*
 * Pairs a FloatEnum value with a float maximum, both read and written through runtime internal
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwiseFloatEnumConverterElement {
        [NativeType]
        public enum FloatEnum {
            FloatEnum_0,
            FloatEnum_1,
            FloatEnum_2,
            FloatEnum_3,
            FloatEnum_4,
            FloatEnum_5,
            FloatEnum_6,
            FloatEnum_7,
            FloatEnum_8,
            FloatEnum_9,
            /// <summary>
            /// FloatEnum_Max comes after the ten numbered values, so as an int it equals 10, the
            /// count of those values.
            /// </summary>
            FloatEnum_Max
        }

        public extern FloatEnum Enum { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float MaxValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
