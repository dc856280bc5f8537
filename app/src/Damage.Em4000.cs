/*
 * Handles the ordinary hit reaction of an Em4000 enemy on top of EnemyDamageAction. setup caches
 * typed views of think, status and controller. request applies damage variables and picks a crawl,
 * down or base reaction. Run may break out early by requesting action 12 to attack or 13 to move,
 * and isPermitToNext always admits those two codes.
 */
using via;
using via.motion;

namespace app
{
    namespace Em4000
    {
    namespace Action
    {
        public class Damage : EnemyDamageAction
        {
			private Em4000Think myThink;
			private Em4000Status myStatus;
			private Em4000ActionController myActionController;
            public enum Type
            {
                Normal,
                Down,
            }
			public override void setup(via.GameObject owner, CommandActionController actionController)
			{
				base.setup(owner, actionController);
				myThink = enemyThink as Em4000Think;
				myStatus = enemyStatus as Em4000Status;
				myActionController = enemyActionController as Em4000ActionController;
			}

			public override bool isPermitToNext(ActionCode next)
			{
				if (next.No == 12)
				{
					return true;
				}
				if (next.No == 13)
				{
					return true;
				}
				// Besides codes 12 and 13, a force-cancel flag in the battle condition admits any
				// next action before the base rule is consulted.
				if( myActionController.battleCondition.isForceCancel)
				{
					return true;
				}
				return base.isPermitToNext(next);
			}
            public override bool request(ActionCode actionCode)
			{
				IsAutoActionEnd = false;
				applyDamageVariable(); // 計算は必ず追加してから
				 
				// mdd相性が悪いので
				motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
				motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);
							
				enemyActionController.lookAtController.forbid = false;
				RequestParam.InterpolationFrame = 3.0f;
				
				// A lost leg takes priority over Type, so Down gets DamageForDown only for an
				// enemy still on its legs. Normal goes to the base request.
				if (myStatus.isLostLeg)
				{
					return requestEasyAction(Em4000ActionTag.CrawlDamage);
				}
				else if (actionCode.Type == (int)Type.Down)
				{
					
					return requestEasyAction(Em4000ActionTag.DamageForDown);
				}

				return base.request(actionCode);
            }

			/// <summary>
			/// The attack break-out needs a valid navigation path, counterStunValue at or above
			/// counterStunLimit, cancelAttack enabled, legs intact, the plain Damage tag and the
			/// near-player timing within rangeOverIn.y. Example: counterStunValue 2 with a limit of
			/// 3 returns false at once.
			/// </summary>
			private bool canAttack(uint tagHash)
			{
				if (myThink.navigation.currentPathInfo.valid == false)
				{
					return false;
				}
				if (myActionController.battleCondition.counterStunValue < myThink.battleDirective.cancelAttack.counterStunLimit)
				{
					return false;
				}
				if (myThink.battleDirective.cancelAttack.isUse &&
					myStatus.isLostLeg == false &&
					tagHash == MotionDelegate.makeHash("Damage") && 
					 myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.cancelAttack.rangeOverIn.y))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// The move break-out is refused on the plain Damage tag and whenever a leg is lost. It
			/// also needs a valid path, canDamageCancelMove and the far-player timing beyond
			/// rangeOverIn.y.
			/// </summary>
			private bool canMove(uint tagHash)
			{
				if (tagHash == MotionDelegate.makeHash("Damage"))
				{
					return false;
				}
				if (myStatus.isLostLeg)
				{
					return false;
				}
				if (myThink.navigation.currentPathInfo.valid == false)
				{
					return false;
				}
				if (myThink.battleDirective.movement.canDamageCancelMove == false)
				{
					return false;
				}
				if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.FarPlayer, myThink.battleDirective.cancelAttack.rangeOverIn.y))
				{
					return true;
				}
				return false;
			}
			public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
			{
				base.registerProcess(param);
				param.Hashes.Add(MotionDelegate.makeHash("Damage"));
				param.Hashes.Add(Em4000ActionTag.CrawlDamage);
				param.Hashes.Add(Em4000ActionTag.DamageForDown);
				param.Hashes.Add(Em4000ActionTag.StandupForDamage);

				param.Enter = (arg) =>
				{
					enemyActionController.setPushBackNormal(false);
				};
				param.Run = (arg) =>
				{
					// Both checks run before the clip-end check and do not exclude each other, so
					// one Run call can request 12 and then 13.
					if (canAttack(arg.TagHash))
					{
						myActionController.requestAction(new ActionCode(12));
					}
					if (canMove(arg.TagHash))
					{
						myActionController.requestAction(new ActionCode(13));
					}
					if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
 						// Any clip except DamageForDown ends the action and forgets the damage.
 						// DamageForDown instead chains to StandupForDamage, which ends the action
 						// when that clip finishes.
 						if( arg.TagHash != Em4000ActionTag.DamageForDown)
						{
							isActionEnd = true;
							enemyActionController.forgetDamage();
						}
						else
						{
							RequestParam.InterpolationFrame = 3.0f;
							requestEasyAction(Em4000ActionTag.StandupForDamage);
						}
					}
				};
				param.LateRun = (arg) =>
				{
					if (myStatus.isLostLeg == false)
					{
						enemyActionController.setVerticalToGround(myStatus.isNeedVerticalToGround);
					}
				};
				param.Exit = (arg) =>
				{
					enemyActionController.forgetDamage();
					if (myStatus.isLostLeg == false)
					{
						enemyActionController.setVerticalToGround(false);
					}
				};
			}
        }
    }
    }
}
