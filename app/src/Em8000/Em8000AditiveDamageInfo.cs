/*
 * Carries the data for one additive damage event: the damaged and attacking objects, references to
 * the enemy's status, think and action controller, hit directions, body part, weapon and damage
 * mode and tag. The constructor calls init, so a new instance and one reset through init start
 * from the same defaults.
 */
using System;
using System.Collections.Generic;
using app;
using app.Command;
using static app.Weapon;
using via;
using via.attribute;
using via.behaviortree;
using via.timeline;

using app.Em8000.Action;

namespace app.Em8000
{
    internal class Em8000AditiveDamageInfo
    {
        /// <summary>
        /// Bit flags, so directions can be combined; SUM is 1+2+4+8 = 15, all four at once, and
        /// None is 0.
        /// </summary>
        public enum DamageDirection
        {
            INVALID = -1,
            None = 0,
            Front = (1 << 0),
            Back = (1 << 1),
            Left = (1 << 2),
            Right = (1 << 3),
            SUM = (1 << 0) + (1 << 1) + (1 << 2) + (1 << 3),
        }

        /// <summary>
        /// Each instance builds its own lists in the constructor; a weapon ID is in a group only if
        /// it is added there.
        /// </summary>
        public class WeaponGroupClass
        {
            public List<WeaponID> Handgun = new List<WeaponID>();
            public List<WeaponID> Shotgun = new List<WeaponID>();
            public List<WeaponID> Melee = new List<WeaponID>();
            public List<WeaponID> Saw = new List<WeaponID>();
            public WeaponGroupClass()
            {
                Handgun.Add(WeaponID.Handgun);
                Handgun.Add(WeaponID.Handgun_Albert);
                Handgun.Add(WeaponID.Handgun_G17);
                Handgun.Add(WeaponID.Handgun_M19);
                Handgun.Add(WeaponID.Handgun_MPM);

                Shotgun.Add(WeaponID.ShotGun);
                Shotgun.Add(WeaponID.Shotgun_DB);
                Shotgun.Add(WeaponID.Shotgun_M37);
                Shotgun.Add(WeaponID.Shotgun_M37S);

                Melee.Add(WeaponID.Knife);
                Melee.Add(WeaponID.KitchenKnife);
                Melee.Add(WeaponID.MiaKnife);

                Saw.Add(WeaponID.CircularSaw);
                Saw.Add(WeaponID.ChainSaw);
            }
        }

        public GameObject DamageOwner { get; set; }
        public GameObject AttackOwner { get; set; }

        public IEm3000Status Status { get; set; }
        public Em3000Think Think { get; set; }
        public app.Em3000.Em3000ActionController Action { get; set; }

        public DamageDirection Direction { get; set; }
        /// <summary>
        /// Three separate direction slots, all reset to None by init.
        /// </summary>
        public DamageDirection DirectionFrontBack { get; set; }
        public DamageDirection DirectionLeftRight { get; set; }

        public EnemyResistParameter.EnemyResistParts DamageParts { get; set; }
        public WeaponID AttackWeaponID { get; set; }
        public Em8000DamageDecider.WeaponGroup AttackWeaponGroup { get; set; }
        public Damage.Mode Mode { get; set; }
        public Damage.Tag Tag { get; set; }

        public Em8000AditiveDamageInfo()
        {
            init();
        }

        public void init()
        {
            DamageOwner = null;
            AttackOwner = null;
            Status = null;
            Think = null;
            Action = null;
            Direction = DamageDirection.None;
            DirectionFrontBack = DamageDirection.None;
            DirectionLeftRight = DamageDirection.None;
            DamageParts = EnemyResistParameter.EnemyResistParts.Head;
            // The defaults are Head for the part and WeaponID.Num for the weapon, not a none
            // value, so these two fields alone cannot show whether a hit was recorded.
            AttackWeaponID = WeaponID.Num;
            AttackWeaponGroup = Em8000DamageDecider.WeaponGroup.None;
            Mode = Damage.Mode.Common;
            Tag  = Damage.Tag.NoDamage;
        }
    }
}
