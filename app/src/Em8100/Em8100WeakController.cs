/*
 * Tracks health for a list of weak points on an enemy, applies hit damage to them, and breaks a
 * point when its health runs out. setWeakDamage maps the incoming resist part to a list index and
 * scales the damage by a per-point rate. It then scans the list and breaks at most one point per
 * call: it swaps mesh parts through setWeakParts, registers two skip ids on the hit controller,
 * requests an effect and a sound, and raises the anger rate. clearWeakDamage and LastWeakDamage
 * undo that state, and the getters read it back. All component references are fetched in doAwake,
 * so every other method needs doAwake to have run.
 */
namespace app.Em8100
{
    public class Em8100WeakController : DoomsBehavior
    {
        /// <summary>
        /// Fetched from the same game object in doAwake. MyThink and MyAction choose which anger
        /// table applies when a point breaks, and MyStatus can block a break.
        /// </summary>
        protected Em8100Think MyThink;
        protected Em8100ActionController MyAction;
        protected IEm8100Status MyStatus;

        /// <summary>
        /// Replaced by the game object's own Mesh in doAwake. Its PartsEnable flags are what show
        /// or hide the intact and broken pieces.
        /// </summary>
        protected via.render.Mesh MyMesh = new via.render.Mesh();
        protected app.Collision.HitController MyHitController;
        protected WwiseContainerApp MyWwiseContainerApp;
        /// <summary>
        /// May be null. setWeakDamage then skips the break effect but still does the rest of the
        /// break.
        /// </summary>
        protected ObjectEffectManager MyObjectEffectManager;

        /// <summary>
        /// Mesh part indexes used only by doStart and setEventWeakParts.
        /// </summary>
        private const int eventWeakPartsOld = 11;
        private const int eventWeakPartsNew = 20;

        /// <summary>
        /// Editor-set weak point data. List index i is weak number i + 1 for skip ids and effects.
        /// setWeakDamage indexes entries 0 to 7 directly, so each resist part that can arrive needs
        /// its entry here.
        /// </summary>
        [via.attribute.DataMember, via.attribute.Description("弱点")]
        private System.Collections.Generic.List<WeakInfo> WeakInfoList = new System.Collections.Generic.List<WeakInfo>();

        /// <summary>
        /// MyStatus comes through Util.getCharacterStatus, and the other references come from
        /// getComponent on this game object.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            MyThink = this.GameObject.getComponent<Em8100Think>();
            MyAction = this.GameObject.getComponent<Em8100ActionController>();
            MyStatus = Util.getCharacterStatus<IEm8100Status>(GameObject);
            MyMesh = this.GameObject.getComponent<via.render.Mesh>();
            MyHitController = this.GameObject.getComponent<app.Collision.HitController>();
            MyWwiseContainerApp = this.GameObject.getComponent<WwiseContainerApp>();
            MyObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();
        }

