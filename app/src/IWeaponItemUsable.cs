/*
 * Checks and performs item use for a given user GameObject; use also returns a Boolean.
 */
using System;

namespace app;

public interface IWeaponItemUsable
{
    Boolean isUsable(via.GameObject user);
    Boolean use(via.GameObject user);
}
