/*
 * System-value semantics are numbered from Undefined (0) in declaration order, so Is_Front_Face is
 * 9 and Depth_Less_Equal is 21.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum SysValSemantic
{
    Undefined = 0,
    Position,
    Clip_Distance,
    Cull_Distance,
    Render_Target_Array_Index,
    Viewport_Array_Index,
    Vertex_Id,
    Primitive_Id,
    Instance_Id,
    Is_Front_Face,
    Sample_Index,
    /// <summary>
    /// The six tessellation factor entries take the values 11 through 16.
    /// </summary>
    Final_Quad_Edge_Tessfactor,
    Final_Quad_Inside_Tessfactor,
    Final_Tri_Edge_Tessfactor,
    Final_Tri_Inside_Tessfactor,
    Final_Line_Detail_Tessfactor,
    Final_Line_Density_Tessfactor,
    Target,
    Depth,
    Coverage,
    Depth_Greater_Equal,
    Depth_Less_Equal
}

}
