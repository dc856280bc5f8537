/*
 * Serializable tuning data for one weak point. It holds its health, its damage rates for weak and
 * non-weak hits, a per-weapon override of the non-weak rate, part numbers to switch on or off when
 * the point is lost, and a lost flag. Each value sits in a private DataMember field behind a
 * lowercase property. Only the two health setters do more than store the value: they keep Health
 * from rising above MaxHealth, and the health setter also keeps it from falling below zero.
 */
using System;
using System.Collections.Generic;
using via.attribute;

namespace app.Em8100
{
    public class WeakInfo
    {
        [Description("部位の最大体力"),DataMember]
        float MaxHealth = 1000.0f;
        /// <summary>
        /// Lowering the maximum pulls health down with it, but raising it leaves health as it is.
        /// For example, with 1000/1000, setting 600 gives 600/600, and setting 1000 again gives
        /// 600/1000.
        /// </summary>
        public float maxHealth
        {
            get
            {
                return MaxHealth;
            }
            set
            {
                MaxHealth = value;
                if (Health > MaxHealth)
                {
                    Health = MaxHealth;
                }
            }
        }

        [Description("部位の現在体力"),DataMember]
        float Health = 1000.0f;
        /// <summary>
        /// Clamps to the range from 0 to MaxHealth. For example, with a maximum of 1000, setting
        /// 1200 stores 1000 and setting -50 stores 0.
        /// </summary>
        public float health
        {
            get
            {
                return Health;
            }
            set
            {
                Health = value;
                if (Health > MaxHealth)
                {
                    Health = MaxHealth;
                }
                else if (Health < 0.0f)
                {
                    Health = 0.0f;
                }
            }
        }

        [Description("弱点のダメージ率"), DataMember]
        [Slider(0.0f, 1.0f)]
        float WeakDamageRate = 1.0f;
        /// <summary>
        /// The slider limits the value to 0 to 1 only in the editor; this setter stores any value
        /// unchanged.
        /// </summary>
        public float weakDamageRate
        {
            get
            {
                return WeakDamageRate;
            }
            set
            {
                WeakDamageRate = value;
            }
        }

        [Description("弱点以外のダメージ率"), DataMember]
        [Slider(0.0f, 1.0f)]
        float NotWeakDamageRate = 0.05f;
        /// <summary>
        /// By default, hits outside the weak point carry 0.05 of the damage that a weak-point hit
        /// carries at rate 1.0. This setter does not clamp either.
        /// </summary>
        public float notWeakDamageRate
        {
            get
            {
                return NotWeakDamageRate;
            }
            set
            {
                NotWeakDamageRate = value;
            }
        }

        [Description("弱点以外のダメージ率（武器ごと）"), DataMember]
        WeaponRate NotWeakDamageRatePerWeapon = new WeaponRate();
        public WeaponRate notWeakDamageRatePerWeapon
        {
            get
            {
                return NotWeakDamageRatePerWeapon;
            }
            set
            {
                NotWeakDamageRatePerWeapon = value;
            }
        }

        [Serializable]
        public class WeaponRate
        {
            /// <summary>
            /// A bit mask edited through the listed names. Its default of 0 has no bit set.
            /// </summary>
            [Description("武器ID指定"), BitsValue(new string[] {
                "Hand",
                "HandAxe",
                "CircularSaw",
                "Knife",

                "Handgun",
                "Handgun_M19",
                "Handgun_G17",
                "Handgun_MPM",
                "Handgun_Albert",

                "ShotGun",
                "Shotgun_M37",
                "Shotgun_M37S",
                "Shotgun_DB",

                "MachineGun",
                "Magnum",
                "GrenadeLauncher",
                "Burner"
                })]
            public uint weaponIDs = 0;

            [Description("ダメージレート (1.0f=100%, 0.0f=0%)")]
            [Slider(0.0f, 1.0f)]
            public float rate = 1.0f;
        }

        [Description("弱点欠損時にONにするパーツ番号"), DataMember]
        List<int> PartsOnNo = new List<int>();
        /// <summary>
        /// The getter returns the live list, so callers can change it in place. The setter replaces
        /// the reference instead of copying it.
        /// </summary>
        public List<int> partsOnNo
        {
            get
            {
                return PartsOnNo;
            }
            set
            {
                PartsOnNo = value;
            }
        }

        [Description("弱点欠損時にOFFにするパーツ番号"), DataMember]
        List<int> PartsOffNo = new List<int>();
        /// <summary>
        /// Shares the list in the same way as partsOnNo.
        /// </summary>
        public List<int> partsOffNo
        {
            get
            {
                return PartsOffNo;
            }
            set
            {
                PartsOffNo = value;
            }
        }

        [Description("弱点欠損したか"), DataMember]
        bool IsWeakLostEnd = false;
        public bool isWeakLostEnd
        {
            get
            {
                return IsWeakLostEnd;
            }
            set
            {
                IsWeakLostEnd = value;
            }
        }
    }
}
