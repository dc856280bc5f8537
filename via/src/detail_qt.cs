/*
 * Defines an enum whose four link flags each occupy their own bit, so they can be combined with
 * OR.
 */
namespace via
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    public static class detail_qt
    {
        #region Attribute
        [NativeType]
        public enum qt_cell_link_bit
        {
            /// <summary>
            /// Zero stands for no flag; combining 00 and 11, for example, gives 1 | 8 = 9.
            /// </summary>
            qt_cell_link_bit_none = 0,
            qt_cell_link_bit_00 = 1 << 0,
            qt_cell_link_bit_01 = 1 << 1,
            qt_cell_link_bit_10 = 1 << 2,
            qt_cell_link_bit_11 = 1 << 3,
        }
        #endregion
    }
}
