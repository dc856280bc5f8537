/*
 * Bit flags built by shifting 1 by each Group value, so Enemy is 2 and Souko is 1024. Changing a
 * Group value renumbers the matching bit.
 */
using System;

namespace app;

[Flags]
public enum GroupFlag
{
    Player = 1 << Group.Player,
    Enemy = 1 << Group.Enemy,
    Item = 1 << Group.Item,
    Weapon = 1 << Group.Weapon,
    Prop = 1 << Group.Prop,
    Etc = 1 << Group.Etc,
    Vfx = 1 << Group.Vfx,
    Camera = 1 << Group.Camera,
    ActionPoint = 1 << Group.ActionPoint,
    EventChara = 1 << Group.EventChara,
    Souko = 1 << Group.Souko
}
