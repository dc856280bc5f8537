/*
 * Static native front end for movies. acquireInstanceId and releaseInstanceId both take a Movie,
 * and the id comes back as a uint. draw and update take no arguments. ComponentTbl returns a Movie
 * array, and DispatcherIdle is a read-only flag. No member has a C# body.
 */
namespace via.movie
{
    [via.attribute.NativeType]
    public static class MovieManager {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static uint acquireInstanceId(via.movie.Movie moviePtr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void draw();
        /// <summary>
        /// ensureDisposable takes a Movie even though the parameter is named componentPtr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void ensureDisposable(via.movie.Movie componentPtr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasInstance();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void releaseInstanceId(via.movie.Movie moviePtr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void update();
        extern public static System.Type TypeInfo { get; }

        extern public static via.movie.Movie[] ComponentTbl { get; }
        extern public static bool DispatcherIdle { get; }
    }
}
