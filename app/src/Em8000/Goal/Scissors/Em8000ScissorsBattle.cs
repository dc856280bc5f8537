/*
 * Sets up the Em8000 Scissors battle as layers of AI goals. Em8000ScissorsBattle registers
 * interrupt goals gated by range and state, and each of these registers its own basic goals of
 * specific attacks when it activates. Every candidate carries evaluators added through
 * evaluation.addEvaluator, and SubGoalUpdater chooses among them with the selection mode and cycle
 * set just before registration. The Zero, Short and Mid routes split the distance to the target
 * using DistanceZero, DistanceShort and DistanceMid, and each attack is further gated by
 * IsCheckAttackActionParameter with its own AttackActionType. The single-action attacks share
 * Em8000ScissorsAttackBase, which turns the target position into a stick direction limited by a
 * clamped turn rate and forwards the action's success or failure as the goal's own event.
 */
using System;
using via;
using via.render;
using via.physics;
using via.motion;
using via.navigation;
using via.hid;
using via.effect;

namespace app.Em8000.Goal.Scissors
{
	/// <summary>
	/// Top-level Scissors battle goal. All its branches are interrupt goals, and each process step
	/// also advances the rest timer.
	/// </summary>
	public class Em8000ScissorsBattle : Em8000.Goal.Scissors.Em8000ScissorsBattleBase
	{
        /// <summary>
        /// Status of the current player, looked up again through GameManager.getPlayer on every
        /// activation.
        /// </summary>
        IPlayerStatus PlayerStatus;
        protected override void activateOwn()
        {
            // Base activation runs before any goal is registered, and the inherited AITarget,
            // Context and MyThink are read only after it.
            base.activateOwn();
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameManager.getPlayer());

            // Interrupt goals are arbitrated with FirstScore on every frame, so the chosen
            // candidate can change from one frame to the next as evaluator results change.
            SubGoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.interruptGoalSelectCycle = app.AI.GoalArbitrator.Cycle.EveryFrame;
            
