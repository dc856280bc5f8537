/*
 * Minimal binding to the runtime timer service. Only TypeInfo and hasInstance are declared, both
 * extern, so script can check that the service exists but gets no timer operations through this
 * class.
 */
#pragma warning disable 0109 
using System; 
using System.Reflection; 

namespace via
{
    /// <summary>
    ///     タイマーサービス。
    /// </summary>
    [via.attribute.NativeType]
    public static class TimerService
    {
        public extern static System.Type TypeInfo
        {
            get;   
        }

        /// <summary>
        ///     インスタンスが存在するかどうかを調べる。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();
 
    } // class TimerService
} // namespace via
