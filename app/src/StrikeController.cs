/*
 * Collects the strikes that this object's HitController reports each update. It orders them
 * Player-tagged first and then by distance, and splits them into targets with and without a
 * DamageController. Managed hits become StrikeRecords that hold the target's health and whether
 * the target recorded damage from this object. scanStrikeRecord then offers grapples and fires the
 * damaged callbacks, and the unmanaged hits go to their own callback. Derived controllers change
 * behavior through the virtual do and is hooks.
 */
using System.Collections.Generic;
using app.Collision;
using via;
using via.attribute;

namespace app
{
    [UpdateOrder(-60)]
    public class StrikeController : DoomsBehavior
    {
        /// <summary>
        /// Snapshot of one managed hit. It holds the strike info, the target's health info (null
        /// when its DamageController had no damage), and whether that controller holds a damage
        /// record from this game object.
        /// </summary>
        public class StrikeRecord
        {
            /// <summary>強攻撃対象が持っていたダメージＣＴＲＬの健康値</summary>
            public HealthInfo DamagedHealth { get; private set; }

            /// <summary>強攻撃判定を受けた対象（主体者か）</summary>
            public bool IsAttackOwner { get; private set; }

            /// <summary>ダメージ対象のゲームオブジェクト</summary>
            public GameObject DamageObject { get { return StrikeInfo.DamageGameObject; } }

            public HitController.StrikeInfo StrikeInfo { get; private set; }
            public StrikeRecord(HitController.StrikeInfo strikeInfo, HealthInfo damagedHealth, bool isAttackOwner)
            {
                StrikeInfo = strikeInfo;
                DamagedHealth = damagedHealth;
                IsAttackOwner = isAttackOwner;
            }
        }

        public enum Result
        {
            Normal = 0,
            Grapple,
        }

        /// <summary>受身が取れるか</summary>
        protected bool isAcceptedToGrapple { get; private set; }

        /// <summary>
        /// Rebuilt only on updates where the HitController reports strikes; between such updates
        /// these lists keep their last contents.
        /// </summary>
        List<HitController.StrikeInfo> SortedStrikeList = new List<HitController.StrikeInfo>();
        List<HitController.StrikeInfo> ManagedStrikeList = new List<HitController.StrikeInfo>();
        List<HitController.StrikeInfo> UnManagedStrikeList = new List<HitController.StrikeInfo>();
        List<StrikeRecord> RecordList = new List<StrikeRecord>();

        protected ICharacterStatus CharacterStatus = null;
        HitController HitController = null;

        /// <summary>
        /// 攻撃情報の有無
        /// </summary>
        public bool hasStrikeInfo()
        {
            return SortedStrikeList.Count > 0;
        }


        /// <summary>
        /// 攻撃情報を返す
        /// </summary>
        public HitController.StrikeInfo getStrikeInfo()
        {
            // Element 0 is first in sort order: the nearest Player-tagged target if there is one,
            // else the nearest target.
            if (hasStrikeInfo())
                return SortedStrikeList[0];
            else
                return null;
        }


        /// <summary>
        /// 攻撃情報を配列で返す
        /// </summary>
        public HitController.StrikeInfo[] getStrikeInfoArray()
        {
            // ToArray gives the caller a separate array that later rebuilds do not change.
            return SortedStrikeList.ToArray();
        }


        /// <summary>
        /// 攻撃情報をリストで返す
        /// </summary>
        public List<HitController.StrikeInfo> getStrikeInfoList()
        {
            // Returns the internal list itself, which processStrike clears and refills, so a kept
            // reference sees later rebuilds and edits to it change this controller's state.
            return SortedStrikeList;
        }


