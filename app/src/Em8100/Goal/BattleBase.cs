/*
 * Builds and runs the Em8100 battle goal. On activation it gives SubGoalUpdater one basic Idle
 * goal and a series of interrupt goals, each gated by its own stack of evaluators. On each process
 * call it fails the goal on death and arms a combo. The two methods share state through MyAction:
 * processOwn writes ComboCount, ComboState and IsPreCombo, and the Combo goal registered here
 * carries IsPreCombo and IsComboDelayEnd evaluators. Every distance and angle check reads one
 * AITarget built from Context.Target, with thresholds taken from MyThink.BattleDirective.battle.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class BattleBase : Goal.Base
    {
        protected override void activateOwn()
        {
            // The base activation runs before any sub goals are configured.
            base.activateOwn();

            // One AITarget instance is shared by every Front, Back, InRange and OutRange evaluator
            // below, and it takes Context.Target as it stands at activation.
            var to = new AITarget
            {
                TargetObj = Context.Target,
            };

            // Mode and cycle are set before any goal is added to SubGoalUpdater.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.Permitted;

            // Idle is the only basic goal registered here; every other goal in this method goes in
            // as an interrupt goal.
            SubGoalUpdater.addBasicGoal(new Idle());

            #region 常時予約    


            #region 振動
            {
                // Tremors needs IsTremorsStart while IsTremorsEnd is inverted, and it also inverts
                // IsDamage, IsWeakDamage and IsBeam.
                var goal = new Tremors();
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsWeakDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsStart());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion


            #region 上昇
            //疑似予約
            {
                // GotoClimb(true) and the Grab(true) below share every evaluator except
                // IsInEnemyExistArea, which is inverted here and not inverted there, so the two
                // split on that one check.
                var goal = new GotoClimb(true);
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsClimbDelayEnd());
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsInEnemyExistArea{ IsInverse = true});
                
                
                SubGoalUpdater.addInterruptGoal(goal);
            }

            //疑似予約
            {
                // Grab(true) is the IsInEnemyExistArea counterpart of GotoClimb(true); its
                // IsInverse is set explicitly to false.
                var goal = new Grab(true);
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsClimbDelayEnd());
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsInEnemyExistArea{ IsInverse = false});
                SubGoalUpdater.addInterruptGoal(goal);  
            }

            {
                // Unlike GotoClimb(true), this variant inverts IsClimbDelayEnd, requires
                // IsTargetBeamEnemyGround and checks IsInEnemyExistAreaClimbAttack instead of
                // IsInEnemyExistArea.
                var goal = new GotoClimb(false);
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetBeamEnemyGround());
                goal.evaluation.addEvaluator(new IsClimbDelayEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsInEnemyExistAreaClimbAttack { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion



            #region 降下
            //疑似予約
            {
                // Grab(false) mirrors GotoClimb(false) and differs only in the IsInverse setting
                // of IsInEnemyExistAreaClimbAttack.
                var goal = new Grab(false);
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetBeamEnemyGround());
                goal.evaluation.addEvaluator(new IsClimbDelayEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });
                goal.evaluation.addEvaluator(new IsInEnemyExistAreaClimbAttack { IsInverse = false });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion



            #region 地上降下
            //疑似予約
            {
                // Descend requires IsBeam without inversion, while most goals here invert it, and
                // it has no IsDamage check.
                var goal = new Descend();
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsBeam());
                goal.evaluation.addEvaluator(new IsDescendDelayEnd());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion


            #endregion



            #region 攻撃
            #region 連撃

            {
                var goal = new Combo();
                // Combo accepts a target inside a 120-degree Front cone and within DistanceMid,
                // wider than the 90-degree cone used by Turn.
                goal.evaluation.addEvaluator(new Front(to, 120.0F));
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceMid, false));
                goal.evaluation.addEvaluator(new IsComboDelayEnd());
                goal.evaluation.addEvaluator(new IsMoveIdleTurnClimb());
                goal.evaluation.addEvaluator(new IsTargetBeamEnemyGround { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                // IsPreCombo shares its name with the MyAction flag that processOwn raises when it
                // arms a combo.
                goal.evaluation.addEvaluator(new IsPreCombo());


                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion
            #region 近接

            {
                // AttackShort inverts both IsTargetBeamEnemyGround and IsTargetGroundEnemyBeam,
                // and it is limited to DistanceShort.
                var goal = new AttackShort();
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceShort, false));
                goal.evaluation.addEvaluator(new IsAttackDelayEnd());
                goal.evaluation.addEvaluator(new IsMoveIdleTurnClimb());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetBeamEnemyGround { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetGroundEnemyBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsAttackBeam());
                goal.evaluation.addEvaluator(new IsAttackDirection());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

            #region 近接掴み

            {
                // AttackShortGrab requires IsBattleStatusGrab without inversion, whereas the other
                // attacks invert it. The inverted Back(to, 90) check leaves out targets within the
                // 90-degree rear check.
                var goal = new AttackShortGrab();
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceShortGrab, false));
                goal.evaluation.addEvaluator(new Back(to, 90.0F) { IsInverse = true });
                goal.evaluation.addEvaluator(new IsAttackDelayEnd());
                goal.evaluation.addEvaluator(new IsIdleGrab());
                goal.evaluation.addEvaluator(new IsBattleStatusGrab());
                goal.evaluation.addEvaluator(new IsAttackDirection());
                goal.evaluation.addEvaluator(new IsTargetBeam());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

            #region 近接立ち止まり

            {
                // AttackShortStand has only three evaluators and is the only attack that requires
                // IsTremorsEnd without inversion.
                var goal = new AttackShortStand();
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceShortStand, false));
                goal.evaluation.addEvaluator(new IsAttackDelayEnd());
                goal.evaluation.addEvaluator(new IsTremorsEnd());

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

            #region 中距離

            {
                var goal = new AttackMid();
                // The OutRange on DistanceShort and InRange on DistanceMid limit AttackMid to
                // targets farther than DistanceShort but within DistanceMid, which keeps it apart
                // from AttackShort.
                goal.evaluation.addEvaluator(new OutRange(to, MyThink.BattleDirective.battle.DistanceShort, false));
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceMid, false));
                goal.evaluation.addEvaluator(new IsAttackDelayEnd());
                goal.evaluation.addEvaluator(new IsMoveIdleTurnClimb());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetBeamEnemyGround { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetGroundEnemyBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsAttackBeam());
                goal.evaluation.addEvaluator(new IsAttackDirection());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

            #region 遠距離

            {
                // AttackMidBeam requires IsTargetGroundEnemyBeam without inversion, the case that
                // AttackShort and AttackMid both invert.
                var goal = new AttackMidBeam();
                goal.evaluation.addEvaluator(new InRange(to, MyThink.BattleDirective.battle.DistanceMidBeam, false));
                goal.evaluation.addEvaluator(new IsAttackDelayEnd());
                goal.evaluation.addEvaluator(new IsMoveIdleTurnClimb());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTargetGroundEnemyBeam());
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsAttackBeam());
                goal.evaluation.addEvaluator(new IsAttackDirection());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });
                
                SubGoalUpdater.addInterruptGoal(goal);
            }                                
            #endregion
            #endregion

            #region 掴み待機            
            {
                // GrabActionBase needs the grab battle status and IsIdleGrab, the same pair
                // AttackShortGrab checks.
                var goal = new GrabActionBase();
                goal.evaluation.addEvaluator(new IsBattleStatusGrab());
                goal.evaluation.addEvaluator(new IsIdleGrab());
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true});

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

            {
                // Turn is given Context.Target directly rather than the shared AITarget, and it
                // applies when the target is outside the 90-degree Front check.
                var goal = new Turn(Context.Target);
                goal.evaluation.addEvaluator(new Front(to, 90.0F) { IsInverse = true });
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                goal.evaluation.addEvaluator(new IsBattleStatusGrab { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTurnDelayEnd());

                SubGoalUpdater.addInterruptGoal(goal);
            }

            #region 追跡
            {
                var goal = new FollowBase();
                // OutRange on DistanceMid is the counterpart of the InRange on DistanceMid used by
                // Combo and AttackMid.
                goal.evaluation.addEvaluator(new OutRange(to, MyThink.BattleDirective.battle.DistanceMid, false));
                goal.evaluation.addEvaluator(new IsMoveIdle());
                goal.evaluation.addEvaluator(new IsBeam { IsInverse = true });
                goal.evaluation.addEvaluator(new IsTremorsEnd { IsInverse = true });

                SubGoalUpdater.addInterruptGoal(goal);
            }
            #endregion

        }

        /// <summary>
        /// Returns true on both paths.
        /// </summary>
        protected override bool processOwn()
        {
            // Death of this unit or the isPLDead case sends the fail event before any combo logic.
            if (MyStatus.IsDead || MyAction.isPLDead())
            {
                sendFailEvent();
                return true;
            }
            // A combo is armed only when the combo delay timer is not moving and ComboState is 0.
            if (!MyAction.ComboDelayTimer.isMove && MyAction.ComboState == 0)
            {
                // IsBurnEnd is checked first, so after it is set the second combo settings apply
                // whatever IsTutorialEnd holds.
                if (MyAction.IsBurnEnd)
                {
                    if (MyStatus.AngerRate >= MyThink.BattleDirective.battle.ComboCountSecondAngerRate)
                    {
                        MyAction.ComboCount = MyThink.BattleDirective.battle.ComboCountSecond;
                        // A ComboCount of 0 is still written, but ComboState stays 0, so the check
                        // repeats on the next call.
                        if (MyAction.ComboCount != 0)
                        {
                            MyAction.IsPreCombo = true;
                            // Raising ComboState from 0 to 1 closes the gate above until
                            // ComboState is 0 again.
                            MyAction.ComboState++;
                        }
                    }
                }
                else
                {
                    {
                        if (MyAction.IsTutorialEnd)
                        {
                            // Before IsBurnEnd is set, IsTutorialEnd picks the first settings here
                            // and the tutorial settings in the else branch, each with its own
                            // anger threshold.
                            if (MyStatus.AngerRate >= MyThink.BattleDirective.battle.ComboCountFirstAngerRate)
                            {
                                MyAction.ComboCount = MyThink.BattleDirective.battle.ComboCountFirst;
                                if (MyAction.ComboCount != 0)
                                {
                                    MyAction.IsPreCombo = true;
                                    MyAction.ComboState++;
                                }
                            }
                        }
                        else
                        {
                            // If AngerRate is below the threshold, no state changes and the test
                            // runs again on later calls.
                            if (MyStatus.AngerRate >= MyThink.BattleDirective.battle.ComboCountTutorialAngerRate)
                            {
                                MyAction.ComboCount = MyThink.BattleDirective.battle.ComboCountTutorial;
                                if (MyAction.ComboCount != 0)
                                {
                                    MyAction.IsPreCombo = true;
                                    MyAction.ComboState++;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

    }
}
