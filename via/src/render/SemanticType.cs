/*
 * Vertex semantic kinds are numbered 0 to 13 in declaration order, with Position first and GroupID
 * last.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{

[NativeType]
public enum SemanticType
{
    Position = 0,
    Normal,
    Binormal,
    Tangent,
    Texcoord,
    Index,
    Weight,
    Color,
    VertexID,
    Generic,
    InstanceID,
    UniqueUV,
    TessParam,
    GroupID
}

}
