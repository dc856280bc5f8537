/*
 * Reads per-SKU settings from the runtime through static extern members. Values are looked up by a
 * uint hash key, and the caller picks the getter whose return type it expects: bool, float, int or
 * string. No managed code checks that the key exists or that the stored type matches, so those
 * cases rest on the runtime. Call hasInstance before any lookup.
 */
#pragma warning disable 0109 
using System; 
using System.Reflection; 

namespace via
{
    /// <summary>
    ///     販売情報（SKU）を管理するサービス。
    /// </summary>
    [via.attribute.NativeType]
    public static class SkuService
    {
        /// <summary>
        /// Extern getter-only property, so each read is a runtime call and the value cannot be
        /// assigned from script.
        /// </summary>
        public extern static System.Type TypeInfo
        {
            get;   
        }

        /// <summary>
        /// SKUパラメータを取得するサービスが有効かを調べます。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();

        /// <summary>
        ///     SKUパラメータをハッシュ値から真偽値(bool)で取得する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool getVariableByBool( uint hash);

        /// <summary>
        ///     SKUパラメータをハッシュ値から浮動小数点数(float)で取得する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern float getVariableByFloat( uint hash);

        /// <summary>
        ///     SKUパラメータをハッシュ値から整数(int)で取得する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int getVariableByInt( uint hash);

        /// <summary>
        ///     SKUパラメータをハッシュ値から文字列(string)で取得する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.String getVariableByString( uint hash);


        /// <summary>
        /// Getter-only, so the via.userdata.UserVariables object comes from the runtime and cannot
        /// be replaced from script.
        /// </summary>
        public extern static via.userdata.UserVariables UserVariables 
        { 
            get; 
            
        }
        /// <summary>
        ///     SKU名を取得する
        /// </summary>
        public extern static System.String SKUName 
        { 
            get; 
            
        }
        
 
    } // class SkuService
} // namespace via
