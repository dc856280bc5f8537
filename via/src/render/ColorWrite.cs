/*
 * Channel bits are 1, 2, 4 and 8. EnableRGB 7 is red | green | blue, and EnableAll 15 adds alpha.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum ColorWrite : int
    {
        EnableRed = 1,
        EnableGreen = 2,
        EnableBlue = 4,
        EnableAlpha = 8,
        EnableRGB = 7,
        EnableAll = 15,
    }
}
