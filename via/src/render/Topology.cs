/*
 * Primitive topologies are numbered from Undefined (0). The list, strip and adjacency forms take 1
 * to 9, and the patch lists follow them.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum Topology
{
    Undefined = 0,
    PointList,
    LineList,
    LineStrip,
    TriangleList,
    TriangleStrip,
    LineListAdj,
    LineStripAdj,
    TriangleListAdj,
    TriangleStripAdj,
    /// <summary>
    /// Each PatchList_ControlPointN equals N + 9, so ControlPoint1 is 10 and ControlPoint32 is 41.
    /// Adding any entry before them would shift all 32 of these values.
    /// </summary>
    PatchList_ControlPoint1,
    PatchList_ControlPoint2,
    PatchList_ControlPoint3,
    PatchList_ControlPoint4,
    PatchList_ControlPoint5,
    PatchList_ControlPoint6,
    PatchList_ControlPoint7,
    PatchList_ControlPoint8,
    PatchList_ControlPoint9,
    PatchList_ControlPoint10,
    PatchList_ControlPoint11,
    PatchList_ControlPoint12,
    PatchList_ControlPoint13,
    PatchList_ControlPoint14,
    PatchList_ControlPoint15,
    PatchList_ControlPoint16,
    PatchList_ControlPoint17,
    PatchList_ControlPoint18,
    PatchList_ControlPoint19,
    PatchList_ControlPoint20,
    PatchList_ControlPoint21,
    PatchList_ControlPoint22,
    PatchList_ControlPoint23,
    PatchList_ControlPoint24,
    PatchList_ControlPoint25,
    PatchList_ControlPoint26,
    PatchList_ControlPoint27,
    PatchList_ControlPoint28,
    PatchList_ControlPoint29,
    PatchList_ControlPoint30,
    PatchList_ControlPoint31,
    PatchList_ControlPoint32
}

}
