/*
 * Handles hits an enemy receives and records the outcome in a StrikeResult that other code reads
 * through strikeResult. doAwake caches EnemyStatus and EnemyGrappleBase and creates the result.
 * doStrikeDamaged copies hit details while a hit marker is active, then sends player hits to
 * doStrikePlayer and others to doStrikeOther. Grapple decisions pass through isForbitToGrapple,
 * isTransitionToGrapple and isSatisfyBothHeight, and doAcceptGrapple reserves the grapple and
 * flags the result. Subclasses change behaviour through the virtual hooks and the height
 * properties.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;

namespace app
{
    /// <summary>
    /// 敵のStrikeController。
    /// 攻撃を受けた際の処理を記述している。
    /// </summary>
    public class EnemyStrikeController : StrikeController
    {
        public app.Collision.HitController.StrikeInfo latestStrikeInfo { get { return LatestStrikeInfo; } }

        /// <summary>
        /// This is the minimum dot product of an up axis with world up for the body to count as
        /// standing. An acos of 0.99 is about 8 degrees, so a tilt beyond roughly 8 degrees skips
        /// the height test.
        /// </summary>
        private const float ThreasholdUpDirForInnerProduct = 0.99f;

        /// <summary>
        /// 最後に受けたStrikeの情報
        /// </summary>
        private app.Collision.HitController.StrikeInfo LatestStrikeInfo = new app.Collision.HitController.StrikeInfo();

        /// <summary>
        /// 敵 StatusのCache
        /// </summary>
        protected EnemyStatus enemyStatus { get; private set; }

        /// <summary>
        /// 敵 Grappleのキャッシュ
        /// </summary>
        protected EnemyGrappleBase enemyGrapple { get; private set; }


        /// <summary>
        /// startHitMarker and endHitMarker toggle this flag. While it is true, every damaging
        /// strike sets isStrikeHitted and overwrites LatestStrikeInfo with that strike's object,
        /// joint, offset and attack data.
        /// </summary>
        private bool isHitMarking { get; set; }

        /// <summary>
        /// Both grapple checks in isTransitionToGrapple depend on this flag. When it is false, that
        /// method returns false in every case.
        /// </summary>
        [DataMember]
        private bool IsUseCheckPermitGrappleSequence;

        /// <summary>
        /// 挟めるかのレイ判定をを取る距離を取得する
        /// </summary>
        protected virtual float getHeightForSatisfy { get { return 0.2f; } }

        /// <summary>
        /// 挟めるかのレイ判定を取る必要があるかを取得する
        /// </summary>
        protected virtual bool isNeedSatisfyBothHeight { get { return true; } }

        /// <summary>
        /// 最後に行われたStrikeの処理の結果
        /// </summary>
        public StrikeResult strikeResult { get; private set; }

        /// <summary>
        /// ヒットマーカーを開始する
        /// </summary>
        public void startHitMarker()
        {
            isHitMarking = true;
        }

        /// <summary>
        /// ヒットマーカーを終了する
        /// </summary>
        public void endHitMarker()
        {
            isHitMarking = false;
        }

        protected override void doAwake()
        {
            base.doAwake();

            enemyStatus = GameObject.getComponent<EnemyStatus>();
            enemyGrapple = GameObject.getComponent<EnemyGrappleBase>();

            // The result exists only after doAwake, so the strike handlers that write to it rely
            // on doAwake having run first. clear starts every flag at false.
            strikeResult = new StrikeResult();
            strikeResult.clear();
        }

        /// <summary>
        /// プレイヤーの攻撃を受けた際の処理。
        /// 拡張用。
        /// </summary>
        /// <param name="record"></param>
        protected virtual void doStrikePlayer(StrikeRecord record)
        {
            // Any player hit marks the result as damaged. isTargetGuarded is rewritten only when
            // the attacker has a character status; otherwise it keeps its earlier value.
            strikeResult.isStrikeDamaged = true;

            // プレイヤーがガードしているかの更新
            ICharacterStatus characterStatus = Util.getCharacterStatus<ICharacterStatus>(record.StrikeInfo.DamageGameObject);
            if (characterStatus != null)
            {
                strikeResult.isTargetGuarded = characterStatus.isGuard;
            }
        }

        /// <summary>
        /// プレイヤー以外の攻撃を受けた際の処理。
        /// 拡張用。
        /// </summary>
        /// <param name="record"></param>
        protected virtual void doStrikeOther(StrikeRecord record)
        {
        }

        /// <summary>
        /// プレイヤー以外の攻撃を受けた際の処理。
        /// 矩形が重複していた時にまとめて処理するもの。
        /// </summary>
        protected virtual void doStrikeOthers(List<StrikeRecord> recordList)
        {
        }

        protected override void doStrikeDamaged(StrikeRecord record)
        {
            if (isHitMarking)
            {
                strikeResult.isStrikeHitted = true;
                LatestStrikeInfo.DamageGameObject = record.StrikeInfo.DamageGameObject;
                LatestStrikeInfo.DamageJoint = record.StrikeInfo.DamageJoint;
                LatestStrikeInfo.DamageOffset = record.StrikeInfo.DamageOffset;
                LatestStrikeInfo.AttackUserData = record.StrikeInfo.AttackUserData;
            }

            // isAcceptedToGrapple comes from the base class. When it is false, a transition flag
            // left set by doAcceptGrapple is reset here.
            if (!isAcceptedToGrapple)
            {
                strikeResult.isTransitionToGrapple = false;
            }

            // The attacker is sorted by its Tag. The exact text "Player" goes to doStrikePlayer,
            // and every other tag goes to doStrikeOther.
            if (record.StrikeInfo.DamageGameObject.Tag == "Player")
            {
                doStrikePlayer(record);
            }
            else
            {
                doStrikeOther(record);
            }
        }

        protected override void doStrikeDamagedByList(List<StrikeController.StrikeRecord> records)
        {
            base.doStrikeDamagedByList(records);

            // The method filters a copy, so the caller's list stays unchanged. Player records are
            // removed so that doStrikeOthers sees only other attackers. It is still called with an
            // empty list when every record came from the player.
            List<StrikeController.StrikeRecord> recordList = new List<StrikeController.StrikeRecord>();
            recordList.AddRange(records);
            recordList.RemoveAll(r => r.StrikeInfo.DamageGameObject.Tag == "Player");
            doStrikeOthers(recordList);
        }

        /// <summary>
        /// With no EnemyGrappleBase component, only the base class rule decides.
        /// </summary>
        protected override bool isForbitToGrapple()
        {
            if (base.isForbitToGrapple())
            {
                return true;
            }

            if ((enemyGrapple != null) && !enemyGrapple.canGrapple())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only player attackers are tested, and only when both bodies stand upright. Example with
        /// getHeightForSatisfy 0.2: feet at y 1.0 and 1.15 give diffY 0.15, and 0.0225 &lt; 0.04
        /// returns true. At y 1.3, diffY is 0.3, and 0.09 &gt;= 0.04 returns false. A tilted body
        /// or a non-player attacker always passes.
        /// </summary>
        protected virtual bool isSatisfyBothHeight(StrikeRecord record)
        {
            if (record.StrikeInfo.DamageGameObject.Tag == "Player")
            {
                var targetUp = vector.dot(record.StrikeInfo.DamageGameObject.Transform.AxisY, vec3.AxisY);
                var myUp = vector.dot(GameObject.Transform.AxisY, vec3.AxisY);

                // お互い立ってるとき
                if (targetUp >= ThreasholdUpDirForInnerProduct && myUp >= ThreasholdUpDirForInnerProduct)
                {
                    // お互いの y の距離を取得し、一番近い点を出す
                    var diffY = math.abs(record.StrikeInfo.DamageGameObject.Transform.Position.y - GameObject.Transform.Position.y);
                    if (MathEx.sq(diffY) >= MathEx.sq(getHeightForSatisfy))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The checks run in order: the ReservedVFX veto, then the height test when
        /// isNeedSatisfyBothHeight is true, and finally the status permission. Only the last check
        /// can return true.
        /// </summary>
        protected override bool isTransitionToGrapple(StrikeRecord record)
        {
            // 攻撃データに掴み不可能フラグが立っていたら、以下のコードを行わない
            if (IsUseCheckPermitGrappleSequence && record.StrikeInfo.AttackUserData.isAttribute(AttackUserData.Attribute.ReservedVFX))
            {
                return false;
            }

            if (isNeedSatisfyBothHeight && !isSatisfyBothHeight(record))
            {
                return false;
            }

            if (IsUseCheckPermitGrappleSequence && enemyStatus.isPermitToGrapple)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Without an EnemyGrappleBase the reservation is skipped, but the result still records the
        /// transition.
        /// </summary>
        protected override void doAcceptGrapple(StrikeRecord record)
        {
            if (enemyGrapple != null)
            {
                enemyGrapple.reserveGrapple();
            }

            strikeResult.isTransitionToGrapple = true;
        }

        /// <summary>
        /// 敵がStrikeを受けた処理の結果
        /// </summary>
        public class StrikeResult
        {
            /// <summary>
            /// Strikeを受けたかどうか
            /// </summary>
            public bool isStrikeHitted
            {
                get;
                // The setters are internal, so code outside this assembly can only read these
                // flags.
                internal set;
            }

            /// <summary>
            /// 攻撃として受け取ることが出来たかどうか
            /// </summary>
            public bool isStrikeDamaged
            {
                get;
                internal set;
            }

            /// <summary>
            /// 攻撃を受けた相手が防御していたかどうか
            /// </summary>
            public bool isTargetGuarded
            {
                get;
                internal set;
            }

            /// <summary>
            /// Grappleに移行しようとしたかどうか
            /// </summary>
            public bool isTransitionToGrapple
            {
                get;
                internal set;
            }

            /// <summary>
            /// 結果のクリア
            /// </summary>
            public void clear()
            {
                isStrikeHitted = false;
                isStrikeDamaged = false;
                isTargetGuarded = false;
                isTransitionToGrapple = false;
            }
        }
    }
}
