/*
 * Error codes with NoError at 0, so a zero-initialized value reads as NoError.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum PrimitiveError
{
    NoError = 0,
    InsufficientMemory,
    InvalidState,
    InsufficientTexture,
    InvalidOperation
}

}
