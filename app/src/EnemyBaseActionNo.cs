/*
 * Base enemy action numbers run from 0 to 3. BaseMax is 4, and ValidRangeToInherit equals it.
 */
namespace app;

public enum EnemyBaseActionNo
{
    Idle,
    Damage,
    Dead,
    Move,
    BaseMax,
    ValidRangeToInherit = BaseMax
}
