/*
 * Pipeline variants Static, Skinning and SkinningTex2, numbered 0 to 2.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DummyPipelineType
{
    Static = 0,
    Skinning,
    SkinningTex2
}

}
