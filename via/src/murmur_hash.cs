/*
 * Returns a 32-bit unsigned hash of a string via one native call.
 */
namespace via
{

public static class murmur_hash
{
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern static System.UInt32 calc32(System.String str);
}

}
