/*
 * Enemy action categories. BaseMax equals 5, the count of base entries, and ValidRangeToInherit
 * shares that value.
 */
namespace app;

public enum EnemyActionCategory
{
    General,
    Move,
    Attack,
    Damage,
    Grapple,
    BaseMax,
    ValidRangeToInherit = BaseMax
}
