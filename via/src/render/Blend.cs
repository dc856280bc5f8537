/*
 * Blend factors numbered 1 to 17, with no member at 0, so default(Blend) matches no named value.
 * Num is 18, one past the last factor, and counts one more than the factors themselves.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum Blend : int
    {
        Zero = 1,
        One = 2,
        SrcColor = 3,
        InvSrcColor = 4,
        SrcAlpha = 5,
        InvSrcAlpha = 6,
        DestAlpha = 7,
        InvDestAlpha = 8,
        DestColor = 9,
        InvDestColor = 10,
        SrcAlphaSat = 11,
        BlendFactor = 12,
        InvBlendFactor = 13,
        Src1Color = 14,
        InvSrc1Color = 15,
        Src1Alpha = 16,
        InvSrc1Alpha = 17,
        Num = 18,
    }
}
