/*
 * Declares native setup and teardown entry points next to a set of uint bit constants for
 * declaration kinds.
 */
namespace via
{
    using System.Runtime.CompilerServices;

    public static class dti
    {
        #region InternalMethod
        /// <summary>
        /// InternalCall means the body is supplied by the hosting runtime rather than by managed
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void initialize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void finalize();
        #endregion

        #region Constant

        public static class decl
        {
            /// <summary>
            /// Each constant is one distinct bit, so values can be OR-ed together; None sits at bit
            /// 28 and Root at bit 16, well above the kind bits 0 through 8.
            /// </summary>
            public const uint None = 1 << 28;
            public const uint Root = 1 << 16;
            public const uint Abstract = 1 << 0;
            public const uint Concrete = 1 << 1;
            public const uint Platform = 1 << 4;
            public const uint Script = 1 << 5;
            public const uint Function = 1 << 6;
            public const uint Singleton = 1 << 7;
            public const uint Interface = 1 << 8;
        }

        #endregion
    }
}
