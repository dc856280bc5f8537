/*
 * Holds the width and truncated generator polynomial of three 32-bit CRC variants as constants.
 * Each polynomial is in normal form with the implicit top bit left out, and every width is 32.
 */
#pragma warning disable 0109 
using System; 

namespace via
{
        public static class crc
        {
            public const UInt64 BitNumIEEE32 = 32UL;
            public const UInt32 TruncPolyIEEE32 = 0x04C11DB7u;
            public const UInt64 BitNumCastagnoli32 = 32UL;
            public const UInt32 TruncPolyCastagnoli32 = 0x1EDC6F41u;
            public const UInt64 BitNumKoopman32 = 32UL;
            public const UInt32 TruncPolyKoopman32 = 0x741B8CD7u;
        }
} // namespace via
