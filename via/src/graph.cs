/*
 * Declares two enums: vertex positions where an explicit Invalid of -1 leaves From at 0 and To at
 * 1, and a vertex removal option.
 */
namespace via
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    public static class graph
    {
        #region Attribute
        [NativeType]
        public enum VertexIndex
        {
            Invalid = -1,
            From,
            To,
        }

        [NativeType]
        public enum VertexRemoveOption
        {
            None,
            WithEdge,
        }
        #endregion
    }
}
