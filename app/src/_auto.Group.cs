/*
 * Object groups numbered explicitly from 0 to 10; GroupFlag shifts 1 by these values.
 */
namespace app;

public enum Group
{
    Player = 0,
    Enemy = 1,
    Weapon = 2,
    Item = 3,
    Prop = 4,
    Etc = 5,
    Vfx = 6,
    Camera = 7,
    ActionPoint = 8,
    EventChara = 9,
    Souko = 10
}
