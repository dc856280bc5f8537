/*
 * Two unsigned collider request constants, 10 and 15, held in a nested static class.
 */
namespace app;

public static class Em8500Define
{
    public static class RequestSetColliders
    {
        public const uint PressAttack = 10u;
        public const uint BlowAttack = 15u;
    }
}
