/*
 * Declares an enum of three bitset implementation kinds, marked NativeType, with implicit values
 * 0, 1 and 2.
 */
namespace via
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    public static class detail_bitset
    {
        #region Attribute
        [NativeType]
        public enum BIT_IMPL
        {
            BIT_IMPL_32,
            BIT_IMPL_64,
            BIT_IMPL_ARRAY,
        }
        #endregion
    }
}
