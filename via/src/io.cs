/*
 * Exposes file-system operations as InternalCall externs whose bodies live in the runtime host:
 * top-level setup, teardown and error-code lookup, plus nested directory and file classes that
 * take path strings. Most calls return bool, while findFile returns a string array and size
 * returns a ulong.
 */
namespace via
{
    using System.Runtime.CompilerServices;

    public static class io
    {
        #region InternalMethod
        /// <summary>
        /// Takes an int error code and returns the string produced for it on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static string getErrorCode2String(int ErrorCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void initialize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void finalize();
        #endregion
        #region NativeMethod

        /// <summary>
        /// Each method passes one path string straight to the host and returns its bool answer.
        /// </summary>
        public static class directory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool remove(string src_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool create(string src_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool exist(string src_name);
        }
        public static class file
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static string[] findFile(string path);
            /// <summary>
            /// copy, move and append all take the source name first and the destination name
            /// second.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool copy(string src_name, string dest_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool remove(string src_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool move(string src_name, string dest_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool append(string src_name, string dest_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool exists(string src_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool exist(string src_name);
            /// <summary>
            /// The current name comes first and the new name second.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool rename(string old_name, string new_name);
            /// <summary>
            /// The size comes back as an unsigned 64-bit value, so it is never negative.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static ulong size(string src_name);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool existPath(string path);
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern static bool addExistPathDrive(string path);
        }
        #endregion
    }
}
