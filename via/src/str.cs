/*
 * Declares extern string helpers implemented inside the runtime, plus three enums whose members
 * carry explicit values.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class str
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt32 makeHash(string sourceStr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt64 length(string pstr);

        /// <summary>
        /// Adds a UInt64 numberOfElements argument to the single-argument overload; both overloads
        /// return UInt64.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt64 length(string pstr, System.UInt64 numberOfElements);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern string fromBool(System.Boolean v);

        /// <summary>
        /// Explicit values keep each member's number fixed even if members are reordered or new
        /// ones are inserted.
        /// </summary>
        [NativeType]
        public enum ComparisonType
        {
            Ordinal = 0,
            OrdinalIgnoreCase = 1
        }

        [NativeType]
        public enum SplitOptionType
        {
            None = 0,
            RemoveEmptyEntries = 1
        }

        [NativeType]
        public enum SplitSeparatorType
        {
            String = 0,
            CharArray = 1,
        }
    }
}