        protected override void doAwake()
        {
            base.doAwake();

            // Both lookups run once here, and processStrike reads HitController on every update.
            CharacterStatus = Util.getCharacterStatus<ICharacterStatus>(this.GameObject);
            HitController = GameObject.getComponent<HitController>();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        public override void update()
        {
            processStrike();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }


        protected virtual void doStrikeDamaged(StrikeRecord record)
        {
        }

        /// <summary>
        /// ダメージを受けた時のコールバック
        /// </summary>
        /// <param name="records"></param>
        protected virtual void doStrikeDamagedByList(List<StrikeRecord> records)
        {
        }

        /// <summary>
        /// DamageCtrlがない時のコールバック
        /// </summary>
        /// <param name="infos"></param>
        protected virtual void doStrikeUnManagedByList(List<HitController.StrikeInfo> infos)
        {
        }

        protected virtual bool isForbitToGrapple()
        {
            // Default rule: grappling is forbidden only while a character status exists and
            // reports dead.
            return (CharacterStatus != null && CharacterStatus.IsDead);
        }

        /// <summary>
        /// The default never transitions, so no grapple is accepted unless a derived class
        /// overrides this.
        /// </summary>
        protected virtual bool isTransitionToGrapple(StrikeRecord record)
        {
            return false;
        }
        void onAcceptGrapple(StrikeRecord record)
        {
            doAcceptGrapple(record);
        }
        protected virtual void doAcceptGrapple(StrikeRecord record)
        {
        }

        /// <summary>
        /// Builds one record per managed hit in sorted order, so RecordList lines up with the list
        /// passed in. A target whose DamageController has no damage gets null health and
        /// IsAttackOwner false. Otherwise, IsAttackOwner is true when that controller holds a
        /// damage record from this object.
        /// </summary>
        void makeStrikeRecord(List<HitController.StrikeInfo> infoList)
        {
            RecordList.Clear();
            infoList.ForEach((info) =>
            {
                var damageCtrl = info.DamageGameObject.getComponent<DamageController>();
                if (damageCtrl != null && damageCtrl.hasDamage)
                {
                    var health = damageCtrl.getHealthInfo();
                    var damageRecord = damageCtrl.findDamageRecord(this.GameObject);
                    if (damageRecord != null)
                    {
                        RecordList.Add(new StrikeRecord(info, health, true));
                    }
                    else
                    {
                        RecordList.Add(new StrikeRecord(info, health, false));
                    }
                }
                else
                {
                    RecordList.Add(new StrikeRecord(info, null, false));
                }
            });
        }

        void scanStrikeRecord()
        {
            if (RecordList.Count > 0)
            {
                // Reset only when records exist, so on updates without managed hits the flag keeps
                // its previous value.
                isAcceptedToGrapple = false;
                if (!isForbitToGrapple())
                {
                    foreach (var record in RecordList)
                    {
                        // Each qualifying record is handled, so several targets can be grappled in
                        // one update, and each gets reserveGrapple on its DamageController.
                        if (record.IsAttackOwner && isTransitionToGrapple(record))
                        {
                            isAcceptedToGrapple = true;
                            onAcceptGrapple(record);
                            var grappleTarget = record.DamageObject.getComponent<DamageController>();
                            if (grappleTarget != null)
                            {
                                grappleTarget.reserveGrapple();
                            }
                        }
                    }
                }
                // The first record is the nearest managed Player-tagged hit, else the nearest
                // managed hit, since the sort places Player-tagged targets first.
                doStrikeDamaged(RecordList[0]);
                // The list callback receives every managed record, including those with null
                // health, and runs whether or not grappling was forbidden.
                doStrikeDamagedByList(RecordList);
            }
        }


        /// <summary>
        /// 攻撃情報の更新処理
        /// </summary>
        void processStrike()
        {
            if (HitController.StrikeList.Count > 0)
            {
                SortedStrikeList.Clear();

                SortedStrikeList.AddRange(HitController.StrikeList);
                SortedStrikeList.Sort((a, b) =>
                {
					// Player-tagged targets are ordered before all others; within each group
					// the nearer target comes first.
					bool aIsPlayer = a.DamageGameObject.Tag == "Player";
					if(aIsPlayer != (b.DamageGameObject.Tag == "Player"))
					{
						return aIsPlayer ? -1 : 1; 
					}
					// Comparing squared distances keeps the same order as true distances without a
					// square root; targets 2 and 3 units away compare as 4 and 9.
					return MathEx.distanceSq(GameObject, a.DamageGameObject).CompareTo(MathEx.distanceSq(GameObject, b.DamageGameObject));
                });

                ManagedStrikeList.Clear();
                UnManagedStrikeList.Clear();
                // ForEach keeps the sorted order within both partitions, so each sublist is still
                // Player-first and then nearest-first.
                SortedStrikeList.ForEach((info) =>
                {
                    var damageCtrl = info.DamageGameObject.getComponent<DamageController>();
                    if (damageCtrl != null)
                        ManagedStrikeList.Add(info);
                    else
                        UnManagedStrikeList.Add(info);
                });

                // Records have to be built before scanStrikeRecord, which reads RecordList, and
                // the managed callbacks run before the unmanaged one.
                makeStrikeRecord(ManagedStrikeList);

                scanStrikeRecord();

                // The unmanaged callback is skipped when every hit's target had a
                // DamageController.
                if (UnManagedStrikeList.Count > 0)
                {
                    doStrikeUnManagedByList(UnManagedStrikeList);
                }

            }
        }
    }
}
