using System;

namespace app;

/// <summary>
/// Each flag is 1 shifted by the matching Group value, so Souko = 1 &lt;&lt; 10 = 1024. Declaration
/// order does not matter, since Item is listed before Weapon yet stays 8. A new Group member needs
/// a flag here too.
/// </summary>
[Flags]
public enum GroupFlag
{
    Player = 1 << (int)Group.Player,
    Enemy = 1 << (int)Group.Enemy,
    Item = 1 << (int)Group.Item,
    Weapon = 1 << (int)Group.Weapon,
    Prop = 1 << (int)Group.Prop,
    Etc = 1 << (int)Group.Etc,
    Vfx = 1 << (int)Group.Vfx,
    Camera = 1 << (int)Group.Camera,
    ActionPoint = 1 << (int)Group.ActionPoint,
    EventChara = 1 << (int)Group.EventChara,
    Souko = 1 << (int)Group.Souko
}