        /// <summary>
        /// Must run before setEventWeakParts. Otherwise the start-up hide here would turn off the
        /// part that setEventWeakParts had just shown.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            //中だけパーツで欠損は自動では非表示にならないので、最初に非表示にします
            MyMesh.PartsEnable[eventWeakPartsNew] = false;
        }

        /// <summary>
        /// Sets each part in partsOnNo to isLost and each part in partsOffNo to the opposite. With
        /// isLost true (a break), the partsOnNo pieces appear and the partsOffNo pieces hide; with
        /// false (a reset), the mesh goes back. Example: partsOnNo {5} and partsOffNo {4} give part
        /// 5 on and part 4 off on a break.
        /// </summary>
        private void setWeakParts(WeakInfo weakInfo, bool isLost = true)
        {
            foreach (int weakPartsNo in weakInfo.partsOnNo)
            {
                MyMesh.PartsEnable[weakPartsNo] = isLost;
            }

            foreach (int weakPartsNo in weakInfo.partsOffNo)
            {
                MyMesh.PartsEnable[weakPartsNo] = !isLost;
            }
        }

        /// <summary>
        /// Restores every weak point to full health and the intact mesh. It also removes skip ids i
        /// + 1 and i + 11, which are the ids added when that part broke.
        /// </summary>
        public void clearWeakDamage()
        {
            for (int i = 0; i < WeakInfoList.Count; i++)
            {
                // weakNo is 1-based to match the ids setWeakDamage registered. weakNo + 10 is its
                // linked id, the RiskC offset there.
                int weakNo = i + 1;
                WeakInfoList[i].health = WeakInfoList[i].maxHealth;
                WeakInfoList[i].isWeakLostEnd = false;
                setWeakParts(WeakInfoList[i], false);
                // Removes the pair that setWeakDamage added when this point broke, so the
                // registration is undone along with health and mesh.
                MyHitController.delRequestSkipId(weakNo);
                MyHitController.delRequestSkipId(weakNo + 10);
            }
        }

        /// <summary>
        /// Does the same reset as clearWeakDamage, but only for the first weak point, whose skip id
        /// is 1 and whose linked skip id is 11.
        /// </summary>
        public void LastWeakDamage()
        {
            WeakInfoList[0].health = WeakInfoList[0].maxHealth;
            WeakInfoList[0].isWeakLostEnd = false;
            setWeakParts(WeakInfoList[0], false);
            MyHitController.delRequestSkipId(1);
            MyHitController.delRequestSkipId(11);
        }

        /// <summary>
        /// Hides part eventWeakPartsOld and shows eventWeakPartsNew. It uses fixed indexes and
        /// leaves WeakInfoList alone, so health and break state do not change.
        /// </summary>
        public void setEventWeakParts()
        {
            MyMesh.PartsEnable[eventWeakPartsOld] = false;
            MyMesh.PartsEnable[eventWeakPartsNew] = true;
        }

        /// <summary>
        /// Returns the 1-based number of the weak point that broke during this call, or 0 when none
        /// did. The hit first drains at most one entry, chosen by resistParts, and then every entry
        /// is checked for zero health. Example: Damage 40 with weakDamageRate 0.5 takes 20 from
        /// health 15, leaving -5. That is clamped to 0 and breaks the point, whose number is
        /// returned.
        /// </summary>
        public int setWeakDamage(app.Collision.HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts resistParts)
        {
            // Stays 0 unless a resist part below matches.
            float damage = 0f;
            // BindWeakNo labels weak number 1 in the effect switch. RiskC is the offset from a
            // weak number to its linked skip id.
            const int BindWeakNo = 1;
            const int RiskC = 10;

            //攻撃の装備情報を取っとく
            app.EquipManager atkMgr = damageInfo.attackOwner.getComponent<app.EquipManager>();

            // User01 to User08 map to entries 0 to 7 and scale by weakDamageRate. A point that is
            // already broken takes no more damage, so its health stays at 0.
            if (resistParts == EnemyResistParameter.EnemyResistParts.User01)
            {
                if (WeakInfoList[0].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[0].weakDamageRate;
                    WeakInfoList[0].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User02)
            {
                if (WeakInfoList[1].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[1].weakDamageRate;
                    WeakInfoList[1].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User03)
            {
                if (WeakInfoList[2].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[2].weakDamageRate;
                    WeakInfoList[2].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User04)
            {
                if (WeakInfoList[3].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[3].weakDamageRate;
                    WeakInfoList[3].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User05)
            {
                if (WeakInfoList[4].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[4].weakDamageRate;
                    WeakInfoList[4].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User06)
            {
                if (WeakInfoList[5].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[5].weakDamageRate;
                    WeakInfoList[5].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User07)
            {
                if (WeakInfoList[6].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[6].weakDamageRate;
                    WeakInfoList[6].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User08)
            {
                if (WeakInfoList[7].isWeakLostEnd == false)
                {
                    damage = damageInfo.Damage * WeakInfoList[7].weakDamageRate;
                    WeakInfoList[7].health -= damage;
                }
            }
            // User11 to User18 hit the same entries 0 to 7 but use notWeakDamageRate. When the
            // right-hand weapon id has its bit set in notWeakDamageRatePerWeapon.weaponIDs, that
            // entry's per-weapon rate is used instead. Example: weapon id 3 gives mask 1 << 3 = 8,
            // and weaponIDs 12 contains 8, so the per-weapon rate applies.
            if (resistParts == EnemyResistParameter.EnemyResistParts.User11)
            {
                if (WeakInfoList[0].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[0].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[0].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[0].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[0].health -= damage;
                }

            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User12)
            {
                if (WeakInfoList[1].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[1].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[1].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[1].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[1].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User13)
            {
                if (WeakInfoList[2].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[2].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[2].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[2].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[2].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User14)
            {
                if (WeakInfoList[3].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[3].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[3].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[3].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[3].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User15)
            {
                if (WeakInfoList[4].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[4].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[4].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[4].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[4].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User16)
            {
                if (WeakInfoList[5].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[5].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[5].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[5].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[5].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User17)
            {
                if (WeakInfoList[6].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[6].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[6].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[6].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[6].health -= damage;
                }
            }
            if (resistParts == EnemyResistParameter.EnemyResistParts.User18)
            {
                if (WeakInfoList[7].isWeakLostEnd == false)
                {
                    float nWkD_Rate = WeakInfoList[7].notWeakDamageRate;
                    //リスクCの固定値か
                    if ((WeakInfoList[7].notWeakDamageRatePerWeapon.weaponIDs & (1 << (int)atkMgr.equipWeaponIdRight)) > 0) nWkD_Rate = WeakInfoList[7].notWeakDamageRatePerWeapon.rate;
                    damage = damageInfo.Damage * nWkD_Rate;
                    WeakInfoList[7].health -= damage;
                }
            }

            // Checks every entry. Because the loop returns on the first break, at most one point
            // breaks per call.
            for (int i = 0; i < WeakInfoList.Count; i++)
            {
                int weakNo = i + 1;
                if (WeakInfoList[i].health <= 0f)
                {
                    // Clamps the overshoot from the damage step to 0.
                    WeakInfoList[i].health = 0f;

                    // Broken points are passed over, so a point cannot add its skip ids, effect,
                    // sound and anger a second time.
                    if (WeakInfoList[i].isWeakLostEnd == false)
                    {
                        //捕まえていたり、ヤモリ系のドロップダメージをうけたりしたら壊さない
                        if (MyStatus.IsTremors == false &&
                            MyStatus.IsGrab == false &&
                            MyStatus.IsGrabClimb == false &&
                            MyStatus.IsDescend == false &&
                            MyStatus.IsGrabDescend == false &&
                            MyStatus.IsGrabTurn == false &&
                            MyStatus.IsWeakDamage == false &&
                            MyStatus.IsDropDamage == false
                        )
                        {
                            //部位を破壊！
                            setWeakParts(WeakInfoList[i]);

                            //この弱点を封じる
                            MyHitController.addRequestSkipId(weakNo);

                            //連動するリスクDをこっちで他の連動するRiskDもこっちで
                            int linkedWeakNo = weakNo + RiskC;
                            // Example: weak number 3 registers skip ids 3 and 13. clearWeakDamage
                            // and LastWeakDamage delete the same pair.
                            MyHitController.addRequestSkipId(linkedWeakNo);
                            if (MyObjectEffectManager != null)
                            {
                                // Weak numbers 1 to 8 each get their own break effect. Any higher
                                // number falls to default and gets none.
                                switch (weakNo)
                                {
                                    case BindWeakNo:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak1));
                                        break;
                                    case 2:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak2));
                                        break;
                                    case 3:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak3));
                                        break;
                                    case 4:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak4));
                                        break;
                                    case 5:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak5));
                                        break;
                                    case 6:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak6));
                                        break;
                                    case 7:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak7));
                                        break;
                                    case 8:
                                        MyObjectEffectManager.requestEffect(Em8100Effect.IDHolder.getID(Em8100Effect.IDAlias.BreakWeak8));
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // Fires on every break, whatever the weak number.
                            MyWwiseContainerApp.trigger(2515440778);

                            // Skipped when no battle directive is set. Otherwise the table is
                            // anger2 when IsBurnEnd is set, anger1 when IsTutorialEnd is set, and
                            // anger0 in all other cases. The rate grows by that table's
                            // DamagedBreakWeak minus DamagedWeak; for example, 25 and 10 add 15.
                            if (MyThink.BattleDirective != null)
                            {
                                if (MyAction.IsBurnEnd)
                                {
                                    MyStatus.AngerRate += (MyThink.BattleDirective.anger2.DamagedBreakWeak - MyThink.BattleDirective.anger2.DamagedWeak);
                                }
                                else if (MyAction.IsTutorialEnd)
                                {
                                    MyStatus.AngerRate += (MyThink.BattleDirective.anger1.DamagedBreakWeak - MyThink.BattleDirective.anger1.DamagedWeak);
                                }
                                else
                                {
                                    MyStatus.AngerRate += (MyThink.BattleDirective.anger0.DamagedBreakWeak - MyThink.BattleDirective.anger0.DamagedWeak);
                                }
                            }

                            // From here on this point takes no further damage and is counted by
                            // getWeaknessEndCount.
                            WeakInfoList[i].isWeakLostEnd = true;

                            // Returns at once and leaves any later entries for the next call.
                            return weakNo;
                        }
                        else
                        {
                            //パーツを壊さなかった場合は体力を回復
                            WeakInfoList[i].health = 1f;
                        }
                    }
                }
            }
            // Reached when no point broke, including when a break was blocked by status and health
            // was set back to 1.
            return 0;
        }

        /// <summary>
        /// Counts the broken weak points. The count falls back to 0 after clearWeakDamage.
        /// </summary>
        public int getWeaknessEndCount()
        {
            int destructionCount = 0;

            for (int i = 0; i < WeakInfoList.Count; i++)
            {
                if (WeakInfoList[i].isWeakLostEnd == true)
                {
                    destructionCount += 1;
                }
            }

            return destructionCount;
        }

        /// <summary>
        /// weakNo here is a 0-based list index, one less than the number setWeakDamage returns. An
        /// index past the end of the list throws.
        /// </summary>
        public bool getWeakEnd(int weakNo)
        {
            return WeakInfoList[weakNo].isWeakLostEnd;
        }

        /// <summary>
        /// Takes the same 0-based index. After a blocked break the value reads 1, and after a break
        /// it reads 0.
        /// </summary>
        public float getWeakHealth(int weakNo)
        {
            return WeakInfoList[weakNo].health;
        }
    }
}
