/*
 * Native network error front end. regist takes an int user id and an Error. get and
 * getWithNativeUserId each take an error object as their only argument and return nothing. clear
 * takes nothing. Exist is a read-only flag, and the DbgForceFail properties are ints.
 */
namespace via.network
{
    [via.attribute.NativeType]
    public static class ErrorManager {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void clear();
        /// <summary>
        /// Both getters return void, so any result has to come back through the error object passed
        /// in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void get(via.network.Error err);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void getWithNativeUserId(ErrorWithNativeUserId err);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasInstance();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void regist(int user_id, via.network.Error err);
        extern public static System.Type TypeInfo { get; }

        extern public static bool Exist { get; }
        /// <summary>
        /// Each DbgForceFail property can be set, except DbgForceFailRequestId, which has only a
        /// getter.
        /// </summary>
        extern public static int DbgForceFailLevel { get; set; }
        extern public static int DbgForceFailService { get; set; }
        extern public static int DbgForceFailMethod { get; set; }
        extern public static int DbgForceFailCause { get; set; }
        extern public static int DbgForceFailNative { get; set; }
        extern public static int DbgForceFailRequestId { get; }
    }
}
