using System.Runtime.CompilerServices;

namespace via.navigation;

/// <summary>
/// Called when a path query ends, with its report.
/// </summary>
public delegate void QueryFinished(PathQueryReport report);

/// <summary>
/// Called when a path runs around a vertical edge, with the nodes before and after it.
/// </summary>
public delegate bool AroundVerticalEdgeNotifyDelegate(via.navigation.map.NodeInfo prevNode, via.navigation.map.NodeInfo nextNode);

/// <summary>
/// Native navigation on the map's surfaces: moves its GameObject towards TargetGameObject or
/// TargetPos between start and stop, and answers path queries.
/// </summary>
[via.attribute.NativeType]
public class NavigationSurface : Navigation
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void start();

    /// <summary>
    /// The higher the rank, the more the path is preferred.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void start(int pathRank);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void stop();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void queryPath(vec3 startPos, vec3 endPos, QueryFinished queryReport, PathQueryInfo pathQueryInfo, bool async);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void queryPath(vec3 startPos, vec3 endPos, QueryFinished queryReport, float interruptDist, bool async);

    /// <summary>
    /// Fills report at once; false when the query could not run.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern bool queryPathSync(vec3 startPos, vec3 endPos, PathQueryReport report, float interruptDist);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern FilterSet getFilterGroups(uint index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern uint getFilterGroupsCount();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void setFilterGroups(uint index, FilterSet value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern void setFilterGroupsCount(uint count);

    public extern NavigationDelegateHandle DelegateHandle { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public extern AroundVerticalEdgeNotifyDelegate AroundVerticalEdgeNotifyDelegate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern via.GameObject TargetGameObject { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern string MapName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern float CornerCloseRad { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern bool GroundBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern vec3 TargetPos { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern float AgentDetectRad { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern float AgentHeight { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public extern bool ApplySmoothing { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public extern uint NavigationFilterGroup { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public extern FilterTarget NavigationFilterTarget { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// List view over the native filter groups; keeps no copy.
    /// </summary>
    public WrappedArrayContainer_FilterGroups FilterGroups
    {
        get { return new WrappedArrayContainer_FilterGroups(this); }
    }

    public class WrappedArrayContainer_FilterGroups
    {
        private NavigationSurface _object;

        public WrappedArrayContainer_FilterGroups(NavigationSurface v) { _object = v; }

        public void Add(FilterSet item)
        {
            var oldSize = _object.getFilterGroupsCount();
            _object.setFilterGroupsCount(oldSize + 1);
            if (_object.getFilterGroupsCount() == oldSize)
            {
                throw new System.OutOfMemoryException();
            }
            _object.setFilterGroups(oldSize, item);
        }

        /// <summary>
        /// Position of item, matched by reference; -1 when absent.
        /// </summary>
        public int IndexOf(FilterSet item)
        {
            int size = (int)_object.getFilterGroupsCount();
            for (int i = 0; i < size; i++)
            {
                if ((object)item == (object)_object.getFilterGroups((uint)i))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
