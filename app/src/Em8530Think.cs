/*
 * Enemy think component for a body with child tentacles. On awake it scans its direct children,
 * wrapping each whose name contains "Em8510" as a bustling tentacle and one containing "Em8520" as
 * the attack tentacle. Every update and late update it forwards to those wrappers; the attack
 * tentacle is updated only while its object updates itself. Goals set up here and the goal classes
 * call back into these methods to start tentacle attacks, query their progress, toggle visibility
 * and apply or clear stun. Damage passed to updateCollectiveDamage accumulates until isStun trips,
 * and cancelAllTentacleStun resets it.
 */
using System;
using System.Collections.Generic;
using via;
using via.motion;
using via.attribute;
using app;
using app.AI;
using app.Em8530;
namespace app
{
    /// <summary>
    /// 8530エネミーの思考。
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em8530/")]
    public partial class Em8530Think : EnemyThinkBase
    {
        //--------------------------------------------------
        // private変数
        //--------------------------------------------------
        private List<BustlingTentacleInfo> BustlingTentacleList = new List<BustlingTentacleInfo>();
        /// <summary>
        /// Null when no child name contains "Em8520"; most methods below return early or skip it in
        /// that case, and if several children match, the last one scanned is kept.
        /// </summary>
        private AttackTentacleInfo AttackTentacle;
        /// <summary>
        /// Running total of damage passed to updateCollectiveDamage; isStun compares it against the
        /// directive's StunCollectiveDamageMax, and only cancelAllTentacleStun sets it back to
        /// zero.
        /// </summary>
        private float CollectiveDamage;

        //--------------------------------------------------
        // 動的パラメータ
        //--------------------------------------------------
        public new Em8530Directive battleDirective { get { return battleDirectiveBase as Em8530Directive; } }

        public List<BustlingTentacleInfo> bustlingTentacleList { get { return BustlingTentacleList; } }
        public AttackTentacleInfo attackTentacle { get { return AttackTentacle; } }
        /// <summary>
        /// Example: with a max of 100, adding 60 and then 40 makes this true at exactly 100, since
        /// the test is &gt;=.
        /// </summary>
        public bool isStun { get { return CollectiveDamage >= battleDirective.MyCommonParam.StunCollectiveDamageMax; } }

        //--------------------------------------------------
        // メソッド
        //--------------------------------------------------
        public void updateCollectiveDamage(float damage)
        {
            // There is no clamping or sign check, so the total keeps growing past the threshold
            // until cancelAllTentacleStun clears it.
            CollectiveDamage += damage;
        }

        /// <summary>
        /// 全触手にスタンを要求
        /// </summary>
        public void requestAllTentacleStun()
        {
            // On a bustling tentacle, setting the flag true also sets its requested state to Stun;
            // on the attack tentacle it only sets the flag, which that tentacle's lateUpdate acts
            // on.
            BustlingTentacleList.ForEach((tentacle) =>
            {
                tentacle.isForceStun = true;
            });

            if(AttackTentacle != null)
            {
                AttackTentacle.isForceStun = true;
            }
        }

        /// <summary>
        /// 全触手のスタンを解除
        /// </summary>
        public void cancelAllTentacleStun()
        {
            BustlingTentacleList.ForEach((tentacle) =>
            {
                tentacle.isForceStun = false;
            });

            if (AttackTentacle != null)
            {
                AttackTentacle.isForceStun = false;
            }

            // Zeroing the total makes isStun false at once; bustling tentacles leave stun through
            // their own motion, because StunAction plays Damage_End once it sees the flag cleared.
            CollectiveDamage = 0;
        }

        public bool requestRandomBustlingAttack()
        {

            // The search starts at a random tentacle and walks forward with wraparound, so each
            // attack-ready tentacle has a fair chance to be picked. An empty list has no tentacle
            // to pick, so no attack is asked for.
            if (bustlingTentacleList.Count == 0)
            {
                return false;
            }
            int leastTentacleNo = Util.getRandI(0, bustlingTentacleList.Count - 1);
            int cntTentacleNo = leastTentacleNo;
            // Example with 4 tentacles, a random start of 2 and only index 0 able to attack: the
            // walk checks 2 and 3, wraps to 0 and picks it. If no tentacle can attack, the walk
            // arrives back at 2 and gives up.
            while (!bustlingTentacleList[cntTentacleNo].canAttack())
            {
                cntTentacleNo++;
                if (bustlingTentacleList.Count <= cntTentacleNo)
                {
                    cntTentacleNo = 0;
                }

                if (cntTentacleNo == leastTentacleNo)
                {
                    return false;
                }
            }

            // This only sets the requested state; the switch to KnockAttack happens in the
            // tentacle's updateAction, and only if its current action permits it.
            bustlingTentacleList[cntTentacleNo].requestAction(BustlingTentacleInfo.State.KnockAttack);

            return true;
        }

        public void requestAttackTentacleAction(ActionCode actionCode)
        {
            if(AttackTentacle == null)
            {
                return;
            }
            // Forwards the code to the attack tentacle's command action controller;
            // AttackTentacleAction sends both its ready and its attack codes through here.
            AttackTentacle.requestAction(actionCode);
        }

