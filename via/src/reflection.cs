/*
 * Declares the runtime's type-kind enumeration and an extern query that returns a UInt64.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class reflection
    {
        /// <summary>
        /// ネイティブ型の種別
        /// </summary>
        [NativeType]
        public enum TypeKind
        {
            Unknown = 0,
            Enum = 1,
            Boolean = 2,
            Int8 = 3,
            Uint8 = 4,
            Int16 = 5,
            Uint16 = 6,
            Int32 = 7,
            Uint32 = 8,
            Int64 = 9,
            Uint64 = 10,
            Single = 11,
            Double = 12,
            C8 = 13,
            C16 = 14,
            /// <summary>
            /// Char shares the value 14 with C16, so the two are interchangeable, and converting 14
            /// back to a name may yield either one.
            /// </summary>
            Char = 14,
            String = 15,
            Struct = 16,
            Class = 17,
            /// <summary>
            /// Num is 18, which equals the number of distinct values, 0 through 17, listed above
            /// it.
            /// </summary>
            Num = 18
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt64 getEnumTypeCount();
    }
}
