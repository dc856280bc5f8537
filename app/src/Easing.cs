namespace app;

/// <summary>
/// Members take implicit values 0 to 6 in declaration order. Reordering them changes any stored or
/// serialised value.
/// </summary>
public enum Easing
{
    /** 等速 */
    Linear,
    /** 二次（変化小→大） */
    InQuad,
    /** 二次（変化大→小）*/
    OutQuad,
    /** 二次（変化小→大→小）*/
    InOutQuad,
    /** 三次（変化小→大）*/
    InCubic,
    /** 三次（変化大→小）*/
    OutCubic,
    /** 三次（変化小→大→小）*/
    InOutCubic,
}
