/*
 * Holds an enemy's resistance settings and the per-part health pools that decide when a hit breaks
 * through a part's resistance. Units group PartsUnits under one EnemyResistType, and each
 * PartsUnit covers body parts through a uint mask whose bit i is EnemyResistParts value i.
 * findResistParts turns a hit's PartsType and SideType into that index. clone deep copies a
 * PartsUnit's lists and resets its runtime health, timer and stage index. applyDamage and
 * applyInfluence then lower that health by amounts scaled in evaluate, and the outer methods read
 * the same masks to answer weak point, lost part and loss influence queries.
 */
using app;
using app.Collision;
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [Serializable]
    public class EnemyResistParameter : UserData
    {
        [DataMember]
        public List<string> meshNames = new List<string>();

        /// <summary>
        /// Per-weapon, per-part damage rates; each entry uses the same weapon mask layout as
        /// WeaponRate and the same part mask layout as PartsUnit.
        /// </summary>
        [DataMember]
        public List<DamageRateUnit> damageRateUnits = new List<DamageRateUnit>();

        /// <summary>
        /// Read by isWeakPoint to decide which parts are weak and which attack attributes cancel
        /// that weakness.
        /// </summary>
        [DataMember]
        public Weakpoints weakpoints = new Weakpoints();

        /// <summary>
        /// Searched in list order by findLostPartsInfluence; the first entry whose attacked-part
        /// mask matches wins, so reordering entries can change the result.
        /// </summary>
        [DataMember]
        public List<LostPartsInfluenceUnit> lostPartsInfluenceUnits = new List<LostPartsInfluenceUnit>();

        [DataMember]
        public float defaultResistRate;

        /// <summary>
        /// Scanned by hasPartsUnits; several units may share one EnemyResistType, and every unit of
        /// the requested type is searched.
        /// </summary>
        [DataMember]
        public List<Unit> units = new List<Unit>();

        /// <summary>
        /// One resistance slot: configured health stages, weapon rates and loss settings, plus
        /// hidden runtime fields (health, timer, stage index, isThisMoment) that clone resets and
        /// applyDamage updates.
        /// </summary>
        [Serializable]
        [DynamicDisplayName("alias")]
        public class PartsUnit
        {
            /// <summary>
            /// Copies the configuration into dest and rebuilds dest's runtime state; healthUnits,
            /// lostParam and weaponRate entries are recreated as new objects, so dest never shares
            /// those entries with this instance.
            /// </summary>
            public void clone(PartsUnit dest)
            {
                dest.healthMax = healthMax;
                dest.curePerSecond = curePerSecond;
                dest.autoRecoveryTime = autoRecoveryTime;
                // The fallback unit takes this instance's single-value settings before the stage
                // list below can override dest's own copies, so currentHealthUnit can still return
                // them when stages run out.
                dest.healthUnitObsolete.healthMax = healthMax;
                dest.healthUnitObsolete.curePerSecond = curePerSecond;
                dest.healthUnitObsolete.autoRecoveryTime = autoRecoveryTime;
                dest.isUse = isUse;
                dest.alias = alias;
                dest.isUseAutoRecovery = isUseAutoRecovery;
                dest.isLoopUnit = isLoopUnit;
                dest.partsTypes = partsTypes;

                // Clearing first lets clone be repeated onto the same dest without stacking stages
                // from earlier calls.
                dest.healthUnits.Clear();
                healthUnits.ForEach(param => {
                    var newParam = new HealthUnit();
                    newParam.healthMax = param.healthMax;
                    newParam.curePerSecond = param.curePerSecond;
                    newParam.autoRecoveryTime = param.autoRecoveryTime;
                    dest.healthUnits.Add(newParam);
                });

                // When stages exist, stage 0 overrides the single-value settings; for example,
                // stages with healthMax 30 then 50 give dest a starting health of 30 whatever the
                // legacy healthMax says.
                if (dest.healthUnits.Count > 0)
                {
                    dest.healthMax = dest.healthUnits[0].healthMax;
                    dest.curePerSecond = dest.healthUnits[0].curePerSecond;
                    dest.autoRecoveryTime = dest.healthUnits[0].autoRecoveryTime;
                }

                // Runs after the override above so starting health matches stage 0 when one
                // exists; runtime state starts fresh at stage index 0 with no pending break.
                dest.health = dest.healthMax;
                dest.autoRecoveryTimer = 0.0f;
                dest.healthUnitCurrentIndex = 0;
                dest.isThisMoment = false;

                dest.lostParam.Clear();
                lostParam.ForEach(param => {
                    var newParam = new LostParam();
                    newParam.meshIndex = param.meshIndex;
                    newParam.isCompleted = param.isCompleted;
                    // The part numbers are copied item by item into the new entry's own lists, so
                    // editing dest's lists leaves the source untouched.
                    param.partsOnNo.ForEach(no => { newParam.partsOnNo.Add(no); });
                    param.partsOffNo.ForEach(no => { newParam.partsOffNo.Add(no); });

                    dest.lostParam.Add(newParam);
                });

                dest.weaponRate.Clear();
                weaponRate.ForEach(param => {
                    var newParam = new WeaponRate();
                    // The weapon masks are uint values, so assignment copies them.
                    newParam.weaponIDs = param.weaponIDs;
                    newParam.weaponIDs2 = param.weaponIDs2;
                    newParam.damageAttribute = param.damageAttribute;
                    newParam.rate = param.rate;

                    dest.weaponRate.Add(newParam);
                });
            }

            public void reset()
            {
            }

            /// <summary>
            /// Returns the stage at healthUnitCurrentIndex, or the fallback unit filled by clone
            /// when there are no stages or the index has run past the end of the list.
            /// </summary>
            public HealthUnit currentHealthUnit()
            {
                if (healthUnits.Count == 0)
                {
                    return healthUnitObsolete;
                }
                else if (healthUnits.Count <= healthUnitCurrentIndex)
                {
                    return healthUnitObsolete;
                }
                return healthUnits[healthUnitCurrentIndex];
            }

            /// <summary>
            /// Lowers health by evaluate's result and reports the remaining fraction of the current
            /// stage's healthMax. Example: health 12, stage healthMax 20 and an evaluated 7 leave
            /// health 5 and a rate of 0.25; a further 9 clamps health to 0, sets isThisMoment and
            /// starts autoRecoveryTimer from the stage's autoRecoveryTime.
            /// </summary>
            public DamageResult applyDamage(HitController.DamageInfo damageInfo, float stun, float rate = 1.0f)
            {
                // Taken before the damage is applied so the ratio and recovery time come from the
                // stage in force when the hit lands.
                var healthUnit = currentHealthUnit();

                // タイマー時間が、残っている上に耐久値が０になっているのは自動復活時の一回だけ
                // ２回目以後は他の方法で回復が行われない限りこのブロックには入らない
                var isRecovering = false;
                // Without auto recovery this flag stays false, so every hit at zero health sets
                // isThisMoment again and restarts the timer.
                if (isUseAutoRecovery && health <= 0.0f)
                {
                    isRecovering = true;
                }

                // ダメージ計算をする
                health -= evaluate(damageInfo, stun, rate);

                if (health <= 0.0f)
                {
                    // Clamping keeps the returned rate from going negative.
                    health = 0.0f;

                    if (!isRecovering)
                    {
                        isThisMoment = true;
                        autoRecoveryTimer = healthUnit.autoRecoveryTime;
                    }
                }

                // A non-positive healthMax yields 0 rather than dividing by zero; isAlready
                // carries whether the part was already at zero under auto recovery.
                return new DamageResult(healthUnit.healthMax <= 0.0f ? 0.0f : health / healthUnit.healthMax, isRecovering);
            }

            /// <summary>
            /// Damage carried over from another part's loss. It lowers health but never takes it
            /// to zero and never raises it, so it cannot trigger recovery or the isThisMoment
            /// moment, nor mend a part that is already broken.
            /// </summary>
            public void applyInfluence(HitController.DamageInfo damageInfo, float stun, float influenceRate)
            {
                var lastHealth = health;

                // ダメージ計算をする
                health -= evaluate(damageInfo, stun, influenceRate);

                // Example: health 5 and an influence of 8 leaves health at 1; health below 1 is kept
                // as it was, so a part at zero stays at zero.
                if (health <= 0.0f)
                {
                    health = Math.Min(1.0f, lastHealth); // 影響で耐久値０にならないように１で固定する
                }
            }

            /// <summary>
            /// Returns stun scaled by the first weaponRate entry that both matches an attack object
            /// and passes its attribute check, and in every case by rate, the rank's StunRate and
            /// passiveStunRate. Example: stun 10, a matching entry rate 0.5, rate 1, StunRate 1.2
            /// and passiveStunRate 1 give 6; with no applicable entry the same hit gives 12.
            /// </summary>
            public float evaluate(HitController.DamageInfo damageInfo, float stun, float rate)
            {
                var characterStatus = Util.getCharacterStatus<IPlayerStatus>(damageInfo.attackOwner);
                // When no player status is found for the attacker, the factor is 1 and leaves the
                // result unchanged.
                var passiveStunRate = (characterStatus != null) ? characterStatus.passiveStunRate : 1.0f; // パッシブ及びアイテム効果によるスタンレート増加

                // Entries are tried in list order, so an earlier entry takes priority when several
                // would apply.
                foreach (var weaponRate in weaponRate)
                {
                    var isMatchWeapon = false;
                    // Attack objects are checked in turn until one matches the current entry.
                    foreach (var attackObject in damageInfo.AttackGameObjectList)
                    {
                        {
                            var bulletBase = attackObject.getComponent<BulletBase>();
                            var bomb = attackObject.getComponent<Bomb>();

                            // A bullet matches through its owner weapon's ID: IDs 0 to 31 test
                            // that bit of weaponIDs, and higher IDs test bit ID minus 32 of
                            // weaponIDs2; for example ID 5 needs weaponIDs bit 5 (value 32) and ID
                            // 41 needs weaponIDs2 bit 9.
                            if (bulletBase != null)
                            {
                                // パターン0 バレットからの攻撃
                                if ((int)bulletBase.ownerWeapon.weaponID < 32 && (weaponRate.weaponIDs & (1 << (int)bulletBase.ownerWeapon.weaponID)) > 0)
                                {
                                    isMatchWeapon = true;
                                    break; // Rateだけ見て処理を終了する
                                }
                                else
                                {
                                    if ((int)bulletBase.ownerWeapon.weaponID >= 32)
                                    {
                                        if ((weaponRate.weaponIDs2 & (1 << (int)bulletBase.ownerWeapon.weaponID - 32)) > 0)
                                        {
                                            isMatchWeapon = true;
                                            break; // Rateだけ見て処理を終了する
                                        }
                                    }

                                    // A bullet that does not match moves straight on to the next
                                    // attack object, skipping the Weapon component check below.
                                    continue;
                                }
                            }
                            else if (bomb != null)
                            {
                                // パターン1 火炎瓶からの攻撃
                                isMatchWeapon = true;
                                // A Bomb component matches every entry regardless of its weapon
                                // masks.
                                break; // Rateだけ見て処理を終了する
                            }
                        }

                        // パターン2 武器オブジェクトからの攻撃
                        var weapon = attackObject.getComponent<Weapon>();
                        // An object with no bullet, bomb or Weapon ends the scan of the remaining
                        // attack objects, leaving this entry unmatched.
                        if (weapon == null)
                        {
                            break; // 打ってきてない（はず）
                        }
                        else
                        {
                            // The same two-mask test as for bullets, applied to the object's own
                            // weapon ID.
                            if ((int)weapon.weaponID < 32 && (weaponRate.weaponIDs & (1 << (int)weapon.weaponID)) > 0)
                            {
                                isMatchWeapon = true;
                                break; // Rateだけ見て処理を終了する
                            }
                            else if ((int)weapon.weaponID >= 32)
                            {
                                if ((weaponRate.weaponIDs2 & (1 << ((int)weapon.weaponID - 32))) > 0)
                                {
                                    isMatchWeapon = true;
                                    break; // Rateだけ見て処理を終了する
                                }
                            }
                        }
                    }

                    // An unmatched entry passes control to the next entry.
                    if (!isMatchWeapon)
                    {
                        continue;
                    }

                    // A matched entry applies only if its damageAttribute is None or the attack
                    // carries the matching attribute (fire, acid or explosion); otherwise the
                    // search continues with later entries.
                    if (weaponRate.damageAttribute == EnemyActionController.DamageAttribute.Fire && damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrFire))
                    {
                        return (stun * weaponRate.rate) * rate * SingletonBehavior<BattleRankManager>.Instance.rankParameter.StunRate * passiveStunRate;
                    }
                    else if (weaponRate.damageAttribute == EnemyActionController.DamageAttribute.Acid && damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrAcid))
                    {
                        return (stun * weaponRate.rate) * rate * SingletonBehavior<BattleRankManager>.Instance.rankParameter.StunRate * passiveStunRate;
                    }
                    else if (weaponRate.damageAttribute == EnemyActionController.DamageAttribute.Explode && damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.FxExplosion))
                    {
                        return (stun * weaponRate.rate) * rate * SingletonBehavior<BattleRankManager>.Instance.rankParameter.StunRate * passiveStunRate;
                    }
                    else if (weaponRate.damageAttribute == EnemyActionController.DamageAttribute.None)
                    {
                        return (stun * weaponRate.rate) * rate * SingletonBehavior<BattleRankManager>.Instance.rankParameter.StunRate * passiveStunRate;
                    }
                }

                // Reached when no entry applies, so the per-entry rate is effectively 1.
                return (stun * rate) * SingletonBehavior<BattleRankManager>.Instance.rankParameter.StunRate * passiveStunRate;
            }

            /// <summary>
            /// Parts with this off are skipped by hasPartsUnits.
            /// </summary>
            [Description("有効かどうかのチェック")]
            public bool isUse = true;

            [Description("別名指定、指定した文字列でアクセスすることができる")]
            public string alias;

            /// <summary>
            /// Durability stages; clone reads only stage 0, while currentHealthUnit reads whichever
            /// stage healthUnitCurrentIndex points at.
            /// </summary>
            [DataMember]
            [Description("耐久値の段階別リスト")]
            public List<HealthUnit> healthUnits = new List<HealthUnit>();

            [Description("耐久値の段階ループ指定 (TRUE:終端の次は始端へ戻る, FALSE:終端止まり")]
            public bool isLoopUnit;

            /// <summary>
            /// When on, applyDamage treats a hit that arrives at zero health as part of the
            /// recovery rather than as a new break.
            /// </summary>
            [Description("オートリカバリ機能の有効化状態")]
            public bool isUseAutoRecovery = true;

            /// <summary>
            /// Index into healthUnits; values past the end fall back to the legacy unit in
            /// currentHealthUnit.
            /// </summary>
            [Hide]
            public int healthUnitCurrentIndex;

            /// <summary>
            /// Current durability, set to healthMax by clone and lowered by applyDamage and
            /// applyInfluence.
            /// </summary>
            [Hide]
            public float health;

            /// <summary>
            /// Set by applyDamage to the stage's autoRecoveryTime when the part breaks, and reset
            /// to 0 by clone.
            /// </summary>
            [Hide]
            public float autoRecoveryTimer;

            /// <summary>
            /// Set true by applyDamage on the hit that takes health to zero outside recovery; clone
            /// resets it to false.
            /// </summary>
            [Hide]
            public bool isThisMoment;

            /// <summary>
            /// One durability stage; clone copies stage 0's values into the part's own healthMax,
            /// curePerSecond and autoRecoveryTime.
            /// </summary>
            [Serializable]
            public class HealthUnit
            {
                [DataMember]
                [Description("この部位枠の最大耐久値")]
                public float healthMax = 0.0f;

                [DataMember]
                [Description("この部位枠の耐性失敗時のリカバリまでの時間(sec)")]
                public float autoRecoveryTime = 0.048f;

                [DataMember]
                [Description("この部位枠の１秒あたりの回復量")]
                public float curePerSecond = 0.0f;
            };

            /// <summary>
            /// Fallback stage for parts without usable stages; clone fills it from the source's
            /// single-value settings.
            /// </summary>
            HealthUnit healthUnitObsolete = new HealthUnit();

            /// <summary>
            /// Single-value settings used when no stages exist; clone overwrites dest's copies with
            /// stage 0's values when stages are present.
            /// </summary>
            [DataMember]
            [Description("この部位枠の耐性失敗時のリカバリまでの時間(sec)")]
            float autoRecoveryTime = 0.048f;

            [DataMember]
            [Description("この部位枠の最大耐久値")]
            float healthMax = 0.0f;

            [DataMember]
            [Description("この部位枠の１秒あたりの回復量")]
            float curePerSecond = 0.0f;

            /// <summary>
            /// Bit i marks EnemyResistParts value i, so the label order here must match that enum;
            /// for example 4 (bit 2) covers Head alone, and 0x18 covers both left arm segments.
            /// </summary>
            [BitsValue(new string[] {
                "Chest", "Stomach", "Head",
                "LeftUpperArm", "LeftLowerArm",
                "RightUpperArm", "RightLowerArm",
                "LeftUpperLeg", "LeftLowerLeg",
                "RightUpperLeg", "RightLowerLeg",
                // カスタム指定
                "User00","User01","User02","User03","User04","User05","User06","User07","User08","User09","User10",
                "User11","User12","User13","User14","User15","User16","User17","User18","User19",
            })]
            [Description("この部位枠に関連する部位の指定")]
            public uint partsTypes = 0u;

            /// <summary>
            /// Mesh and part switches for a lost part; clone copies each entry with fresh number
            /// lists.
            /// </summary>
            [Serializable]
            public class LostParam
            {
                [Hide]
                public bool isCompleted = false;

                [Description("欠損時にONにするパーツ番号")]
                public List<int> partsOnNo = new List<int>();

                [Description("欠損時にOFFにするパーツ番号")]
                public List<int> partsOffNo = new List<int>();

                [Description("欠損時に使用するメッシュ番号, 0番はBody固定")]
                public int meshIndex;
            };

            public List<LostParam> lostParam = new List<LostParam>();

            /// <summary>
            /// One per-weapon stun multiplier read by evaluate; weaponIDs covers weapon IDs 0 to 31
            /// by bit, and in weaponIDs2 bit n stands for ID 32 + n.
            /// </summary>
            [Serializable]
            public class WeaponRate
            {
                [DataMember]
                [BitsValue(new string[] {
                "Hand", "HandAxe", "CircularSaw", "Knife", "Bar", "Handgun", "Handgun_M19", "Handgun_G17" ,"Handgun_MPM", "Handgun_Albert", "ShotGun",
                "Shotgun_M37", "Shotgun_M37S", "Shotgun_DB", "MachineGun", "Magnum", "GrenadeLauncher", "Burner", "Skip", "Skip", "Skip", "LiquidBomb", "Skip", "Skip",
                "Skip", "Skip", "Skip", "Skip", "Skip", "ChainSaw", "Skip", "Skip",
                })]
                [Description("武器ID指定")]
                public uint weaponIDs = 0u;

                [DataMember]
                [Description("武器ID指定2")]
                [BitsValue(new string[] {
                "Skip", "Skip", "Skip", "Skip", "Skip", "Scissors", "Skip", "Skip", "Skip", "FireAxe", "Skip", "GoldenBar", "HyperBlaster",
                "Skip", "Handgun_Albert_Reward"
                })]
                public uint weaponIDs2 = 0u;

                /// <summary>
                /// None applies the rate to any attack by a matching weapon, while Fire, Acid and
                /// Explode also require the attack to carry that attribute.
                /// </summary>
                [Description("ダメージ属性指定")]
                public EnemyActionController.DamageAttribute damageAttribute = EnemyActionController.DamageAttribute.None;

                [Description("ダメージレート (1.0f=100%, 0.0f=0%)")]
                public float rate = 1.0f;
            };

            public List<WeaponRate> weaponRate = new List<WeaponRate>();

            /// <summary>
            /// Result of applyDamage: rate is remaining health over the current stage's healthMax,
            /// and isAlready tells whether the part was already recovering at zero when hit.
            /// </summary>
            public class DamageResult
            {
                public DamageResult(float r, bool i)
                {
                    rate = r;
                    isAlready = i;
                }

                public float rate { get; private set; }
                public bool isAlready { get; private set; }
            };
        };

        /// <summary>
        /// Selects which units hasPartsUnits searches; isCutoffPoint asks for Lost.
        /// </summary>
        public enum EnemyResistType
        {
            Small,
            Middle,
            Large,
            Lost,
            BlownAway,
            Grapple,
            ChanceCounter,
            None,
            // The results of a chance counter: the enemy took the hit, or resisted it.
            ChanceCounterDamaged,
            ChanceCounterResisted,
        };

        /// <summary>
        /// A set of parts that share one resistance type.
        /// </summary>
        [Serializable]
        public class Unit
        {
            [DataMember]
            public List<PartsUnit> parts = new List<PartsUnit>();

            public EnemyResistType resistType;

            /// <summary>
            /// Deep copies each part through PartsUnit.clone, so every copy starts with fresh
            /// runtime health and stage state; dest's old parts are dropped first.
            /// </summary>
            public void clone(Unit dest)
            {
                dest.parts.Clear();
                dest.resistType = resistType;
                parts.ForEach(param => {
                    var newParam = new PartsUnit();
                    param.clone(newParam);
                    dest.parts.Add(newParam);
                });
            }

            public void reset()
            {
                parts.ForEach(param => {
                    param.reset();
                });
            }
        };

        [Serializable]
        public class DamageRateUnit
        {
            [DataMember]
            [BitsValue(new string[] {
                "Hand", "HandAxe", "CircularSaw", "Knife", "Bar", "Handgun", "Handgun_M19", "Handgun_G17","Handgun_MPM", "Handgun_Albert", "ShotGun",
                "Shotgun_M37", "Shotgun_M37S", "Shotgun_DB", "MachineGun", "Magnum", "GrenadeLauncher", "Burner", "Skip", "Skip", "Skip", "LiquidBomb", "Skip", "Skip",
                "Skip", "Skip", "Skip", "Skip", "Skip", "ChainSaw", "Skip", "Skip",
            })]
            [Description("武器ID指定")]
            public uint weaponIDs = 0u;

            [DataMember]
            [BitsValue(new string[] {
                "Skip", "Skip", "Skip", "Skip", "Skip", "Scissors", "Skip", "Skip", "Skip", "FireAxe", "Skip", "GoldenBar", "HyperBlaster", "Skip", "Handgun_Albert_Reward",
            })]
            [Description("武器ID指定2")]
            public uint weaponIDs2 = 0u;

            [BitsValue(new string[] {
                // 検索の優先順位が付けられる組み合わせのもの
                "Chest", "Stomach", "Head",
                "LeftUpperArm", "LeftLowerArm",
                "RightUpperArm", "RightLowerArm",
                "LeftUpperLeg", "LeftLowerLeg",
                "RightUpperLeg", "RightLowerLeg",
                // カスタム指定
                "User00","User01","User02","User03","User04","User05","User06","User07","User08","User09","User10",
                "User11","User12","User13","User14","User15","User16","User17","User18","User19",
            })]
            [Description("この部位枠に関連する部位の指定")]
            public uint partsTypes = 0u;

            public float rate = 0.0f;
        };

        /// <summary>
        /// partsTypes marks weak parts by EnemyResistParts bit, and bits 0, 1 and 2 of
        /// ignoreAttributeTypes stand for fire, acid and explosion attacks that cancel the
        /// weakness, as paired in isWeakPoint.
        /// </summary>
        [Serializable]
        public class Weakpoints
        {
            [Description("弱点とする部位リスト")]
            [BitsValue(new string[] {
                // 検索の優先順位が付けられる組み合わせのもの
                "Chest", "Stomach", "Head",
                "LeftUpperArm", "LeftLowerArm",
                "RightUpperArm", "RightLowerArm",
                "LeftUpperLeg", "LeftLowerLeg",
                "RightUpperLeg", "RightLowerLeg",
                // カスタム指定
                "User00","User01","User02","User03","User04","User05","User06","User07","User08","User09","User10",
                "User11","User12","User13","User14","User15","User16","User17","User18","User19",
            })]
            public uint partsTypes = 0u;

            [Description("弱点としては無効な属性")]
            [BitsValue(new string[] {
                "Fire", "Acid", "Explode"
            })]
            public uint ignoreAttributeTypes = 0u;
        };

        // 座標指定ではなく、部位指定する
        public enum EnemyResistParts
        {
            /// <summary>
            /// Each value is used as a bit index into the uint part masks, so the order must stay
            /// aligned with the BitsValue label lists; the 31 values fit in bits 0 to 30.
            /// </summary>
            Chest,
            Stomach,
            Head,
            LeftUpperArm,
            LeftLowerArm,
            RightUpperArm,
            RightLowerArm,
            LeftUpperLeg,
            LeftLowerLeg,
            RightUpperLeg,
            RightLowerLeg,
            User00,
            User01,
            User02,
            User03,
            User04,
            User05,
            User06,
            User07,
            User08,
            User09,
            User10,
            User11,
            User12,
            User13,
            User14,
            User15,
            User16,
            User17,
            User18,
            User19,
        };

        /// <summary>
        /// Maps attacked parts in partsTypes to the parts in influencePartsTypes, with rate passed
        /// through unchanged by findLostPartsInfluence.
        /// </summary>
        public class LostPartsInfluenceUnit
        {
            [Description("攻撃をうけた部位")]
            [BitsValue(new string[] {
                // 検索の優先順位が付けられる組み合わせのもの
                "Chest", "Stomach", "Head",
                "LeftUpperArm", "LeftLowerArm",
                "RightUpperArm", "RightLowerArm",
                "LeftUpperLeg", "LeftLowerLeg",
                "RightUpperLeg", "RightLowerLeg",
                // カスタム指定
                "User00","User01","User02","User03","User04","User05","User06","User07","User08","User09","User10",
                "User11","User12","User13","User14","User15","User16","User17","User18","User19",
            })]
            public uint partsTypes = 0u;

            [Description("影響を与える部位")]
            [BitsValue(new string[] {
                // 検索の優先順位が付けられる組み合わせのもの
                "Chest", "Stomach", "Head",
                "LeftUpperArm", "LeftLowerArm",
                "RightUpperArm", "RightLowerArm",
                "LeftUpperLeg", "LeftLowerLeg",
                "RightUpperLeg", "RightLowerLeg",
                // カスタム指定
                "User00","User01","User02","User03","User04","User05","User06","User07","User08","User09","User10",
                "User11","User12","User13","User14","User15","User16","User17","User18","User19",
            })]
            public uint influencePartsTypes = 0u;

            [Description("影響を与えるレート")]
            public float rate = 0.0f;
        };

        public class LostPartsInfluenceResult
        {
            // 影響を与えるレート
            public float rate = 0.0f;
            /// <summary>
            /// Filled in ascending enum order from influencePartsTypes.
            /// </summary>
            public List<EnemyResistParts> partsTypes = new List<EnemyResistParts>();
        };

        /// <summary>
        /// Ignored attributes are checked before the part, so a fire hit on a weak head still
        /// returns false when bit 0 of ignoreAttributeTypes is set; the part loop amounts to
        /// testing the single bit for the hit part, so with partsTypes 4 only Head hits are weak.
        /// </summary>
        public bool isWeakPoint(HitController.DamageInfo damageInfo)
        {
            // まず、この対象が弱点を無視するかをみる
            AttackUserData.Attribute[] attributes = new AttackUserData.Attribute[]
            {
                AttackUserData.Attribute.AttrFire,
                AttackUserData.Attribute.AttrAcid,
                AttackUserData.Attribute.FxExplosion,
            };

            // Index i pairs bit i of ignoreAttributeTypes with attributes[i], so the array order
            // must match the Fire, Acid, Explode labels.
            for (int i = 0; i < attributes.Length; i++)
            {
                if ((weakpoints.ignoreAttributeTypes & (1 << i)) > 0)
                {
                    if (damageInfo.AttackUserData.isAttribute(attributes[i]))
                    {
                        // 弱点無しで処理を終了する
                        return false;
                    }
                }
            }

            EnemyResistParts type = findResistParts(damageInfo.Parts, damageInfo.Side);
            // The loop bound is the enum count, so mask bits above the last part value are never
            // tested.
            for (int i = 0; i < Enum.GetNames(typeof(EnemyResistParts)).Length; i++)
            {
                if ((weakpoints.partsTypes & (1 << i)) > 0)
                {
                    if (i == (int)type)
                    {
                        // 弱点で処理を終了する
                        return true;
                    }
                }
            }

            // 弱点ではない
            return false;
        }

        /// <summary>
        /// True when any in-use part of a Lost-type unit covers the hit part.
        /// </summary>
        public bool isCutoffPoint(HitController.DamageInfo damageInfo)
        {
            // 種類をルックして攻撃されて欠損状態か
            EnemyResistParts resistPartsType = findResistParts(damageInfo.Parts, damageInfo.Side);

            // ロストの場所を知っているか、弱点や特殊属性についての判定は無視して、攻撃された部位で判定する
            return hasPartsUnits(resistPartsType, EnemyResistType.Lost);
        }

        /// <summary>
        /// Returns a new result from the first unit whose attacked-part mask contains partsType, or
        /// null when none does, so callers must handle null. Example: a unit with partsTypes bit 3
        /// and influencePartsTypes 0x60 turns a LeftUpperArm hit into a result listing
        /// RightUpperArm and RightLowerArm.
        /// </summary>
        public LostPartsInfluenceResult findLostPartsInfluence(EnemyResistParts partsType)
        {
            foreach (var lostPartsInfluenceUnit in lostPartsInfluenceUnits)
            {
                // 攻撃した部位から指定した部位が見つかった場合はこちらから取得する
                if ((lostPartsInfluenceUnit.partsTypes & (1 << (int)partsType)) > 0)
                {
                    var lostPartsInfluenceResult = new LostPartsInfluenceResult();

                    // Resultに一致する部位をまとめて投げる
                    for (int i = 0; i < Enum.GetNames(typeof(EnemyResistParts)).Length; i++)
                    {
                        if ((lostPartsInfluenceUnit.influencePartsTypes & (1 << i)) > 0)
                        {
                            lostPartsInfluenceResult.partsTypes.Add((EnemyResistParts)i);
                        }
                    }

                    lostPartsInfluenceResult.rate = lostPartsInfluenceUnit.rate;

                    return lostPartsInfluenceResult;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks every unit of the given type; parts with isUse off never count.
        /// </summary>
        private bool hasPartsUnits(EnemyResistParts partsType, EnemyResistType resistType)
        {
            foreach (var unit in units)
            {
                if (unit.resistType == resistType)
                {
                    foreach (var part in unit.parts)
                    {
                        if (part.isUse && ((part.partsTypes & (1 << (int)partsType))) > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Falls back to Chest for any PartsType not listed. Limb parts default to the right side
        /// and switch to the left only when Side is Left, so any other side value maps to the right
        /// limb.
        /// </summary>
        public EnemyResistParts findResistParts(PartsType Parts, SideType Side)
        {
            EnemyResistParts partsType = EnemyResistParts.Chest;

            switch (Parts)
            {
                case PartsType.Head:
                    partsType = EnemyResistParts.Head;
                    break;
                case PartsType.Chest:
                    partsType = EnemyResistParts.Chest;
                    break;
                case PartsType.Stomach:
                    partsType = EnemyResistParts.Stomach;
                    break;
                case PartsType.ArmUpper:
                    partsType = EnemyResistParts.RightUpperArm;
                    if (Side == SideType.Left)
                    {
                        partsType = EnemyResistParts.LeftUpperArm;
                    }
                    break;
                case PartsType.ArmLower:
                    partsType = EnemyResistParts.RightLowerArm;
                    if (Side == SideType.Left)
                    {
                        partsType = EnemyResistParts.LeftLowerArm;
                    }
                    break;
                case PartsType.LegThigh:
                    partsType = EnemyResistParts.RightUpperLeg;
                    if (Side == SideType.Left)
                    {
                        partsType = EnemyResistParts.LeftUpperLeg;
                    }
                    break;
                case PartsType.LegShin:
                    partsType = EnemyResistParts.RightLowerLeg;
                    if (Side == SideType.Left)
                    {
                        partsType = EnemyResistParts.LeftLowerLeg;
                    }
                    break;
                case PartsType.User00:
                    partsType = EnemyResistParts.User00;
                    break;
                case PartsType.User01:
                    partsType = EnemyResistParts.User01;
                    break;
                case PartsType.User02:
                    partsType = EnemyResistParts.User02;
                    break;
                case PartsType.User03:
                    partsType = EnemyResistParts.User03;
                    break;
                case PartsType.User04:
                    partsType = EnemyResistParts.User04;
                    break;
                case PartsType.User05:
                    partsType = EnemyResistParts.User05;
                    break;
                case PartsType.User06:
                    partsType = EnemyResistParts.User06;
                    break;
                case PartsType.User07:
                    partsType = EnemyResistParts.User07;
                    break;
                case PartsType.User08:
                    partsType = EnemyResistParts.User08;
                    break;
                case PartsType.User09:
                    partsType = EnemyResistParts.User09;
                    break;
                case PartsType.User10:
                    partsType = EnemyResistParts.User10;
                    break;
                case PartsType.User11:
                    partsType = EnemyResistParts.User11;
                    break;
                case PartsType.User12:
                    partsType = EnemyResistParts.User12;
                    break;
                case PartsType.User13:
                    partsType = EnemyResistParts.User13;
                    break;
                case PartsType.User14:
                    partsType = EnemyResistParts.User14;
                    break;
                case PartsType.User15:
                    partsType = EnemyResistParts.User15;
                    break;
                case PartsType.User16:
                    partsType = EnemyResistParts.User16;
                    break;
                case PartsType.User17:
                    partsType = EnemyResistParts.User17;
                    break;
                case PartsType.User18:
                    partsType = EnemyResistParts.User18;
                    break;
                case PartsType.User19:
                    partsType = EnemyResistParts.User19;
                    break;
            }

            return partsType;
        }
    };
}
