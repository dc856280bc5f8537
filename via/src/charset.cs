/*
 * Groups text-encoding helpers in a static class: two encoding enums, an extern UTF16 helper class
 * whose methods take a managed string, and a constant that marks a failed conversion.
 */
#pragma warning disable 0109 
using System; 
using System.Text; 

namespace via
{
        public static class charset
        {
            [via.attribute.NativeType]
            public enum EncodingType
            {
                Unknown, Ascii, ShiftJIS, UTF8_BOM, UTF8
            }
            [via.attribute.NativeType]
            public enum UTF16Type
            {
                /// <summary>
                /// Members take implicit values LE 0, BE 1, LE_BOM 2 and BE_BOM 3, and Native is an
                /// alias of LE, so Native == UTF16Type.LE.
                /// </summary>
                LE, BE, LE_BOM, BE_BOM, Native = LE,
            }
            public static class UTF16
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                public static extern bool hasSurrogatePairs(System.String utf16Ptr, bool beIfNoBom);
                /// <summary>
                /// Returns UInt64 rather than the int that String.Length gives.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                public static extern UInt64 length(System.String utf16Ptr);
            }
            /// <summary>
            /// UInt32.MaxValue (4294967295) marks a failed conversion, so check results against
            /// this constant rather than against zero.
            /// </summary>
            public const UInt32 CONVERSION_ERROR = UInt32.MaxValue;
        }
} // namespace via
