/*
 * The result of a path query: whether a path exists, the FailReport describing a failure, and the
 * PathInfo for the path. All three are read-only runtime getters.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class PathQueryReport
    {
        public extern bool Exist
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern FailReport FailReport
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern PathInfo PathInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
