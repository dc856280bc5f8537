/*
 * Declares the Common render layer with no members beyond those of RenderLayer.
 */
using System.Runtime.CompilerServices;

namespace via.render.layer {
[via.attribute.NativeType]
public class Common : RenderLayer
{
};

}