        public void disableAllTentacle()
        {
            BustlingTentacleList.ForEach((tentacle) =>
            {
                // Deactivates every bustling tentacle object; only the attack tentacle has an
                // enable method here.
                Util.setActive(tentacle.ownerObject, false);
            });

            disableAttackTentacle();
        }

        public void enableAttackTentacle()
        {
            if (AttackTentacle == null)
            {
                return;
            }

            Util.setActive(AttackTentacle.ownerObject, true);

        }

        public void disableAttackTentacle()
        {
            if (AttackTentacle == null)
            {
                return;
            }

            Util.setActive(AttackTentacle.ownerObject, false);
        }

        public bool isAttackTentacleActionEnd(ActionCode actionCode)
        {
            if(AttackTentacle == null)
            {
                return false;
            }
            
            // True when the controller reports that its current action ended, or when the current
            // action is no longer the given code, so an action cut off by another also counts as
            // ended.
            return AttackTentacle.isCurrentActionEnd || !isAttackTentacleCurrentAction(actionCode);
        }

        public bool isAttackTentacleCurrentAction(ActionCode actionCode)
        {
            if (AttackTentacle == null)
            {
                return false;
            }

            return AttackTentacle.isCurrentAction(actionCode);
        }

        public void setAttackTentacleLocalTransform()
        {
            // Only the object is null-checked; doAwake calls this right after assigning
            // AttackTentacle, so the wrapper itself exists at that point.
            if (AttackTentacle.ownerObject == null)
            {
                return;
            }

            // In the BiteAttack state the tentacle keeps the identity local rotation; in every
            // other state it is tipped -90 degrees about local X.
            if (thinkState.isState(ThinkState.BiteAttack))
            {
                AttackTentacle.ownerObject.Transform.LocalRotation = via.Quaternion.Identity;
            }
            else
            {
                AttackTentacle.ownerObject.Transform.LocalRotation = via.quaternion.makeRotationAxis(via.vec3.AxisX, via.math.deg2rad(-90.0f));
            }

        }

        public bool isInCameraView()
        {
            // The test point sits above the body along its up axis, three times the length of the
            // local scale vector; for example, a scale of (1,1,1) has length about 1.73, which
            // puts the point about 5.2 units up.
            var cameraCheckPos = GameObject.
                Transform.Position + GameObject.Transform.AxisY * MathEx.length(GameObject.Transform.LocalScale) * 3.0f;
            if (SingletonBehavior<CameraManager>.Instance.isInCameraView(cameraCheckPos, 1.0f, 2.0f, true))
            {
                return true;
            }
            
            return false;
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Only direct children are scanned; a child whose name contains neither string is
            // ignored.
            foreach (Transform childTransform in GameObject.Transform.Children)
            {
                if (childTransform.GameObject.Name.Contains("Em8510"))
                {
                    var tentacle = new BustlingTentacleInfo(this, childTransform.GameObject);
                    BustlingTentacleList.Add(tentacle);
                }
                else if(childTransform.GameObject.Name.Contains("Em8520"))
                {
                    var tentacle = new AttackTentacleInfo(this, childTransform.GameObject);
                    AttackTentacle = tentacle;

                    // Called during awake, so the rotation chosen depends on the think state at
                    // that moment.
                    setAttackTentacleLocalTransform();
                }
            }
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            BustlingTentacleList.ForEach((tentacle) =>
            {
                tentacle.update();
            });
            // Bustling tentacles are updated every frame; the attack tentacle is updated only
            // while its object has UpdateSelf set.
            if(AttackTentacle != null && AttackTentacle.ownerObject.UpdateSelf)
            {
                AttackTentacle.update();
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            BustlingTentacleList.ForEach((tentacle) =>
            {
                tentacle.lateUpdate();
            });

            if (AttackTentacle != null && AttackTentacle.ownerObject.UpdateSelf)
            {
                AttackTentacle.lateUpdate();
            }
        }

        protected override void updateTarget()
        {
            base.updateTarget();

            // The target is always the player, replacing whatever base.updateTarget chose.
            _Target = GameManager.getPlayer();
        }


        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this);
            // The three wall flows below are each gated by a SpecifiedThinkState evaluator for
            // their own ThinkState, while TentacleAttackFlow is added last with no evaluator of
            // its own.
            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted,
            };


            // ばくへん。
            var bustlingWall = new Em8530.Goal.BustlingWallFlow();
            bustlingWall.evaluation.addEvaluator(new Em8530.Evaluator.SpecifiedThinkState(ThinkState.BustlingWall));
            GoalUpdater.addBasicGoal(bustlingWall);

            // 肉壁。
            var meatWall = new Em8530.Goal.MeatWallFlow();
            meatWall.evaluation.addEvaluator(new Em8530.Evaluator.SpecifiedThinkState(ThinkState.MeatWall));
            GoalUpdater.addBasicGoal(meatWall);

            // プレス。
            var pressWall = new Em8530.Goal.PressWallFlow();
            pressWall.evaluation.addEvaluator(new Em8530.Evaluator.SpecifiedThinkState(ThinkState.PressWall));
            GoalUpdater.addBasicGoal(pressWall);

            /*--------------------------------------------------
             * 触手攻撃
             ---------------------------------------------------*/
            var tentacleAttack = new Em8530.Goal.TentacleAttackFlow();
            GoalUpdater.addBasicGoal(tentacleAttack);
        }
    }
}
