/*
 * Read-only access to the state of a navigation. It gives movement and direction vectors, speed,
 * current and final destinations, and a special-move flag. It also has three queries that return
 * the current node, the next link and a path report. Every getter and query is implemented by the
 * runtime, and no member here can change the state.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class NavigationInfo
    {
        public extern vec3 NavigationVector
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 NavigationVectorPerFrame
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 DirectionVector
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 DirectionVectorXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern float Speed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 CurrentDestination
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 FinalDestination
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern bool OnSpecialMove
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern NodeInfo queryCurrentNode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern LinkInfo queryNextLink();

        /// <summary>
        /// The returned report brings together Exist, the FailReport and the PathInfo for the path,
        /// so one call gives both outcome and detail.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern PathQueryReport queryPath();
    }
}
