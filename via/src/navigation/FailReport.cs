/*
 * Reports why a path query failed: the level that failed, a per-attribute failure test through
 * isFailed, and the start and destination positions and node IDs involved. All values are read
 * from the runtime.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.navigation
{
    [NativeType]
    public class FailReport
    {
        /// <summary>
        /// LowerLayer and UpperLayer are aliases with the same values as Lower and Upper, so they
        /// compare equal.
        /// </summary>
        [NativeType]
        public enum FailLevel
        {
            Upper,
            Lower,
            LowerLayer = Lower,
            UpperLayer = Upper,
        }

        [NativeType]
        public enum FailAttribute
        {
            DestPosNotSpecified = 0,
            StartNodeNotFound,
            DestNodeNotFound,
            PathNotFound,
            PathfindInterrupt,
            FailAttributeNum,
            DistanceLimit = 6,
            NoDestNode = DestNodeNotFound,
            NoDestination = DestPosNotSpecified,
            NoStartNode = StartNodeNotFound,
            NoWay = PathNotFound,
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern FailLevel getFailLevel();

        /// <summary>
        /// Takes one attribute at a time. To find every reason, test each attribute value
        /// separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool isFailed(FailAttribute attr);

        public extern vec3 StartPos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern vec3 DestPos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern uint StartNodeID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern uint DestNodeID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
