/*
 * Wraps a runtime Blowfish implementation in four extern calls. bfGenerateContext turns a key into
 * a UInt32[] context that the caller keeps and passes to bfEncrypt and bfDecrypt, together with a
 * buffer, a start offset and a byte count. Both calls return their output as a Byte[]. The class
 * holds no state, so the context array is the only link between calls, and bfAvailable reports
 * whether Blowfish has been set up.
 */
#pragma warning disable 0109 
using System; 

namespace via
{
        public static class crypto
        {
            /// <summary>
            ///     Blowfishの暗号化コンテキストを作成して返す
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public static extern UInt32[] bfGenerateContext(Byte[] key);
            /// <summary>
            ///     Blowfish暗号化を行う。
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public static extern Byte[] bfEncrypt(UInt32[] ctx, Byte[] inputBuffer, Int32 inputOffset, Int32 inputCount);
            /// <summary>
            ///     Blowfish復号化を行う。
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public static extern Byte[] bfDecrypt(UInt32[] ctx, Byte[] inputBuffer, Int32 inputOffset, Int32 inputCount);
            /// <summary>
            ///     Blowfish暗号が設定されたか
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public static extern bool bfAvailable();
        }
} // namespace via
