/*
 * A NodeInfoList for a path that adds distance calculations in Raw or Path mode, with squared
 * variants. It also gives portal positions by index and a path point count, and overrides clear
 * from the base list.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation.map
{
    [NativeType]
    public class PathInfo : NodeInfoList
    {
        /// <summary>
        /// Raw is 0 and Path is 1. Both calcDistance and calcDistanceSq accept either value.
        /// </summary>
        [NativeType]
        public enum DistanceType
        {
            Raw = 0,
            Path = 1,
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern float calcDistance(DistanceType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern float calcDistance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern float calcDistanceSq(DistanceType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern float calcDistanceSq();

        /// <summary>
        /// Declared as an override, so calling clear through a NodeInfoList reference still runs
        /// this native version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void clear();

        /// <summary>
        /// The index is passed to the runtime unchecked. Its valid range is not enforced on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern vec3 getPortalPos(uint index);

        public extern uint PathPointCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
