/*
 * The first five base types are each followed by an Instancing variant, so those bases sit at the
 * even values 0 through 8. Water, WaterZ and PreTransform follow at 10 to 12.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShaderType
{
    GBuffer = 0,
    GBufferInstancing,
    Shadow,
    ShadowInstancing,
    Pick,
    PickInstancing,
    Forward,
    ForwardInstancing,
    DepthWrite,
    DepthWriteInstancing,
    Water,
    WaterZ,
    PreTransform
}

}
