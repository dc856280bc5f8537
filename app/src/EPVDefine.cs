/*
 * Attack type codes nested in a static class, with explicit non-contiguous values from 96 to 111.
 */
namespace app;

public static class EPVDefine
{
    public enum AttackTypeEnum
    {
        Slash = 96,
        Stab = 97,
        Shoot = 98,
        Strike = 99,
        Bite = 100,
        Explosion = 102,
        Special = 111
    }
}
