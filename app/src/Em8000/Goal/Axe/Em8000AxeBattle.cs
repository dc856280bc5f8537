/*
 * Builds the axe-mode battle layer of the boss AI. On activation it first runs the shared battle
 * setup, which creates AITarget and adds the follow goal. It then registers a chain of interrupt
 * goals, in order: descend, climb, grapple, combo, turn attack, rest, idle, and the zero, short
 * and mid range attacks. Each goal is gated by its own evaluators. Each frame, processOwn reports
 * failure when either side dies and otherwise holds back anger by resetting the anger timer during
 * attacks or grapples. The inherited precondition keeps this goal valid only while the battle mode
 * is Axe.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em3000;
using app.Em8000;
using app.Em8000.Evaluator;
using app.Em8000.Goal;
using app.Em8000.Goal.Axe;
using app.Em3000.Evaluator;
using app.Em3000.Goal;
using app.Em8000.Goal.Hand;
using IsWalk = app.Em8000.Evaluator.IsWalk;
using IsAttack = app.Em8000.Evaluator.IsAttack;

namespace app.Em8000.Goal.Axe
{
	public class Em8000AxeBattle : Em8000AxeBattleBase
	{
		protected override void activateOwn()
		{
			// This call must come first, because it assigns AITarget, and the range and facing
			// evaluators below capture AITarget when they are built.
			base.activateOwn();

			// The base setup already chose FirstScore, and setting it again here leaves it
			// unchanged.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// Unlike the parent goals, selection runs on the Permitted cycle rather than every
			// frame.
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

			//climb
			Em8000Descend descend = new Em8000Descend();
			// Descend and climb each require the other not to be in progress, and neither can
			// start during an attack or damage.
			descend.evaluation.addEvaluator(new IsClimb() { IsInverse = true });
			// Descend needs the boss to be inside a descend area. Climb, below, needs a climb area
			// in the same way.
			descend.evaluation.addEvaluator(new IsInDescendArea());
			descend.evaluation.addEvaluator(new IsAttack() { IsInverse = true });
			descend.evaluation.addEvaluator(new Em8000.Evaluator.IsDamage() { IsInverse = true });
			descend.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
			// The nested braces below only scope local variables. The goals are registered in the
			// order of these addInterruptGoal calls.
			SubGoalUpdater.addInterruptGoal(descend);

			{
				Em8000Climb climb = new Em8000Climb();
				climb.evaluation.addEvaluator(new IsDescend() { IsInverse = true });
				climb.evaluation.addEvaluator(new IsInClimbArea());
				climb.evaluation.addEvaluator(new IsAttack() { IsInverse = true });
				climb.evaluation.addEvaluator(new Em8000.Evaluator.IsDamage() { IsInverse = true });
				climb.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
				SubGoalUpdater.addInterruptGoal(climb);

				{
					//#GrappleFromAttack
					GrappleFromAttack grappleFromAttack = new GrappleFromAttack();
					// A grapple follows an attack that hit, but only at matching height.
					grappleFromAttack.evaluation.addEvaluator(new app.Em3000.Evaluator.IsHitAttackToGrapple());
					// The height range comes from the axe attack parameters. The same range gates
					// the combo and all three zone attacks, so a target above or below that band
					// blocks every one of them.
					grappleFromAttack.evaluation.addEvaluator(new Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleAxe.AttackParameter.AttackHeightRange));
					SubGoalUpdater.addInterruptGoal(grappleFromAttack);

					{
						//#Combo
						Combo combo = new Combo();
						// A combo needs the walking state, a pending combo flag and matching
						// height. It has no facing or distance check.
						combo.evaluation.addEvaluator(new IsWalk());
						combo.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
						combo.evaluation.addEvaluator(new Em3000.Evaluator.IsCombo());
						combo.evaluation.addEvaluator(new Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleAxe.AttackParameter.AttackHeightRange));
						SubGoalUpdater.addInterruptGoal(combo);

						{
							//#TurnBack			
							TurnAttack turnBack = new TurnAttack();
							// A turn attack is used when the target is within the rear 180 degrees
							// after an attack ends.
							turnBack.evaluation.addEvaluator(new app.AI.CommonEvaluator.Back(AITarget, 180));
							turnBack.evaluation.addEvaluator(new IsWalk());
							turnBack.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
							// IsAttackEnd splits the goals. Turn attack, rest and idle need it
							// true, while the three zone attacks need it false.
							turnBack.evaluation.addEvaluator(new IsAttackEnd());
							SubGoalUpdater.addInterruptGoal(turnBack);

							{
								//#ActionFromTurn
								Rest rest = new Rest();
								// Rest requires the target in front, no combo, and the rest delay
								// to have elapsed.
								rest.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(AITarget, 180));
								rest.evaluation.addEvaluator(new IsWalk());
								rest.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
								rest.evaluation.addEvaluator(new Em3000.Evaluator.IsCombo() { IsInverse = true });
								rest.evaluation.addEvaluator(new IsAttackEnd());
								// IsRestDelayEnd is the only evaluator that sets rest apart from
								// idle. Idle instead needs the target within DistanceZero.
								rest.evaluation.addEvaluator(new IsRestDelayEnd());
								SubGoalUpdater.addInterruptGoal(rest);

								{
									//#ZoneFormIdle
									Em3000.Goal.IdleBattle zoneFormIdle = new Em3000.Goal.IdleBattle();
									zoneFormIdle.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(AITarget, 180));
									// Idle shares its DistanceZero range with ActionZero. Only the
									// IsAttackEnd condition decides which of the two can apply.
									zoneFormIdle.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceZero));
									zoneFormIdle.evaluation.addEvaluator(new IsWalk());
									zoneFormIdle.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
									zoneFormIdle.evaluation.addEvaluator(new Em3000.Evaluator.IsCombo() { IsInverse = true });
									zoneFormIdle.evaluation.addEvaluator(new IsAttackEnd());
									SubGoalUpdater.addInterruptGoal(zoneFormIdle);

									{
										//#ZoneInAttack
										ActionZero actionZero = new ActionZero();
										// The attack bands do not overlap. Zero covers up to
										// DistanceZero, Short covers Zero to Short within a 90
										// degree front arc, and Mid covers Short to Mid. All three
										// require matching height and no attack end.
										actionZero.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceZero));
										// The zero and short attacks use IsWalkStepIn, but the mid
										// attack uses IsWalk plus IsTargetFront.
										actionZero.evaluation.addEvaluator(new IsWalkStepIn());
										actionZero.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
										actionZero.evaluation.addEvaluator(new app.Em3000.Evaluator.IsHitAttackToGrapple() { IsInverse = true });
										// IsObstacle is required here without inversion, and the
										// short attack uses it the same way.
										actionZero.evaluation.addEvaluator(new IsObstacle());
										actionZero.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });
										actionZero.evaluation.addEvaluator(new Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleAxe.AttackParameter.AttackHeightRange));
										SubGoalUpdater.addInterruptGoal(actionZero);

										{
											//#ZoneInAttack
											ActionShort actionShort = new ActionShort();
											actionShort.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(AITarget, 90));
											actionShort.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceShort));
											// Example: with DistanceZero 2 and DistanceShort 5, a
											// target at 3 fails ActionZero's InRange. It passes
											// both of ActionShort's range checks, so long as it
											// lies within the 90 degree front arc.
											actionShort.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceZero));
											actionShort.evaluation.addEvaluator(new IsWalkStepIn());
											actionShort.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
											actionShort.evaluation.addEvaluator(new app.Em3000.Evaluator.IsHitAttackToGrapple() { IsInverse = true });
											actionShort.evaluation.addEvaluator(new IsObstacle());
											actionShort.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });
											actionShort.evaluation.addEvaluator(new Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleAxe.AttackParameter.AttackHeightRange));
											SubGoalUpdater.addInterruptGoal(actionShort);

											{
												//#ZoneInAttack
												ActionMid actionMid = new ActionMid();
												actionMid.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(AITarget, 90));
												actionMid.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceMid));
												actionMid.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleAxe.BaseParameter.DistanceShort));
												// IsTargetFront is checked in addition to the 90
												// degree Front evaluator.
												actionMid.evaluation.addEvaluator(new IsTargetFront());
												actionMid.evaluation.addEvaluator(new IsWalk());
												actionMid.evaluation.addEvaluator(new Em3000.Evaluator.IsDamage() { IsInverse = true });
												actionMid.evaluation.addEvaluator(new app.Em3000.Evaluator.IsHitAttackToGrapple() { IsInverse = true });
												// The mid attack is skipped when something knockable
												// is near the front.
												actionMid.evaluation.addEvaluator(new IsNearFrontKnockable() { IsInverse = true });
												actionMid.evaluation.addEvaluator(new IsAttackEnd() { IsInverse = true });
												actionMid.evaluation.addEvaluator(new Em8000.Evaluator.IsSameHeight(Context.Target, MyThink.Em8000BattleDirective.BattleAxe.AttackParameter.AttackHeightRange));
												SubGoalUpdater.addInterruptGoal(actionMid);

											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This override does not call the base processOwn, so the player-in-room and target-lost
		/// checks of Em8000BattleBase are not made here. It always returns true, and failure is
		/// signalled only through sendFailEvent.
		/// </summary>
		protected override bool processOwn()
		{
			// Death of either side fails the battle.
			if (MyStatus.IsDead || MyAction.isPLDead())
			{
				// Returning right away skips the anger timer reset for the frame in which death is
				// detected.
				sendFailEvent();
				return true;
			}

			// Attacking or grappling resets the anger timer, so anger builds only while the boss
			// is not landing actions.
			if (this.MyStatus.IsAttack || this.MyStatus.IsGrapple)
			{
				// While the boss keeps attacking or grappling, the anger timer is reset every
				// frame. This holds off the anger increase that Em8000Base applies when that timer
				// fires.
				MyAction.Em8000ActionStatus.AngerTimer.reset();
			}

			return true;
		}
	}
}