            // ダメージキャンセル
            app.Em8000.Goal.Scissors.Em8000ScissorsDamageCancelAttack a_01DamageCancel = new app.Em8000.Goal.Scissors.Em8000ScissorsDamageCancelAttack(AITarget.TargetObj);
            // The damage-cancel goal is registered first of the seven interrupt goals. It targets
            // the inherited AITarget's object and passes only when the DamageCancel_Swing attack
            // parameter check succeeds.
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
            // IsSameHeight measures against Context.Target with the directive's AttackHeightRange.
            // The same evaluator and range recur on the combo, Zero, Short, Mid and platform-break
            // routes, so changing that range affects all of them.
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
            // 被弾中には行わない
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage());
            a_01DamageCancel.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.DamageCancel_Swing));
            // Every interrupt goal here goes into the same SubGoalUpdater. The nested braces below
            // only scope the local variables and create no parent-child relation between goals.
            SubGoalUpdater.addInterruptGoal(a_01DamageCancel);

            {
                // 前後2択ルート
                app.Em8000.Goal.Scissors.Em8000ScissorsBattle_Combo a_02Begin = new Em8000ScissorsBattle_Combo();
                // Combo route (front/back two-way choice). Besides the height and climb/descend
                // state, it checks damage with both the Em8000 and Em3000 evaluators and requires
                // IsComboAble. Em8000ScissorsBattle_Combo then decides which attack runs.
                a_02Begin.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
                a_02Begin.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
                a_02Begin.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                a_02Begin.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                a_02Begin.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                a_02Begin.evaluation.addEvaluator(new app.Em8000.Evaluator.IsComboAble());
                SubGoalUpdater.addInterruptGoal(a_02Begin);

                {
                    // 後退させるルート
                    app.Em8000.Goal.Scissors.Em8000ScissorsRest a_02End = new Em8000ScissorsRest();
                    // Rest route (make it retreat). It is the only interrupt goal here with no
                    // height or climb/descend evaluator, and it uses OutRange on DistanceZero, the
                    // opposite of the Zero route's InRange on the same distance.
                    a_02End.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
                    a_02End.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                    a_02End.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                    a_02End.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero,false));
                    SubGoalUpdater.addInterruptGoal(a_02End);
                    
                    {
                        // Zero
                        app.Em8000.Goal.Scissors.Em8000ScissorsBattle_Zero a_03Imediate = new Em8000ScissorsBattle_Zero();
                        // Zero route. InRange on DistanceZero takes the closest band, and
                        // IsObstacle is used without IsInverse, as in the Short and Mid routes and
                        // unlike the platform-break route.
                        a_03Imediate.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
                        a_03Imediate.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
                        a_03Imediate.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero,false));
                        a_03Imediate.evaluation.addEvaluator(new app.Em3000.Evaluator.IsObstacle());
                        a_03Imediate.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
                        a_03Imediate.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                        // IsPlayerCuttedLeg with IsInverse is shared by the Zero, Short, Mid and
                        // platform-break routes.
                        a_03Imediate.evaluation.addEvaluator(new app.Em8000.Evaluator.IsPlayerCuttedLeg()  { IsInverse = true });
                        SubGoalUpdater.addInterruptGoal(a_03Imediate);

                        {
                            //Short
                            app.Em8000.Goal.Scissors.Em8000ScissorsBattle_Short a_04Short = new Em8000ScissorsBattle_Short();
                            // Short route. OutRange on DistanceZero together with InRange on
                            // DistanceShort takes the band beyond the Zero route and up to
                            // DistanceShort, so the two bands meet at DistanceZero.
                            a_04Short.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
                            a_04Short.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
                            a_04Short.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero, false));
                            a_04Short.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort, false));
                            a_04Short.evaluation.addEvaluator(new app.Em3000.Evaluator.IsObstacle());
                            a_04Short.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
                            a_04Short.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                            a_04Short.evaluation.addEvaluator(new app.Em8000.Evaluator.IsPlayerCuttedLeg()  { IsInverse = true });
                            SubGoalUpdater.addInterruptGoal(a_04Short);

                            {
                                //Mid
                                app.Em8000.Goal.Scissors.Em8000ScissorsBattle_Mid a_05Mid = new Em8000ScissorsBattle_Mid();
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
                                // Mid route. It is the only range route with a Front check (given
                                // 90.0f), and the only one of the three that also tests both
                                // IsDamage evaluators with IsInverse.
                                a_05Mid.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(AITarget, 90.0f));
                                // OutRange on DistanceShort and InRange on DistanceMid place this
                                // band just past the Short route's band.
                                a_05Mid.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort, false));
                                a_05Mid.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceMid, false));
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                                a_05Mid.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                                a_05Mid.evaluation.addEvaluator(new app.Em3000.Evaluator.IsObstacle());
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                                a_05Mid.evaluation.addEvaluator(new app.Em8000.Evaluator.IsPlayerCuttedLeg() { IsInverse = true });
                                SubGoalUpdater.addInterruptGoal(a_05Mid);

                                {
                                    // 足場破壊攻撃
                                    app.Em8000.Goal.Scissors.Em8000ScissorsBreakPlatform a_06BreakPlatform = new Em8000ScissorsBreakPlatform(MyAction.Em8000ActionStatus.BreakPlatformTarget);
                                    // Platform-break attack. Its goal receives the value
                                    // BreakPlatformTarget holds when this goal tree is built, and
                                    // IsBreakAblePlatform is the first evaluator added.
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsBreakAblePlatform());
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsClimb() { IsInverse = true });
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDescend() { IsInverse = true });
                                    // Only OutRange on DistanceShort bounds the distance, with no
                                    // upper InRange, so this band overlaps the Mid band and
                                    // everything beyond it.
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceShort, false));
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttack() { IsInverse = true });
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                                    // IsObstacle carries IsInverse here, the opposite setting from
                                    // the Zero, Short and Mid routes.
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em3000.Evaluator.IsObstacle() { IsInverse = true });
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackHeightRange));
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_BreakPlatform));
                                    a_06BreakPlatform.evaluation.addEvaluator(new app.Em8000.Evaluator.IsPlayerCuttedLeg() { IsInverse = true });
                                    SubGoalUpdater.addInterruptGoal(a_06BreakPlatform);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs on each process step. It advances the rest timer with checkUpdate(false) and
        /// returns true whatever the sub-goals do.
        /// </summary>
        protected override bool processOwn()
        {
            MyAction.Em8000ActionStatus.RestTimer.checkUpdate(false);
            return true;
        }
    }

    /// <summary>
    /// Attack set for the closest band. Once activated, it picks at random between a rear swing and
    /// a front-back attack.
    /// </summary>
    public class Em8000ScissorsBattle_Zero : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            // Only a target is required here; distance and state are left to the parent route's
            // evaluators.
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // This local AITarget hides the inherited member of the same name inside this method,
            // so the Back evaluator below measures against Context.Target.
            app.AI.AITarget AITarget = new app.AI.AITarget() { TargetObj = Context.Target };

            // Random selection on the Permitted cycle, whereas the Short, Mid and Combo sets use
            // EveryFrame.
            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Random;
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            {
                Em8000ScissorsRearAttack a_00RearAttack = new Em8000ScissorsRearAttack(Context.Target, 1.0f);
                // Every attack goal in the Zero, Short and Mid sets is gated by IsAttackAble, both
                // damage evaluators and IsKneeDownAction with IsInverse. They differ mainly in the
                // AttackActionType they check.
                a_00RearAttack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                a_00RearAttack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                a_00RearAttack.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                a_00RearAttack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                a_00RearAttack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Back_Swing));
                // Only the rear attack has a Back check (given 180.0f); the front-back attack has
                // no direction evaluator.
                a_00RearAttack.evaluation.addEvaluator(new app.AI.CommonEvaluator.Back(AITarget, 180.0f));
                SubGoalUpdater.addBasicGoal(a_00RearAttack);

                {
                    Em8000ScissorsZeroFrontBack a_01FrontBack = new Em8000ScissorsZeroFrontBack(Context.Target, 1.0f);
                    a_01FrontBack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                    a_01FrontBack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                    a_01FrontBack.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                    a_01FrontBack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                    a_01FrontBack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Back));
                    SubGoalUpdater.addBasicGoal(a_01FrontBack);

                }
            }

        }
    }

    

    /// <summary>
    /// Attack set for the band up to DistanceShort. It has five candidates chosen at random and
    /// re-arbitrated every frame.
    /// </summary>
    public class Em8000ScissorsBattle_Short : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // A fresh AITarget pointing at Context.Target is built on each activation and hides
            // the inherited AITarget inside this method.
            app.AI.AITarget AITarget = new app.AI.AITarget();
            AITarget.TargetObj = Context.Target;

            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Random;
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.EveryFrame;

            //PainStream[t]
            Em8000ScissorsShortPainStreamAttack a_01PainStream = new Em8000ScissorsShortPainStreamAttack(Context.Target, 1.0f);
            // Pain stream for the short band. It is a separate goal class from the Mid set's pain
            // stream and is checked against Short_PainStream.
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_PainStream));
            SubGoalUpdater.addBasicGoal(a_01PainStream);

            {
                //CrazySwing[t]
                Em8000ScissorsCrazySwingAttack a_02CrazySwing = new Em8000ScissorsCrazySwingAttack(Context.Target, 1.0f);
                a_02CrazySwing.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                a_02CrazySwing.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                a_02CrazySwing.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                a_02CrazySwing.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                // CrazySwing is the only Short attack that also requires IsCoreActive.
                a_02CrazySwing.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCoreActive());
                a_02CrazySwing.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Crazy_Swing));
                SubGoalUpdater.addBasicGoal(a_02CrazySwing);

                {
                    //LegCut[t]
                    Em8000ScissorsLegCutAttack a_03LegCut = new Em8000ScissorsLegCutAttack(Context.Target, 1.0f);
                    a_03LegCut.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                    a_03LegCut.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                    a_03LegCut.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                    a_03LegCut.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                    a_03LegCut.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_LegCut_Scissors));
                    SubGoalUpdater.addBasicGoal(a_03LegCut);

                    {
                        //ターン斬り
                        Em8000ScissorsTurnAttack a_04Turn = new Em8000ScissorsTurnAttack(Context.Target, 1.0f);
                        // Turn slash. Em8000ScissorsTurnAttack sets its own AttackActionType to
                        // Short_Scissors in doSetup, which matches the parameter checked here.
                        a_04Turn.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                        a_04Turn.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                        a_04Turn.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                        a_04Turn.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                        a_04Turn.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Scissors));
                        SubGoalUpdater.addBasicGoal(a_04Turn);
                        {
                            Em8000ScissorsShortFrontBlowAttack a_05FrontBlow = new Em8000ScissorsShortFrontBlowAttack(Context.Target, 1.0f);
                            // Front blow, gated on the Short_Swing attack type.
                            a_05FrontBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                            a_05FrontBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                            a_05FrontBlow.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                            a_05FrontBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                            a_05FrontBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Swing));
                            SubGoalUpdater.addBasicGoal(a_05FrontBlow);
                        }
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Attack set for the band up to DistanceMid, choosing at random among pain stream, dash
    /// scissors and dash blow. There is no precondition override, so this level adds no hasTarget
    /// check.
    /// </summary>
    public class Em8000ScissorsBattle_Mid : Em8000ScissorsBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            
            app.AI.AITarget AITarget = new app.AI.AITarget();
            AITarget.TargetObj = Context.Target;

            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Random;
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.EveryFrame;

            //PainStream[t]
            Em8000ScissorsPainStreamAttack a_01PainStream = new Em8000ScissorsPainStreamAttack(Context.Target, 1.0f);
            // The Mid pain stream uses Em8000ScissorsPainStreamAttack with Middle_PainStream, a
            // different class and type from the Short set's pain stream.
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
            a_01PainStream.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_PainStream));
            SubGoalUpdater.addBasicGoal(a_01PainStream);

            {
                //DashFrontBlow[t]
                Em8000ScissorsDashAttack a_02Dash = new Em8000ScissorsDashAttack(Context.Target, 1.0f);
                a_02Dash.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                a_02Dash.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                a_02Dash.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                a_02Dash.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                a_02Dash.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Scissors));
                SubGoalUpdater.addBasicGoal(a_02Dash);

                {
                    //HeadShot[l]
                    Em8000ScissorsDashBlowAttack a_03DashBlow = new Em8000ScissorsDashBlowAttack(Context.Target, 1.0f);
                    a_03DashBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsDamage() { IsInverse = true });
                    a_03DashBlow.evaluation.addEvaluator(new app.Em3000.Evaluator.IsDamage() { IsInverse = true });
                    a_03DashBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsAttackAble());
                    a_03DashBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsKneeDownAction() { IsInverse = true });
                    a_03DashBlow.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Swing));
                    SubGoalUpdater.addBasicGoal(a_03DashBlow);
                }

            }
            
        }
        
    }
    
    /// <summary>
    /// Combo follow-up chosen by the combo route: a back-swing combo and a plain combo, picked at
    /// random each frame.
    /// </summary>
    public class Em8000ScissorsBattle_Combo : Em8000ScissorsBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Random;
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.EveryFrame;

            // Uses the inherited AITarget, since this method declares no local one. Only the
            // combo-back goal adds InRange on DistanceZero, so beyond that distance the plain
            // combo is the only candidate left on distance grounds.
            app.Em8000.Goal.Scissors.Em8000ScissorsComboAttackBack a_00ComboBack = new Em8000ScissorsComboAttackBack(AITarget.TargetObj);
            a_00ComboBack.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Combo_SwingBack));
            a_00ComboBack.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero, false));
            SubGoalUpdater.addBasicGoal(a_00ComboBack);

            app.Em8000.Goal.Scissors.Em8000ScissorsComboAttack a_01Combo = new Em8000ScissorsComboAttack(AITarget.TargetObj);
            a_01Combo.evaluation.addEvaluator(new app.Em8000.Evaluator.IsCheckAttackActionParameter(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Combo_Swing));
            SubGoalUpdater.addBasicGoal(a_01Combo);


        }
    }

    /// <summary>
    /// Shared base for single-action attacks. It holds the target, the attack type that subclasses
    /// set in doSetup, and a turn rate in [0, 1] that limits how far the stick direction swings
    /// toward the target.
    /// </summary>
    public class Em8000ScissorsAttackBase : Em8000ScissorsBase
    {
        /// <summary>
        /// Set by subclasses in doSetup; the two subclasses here use Short_Scissors and
        /// Zero_Front_Scissors.
        /// </summary>
        public Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType AttackActionType;
        /// <summary>
        /// Fraction of the remaining turn to take. The constructors here always clamp it to [0, 1].
        /// </summary>
        protected float MyTurnRate;

        /// <summary>
        /// Defaults the turn rate to 1.0, a full turn toward the target.
        /// </summary>
        public Em8000ScissorsAttackBase(via.GameObject target)
            : this(target, 1.0f)
        {
        }

        public Em8000ScissorsAttackBase(via.GameObject target, float turnRate)
        {
            Target = target;
            // clamp01 pulls out-of-range rates back into [0, 1]. For example, 1.5 becomes 1.0 and
            // -0.2 becomes 0.0.
            MyTurnRate = MathEx.clamp01(turnRate);
        }

        /// <summary>
        /// Pass-through override, like the three below it; it adds nothing to the base behaviour.
        /// </summary>
        public override bool precondition()
        {
            return base.precondition();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }

        protected override bool processOwn()
        {
            return base.processOwn();
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        /// <summary>
        /// Picks the stick angle. Rates above 0.95 return the full angle to the target, while rates
        /// of 0.95 or lower, including exactly 0.95, go through adjustTurnRate for a partial turn.
        /// </summary>
        protected float getTargetDirectionEx()
        {
            float myTurnAngle = getTargetDirection();
            if (0.95f < MyTurnRate)
            {
                return myTurnAngle;
            }
            return adjustTurnRate(myTurnAngle);
        }


        protected float getTargetDirection()
        {
            // With no target the result is 0.0, which callers then use as an ordinary angle, not
            // as a missing value.
            if (Target != null)
            {
                // The world-space offset from this object to the target is reduced to its angle in
                // the XZ plane, so any height difference does not change the direction.
                var targetPosition = Target.Transform.Position;
                //プレイヤー向き方向
                return MathEx.xzAngleDeg(targetPosition - Context.GameObject.Transform.Position);
            }
            return 0.0f;
        }

        /// <summary>
        /// Rotates the current forward axis about Y by MyTurnRate times the angle difference from
        /// diffAngleDeg, then returns the resulting XZ angle. For example, with a difference of 90
        /// degrees and MyTurnRate 0.5, the axis turns 45 degrees; with MyTurnRate 0 it does not
        /// turn, and the current heading comes back.
        /// </summary>
        protected float adjustTurnRate(float targetAngle)
        {
            //攻撃対象がいきなり真横や真後ろになったときに一気に向くのではなく少しずつ追随させる
            float myTurnAngle = MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);
            float toTarget = MathEx.diffAngleDeg(myTurnAngle, targetAngle);
            // deg2rad is needed because the turn is built with makeRotateAxis from a value given
            // in radians, while every angle in this class is in degrees.
            float newTurnAngle = MathEx.xzAngleDeg(via.vector.transformCoord(Context.GameObject.Transform.AxisZ, via.matrix.makeRotateAxis(via.vec3.AxisY, via.math.deg2rad(toTarget * MyTurnRate))));
            return newTurnAngle;
        }
    }

    /// <summary>
    /// Single turn-slash action for the Short set, issued as one ActionWithStick aimed at the
    /// target when the goal activates.
    /// </summary>
    public class Em8000ScissorsTurnAttack : Em8000ScissorsAttackBase
    {
        public Em8000ScissorsTurnAttack(via.GameObject target)
            : this(target, 1.0f)
        {
        }

        /// <summary>
        /// Chaining to base(target) first sets the rate to 1.0. The two assignments below then
        /// replace it with the clamped turnRate given here, so this argument is the value that
        /// counts.
        /// </summary>
        public Em8000ScissorsTurnAttack(via.GameObject target, float turnRate)
            : base(target)
        {
            Target = target;
            MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Fails when there is no target, before any base check runs.
            if (!hasTarget())
            {
                return false;
            }

            return base.precondition();
        }

        protected override void doSetup()
        {
            base.doSetup();
            // Fixed attack type for this goal. It is assigned after base.doSetup, so any value the
            // base assigns is replaced.
            AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_Scissors;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            app.AI.AITarget AITarget = new app.AI.AITarget();
            AITarget.TargetObj = Context.Target;

            // FirstScore on the Permitted cycle. With only one basic goal registered, there is
            // nothing for the mode to choose between.
            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore; // そのうちランダムもありえるが、とりあえず
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            app.AI.CommonGoal.ActionWithStick SetRight = new app.AI.CommonGoal.ActionWithStick();
            SetRight.CancelableEnd = false; // 空振り情けなく終わる警戒
            SetRight.DoWaitPermitted = true;
            SetRight.ActionCode = new ActionCode(28, 2);
            // The stick direction is computed once, here at activation. Nothing in this class
            // updates it afterwards, so a moving target keeps the angle taken at this moment.
            SetRight.StickDirection = getTargetDirectionEx();

            // The action's success and failure are forwarded as this goal's own events, so the
            // parent sees the outcome of the single action.
            SetRight.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            SetRight.FailHandler += () =>
            {
                sendFailEvent();
            };

            SubGoalUpdater.addBasicGoal(SetRight);
        }
    }

    /// <summary>
    /// Same single-action pattern as Em8000ScissorsTurnAttack, with the same ActionCode; it differs
    /// only in the attack type set in doSetup.
    /// </summary>
    public class Em8000ScissorsTurnAttackZero : Em8000ScissorsAttackBase
    {
        public Em8000ScissorsTurnAttackZero(via.GameObject target)
            : this(target, 1.0f)
        {
        }

        public Em8000ScissorsTurnAttackZero(via.GameObject target, float turnRate)
            : base(target)
        {
            Target = target;
            MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            if (!hasTarget())
            {
                return false;
            }

            return base.precondition();
        }

        protected override void doSetup()
        {
            base.doSetup();
            // Zero_Front_Scissors is what sets this goal apart from the Short turn slash, since
            // the issued action is the same.
            AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Scissors;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            app.AI.AITarget AITarget = new app.AI.AITarget();
            AITarget.TargetObj = Context.Target;

            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore; // そのうちランダムもありえるが、とりあえず
            SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            app.AI.CommonGoal.ActionWithStick SetRight = new app.AI.CommonGoal.ActionWithStick();
            SetRight.CancelableEnd = false; // 空振り情けなく終わる警戒
            SetRight.DoWaitPermitted = true;
            SetRight.ActionCode = new ActionCode(28, 2);
            // As in the Short turn slash, the direction is fixed when the goal activates and is
            // not recomputed afterwards.
            SetRight.StickDirection = getTargetDirectionEx();

            SetRight.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            SetRight.FailHandler += () =>
            {
                sendFailEvent();
            };

            SubGoalUpdater.addBasicGoal(SetRight);
        }
    }

}
