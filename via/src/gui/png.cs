/*
 * Natively builds a PngTexture from a byte array.
 */
namespace via.gui;

using System.Runtime.CompilerServices;

public static class png {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern PngTexture createPngTexture(byte[] data);
}
