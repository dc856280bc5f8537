/*
 * Plays the chance-counter reaction of an Em4000 enemy. request clears the damage and guard
 * layers, applies damage variables and starts the ChanceCounter tag. Run moves on to
 * ChanceCounterStandup when status asks for a standup, and ends the action when a clip finishes or
 * a configured cancel condition is met. LateRun and Exit manage the vertical-to-ground setting
 * while the leg is intact.
 */
using System;
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class ChanceCounter : Base
            {
			    public override int ID { get { return 20; } }
			    public override int Category { get { return 3; } }
			    public override uint commandID
				{
					get { return Command.Em4000CommandID.ChanceCounter; }
				}

				public override bool request(ActionCode actionCode)
				{
					// mdd相性が悪いので
					motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
					motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

					IsAutoActionEnd = false;
					enemyActionController.lookAtController.forbid = false;
					enemyActionController.applyDamageVariables();
					RequestParam.InterpolationFrame = 3.0f;
					return requestEasyAction(Em4000ActionTag.ChanceCounter);
				}

				public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
				{
					param.Hashes.Add(Em4000ActionTag.ChanceCounter);
					param.Hashes.Add(Em4000ActionTag.ChanceCounterStandup);
					param.Enter = (arg) =>
					{
						enemyActionController.setPushBackNormal(false);
					};
					param.Run = (arg) =>
					{
						// When a clip ends, the standup is chained only from a tag other than
						// ChanceCounterStandup, so the standup clip finishing always ends the
						// action.
						if (MotionMgr.isMotionEnd(arg.LayerIndex))
						{
							if (arg.TagHash != Em4000ActionTag.ChanceCounterStandup &&
								myStatus.isNeedTransitionToStandup)
							{
								requestAction(Em4000ActionTag.ChanceCounterStandup);
							}
							else
							{
								isActionEnd = true;
							}
						}

						// These cancel checks run on every Run call, not only at clip end, once
						// the standup tag is playing or a standup is needed. If the cancel
						// sequence is enabled, the action ends when either the near-player timing
						// holds within nearPlayerRange or the attack-permit timing holds.
						if (arg.TagHash == Em4000ActionTag.ChanceCounterStandup ||
							myStatus.isNeedTransitionToStandup)
						{
							if (myThink.battleDirective.chanceCounter.isUseCancelSequence)
							{
								if (myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, myThink.battleDirective.chanceCounter.nearPlayerRange) ||
									myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
								{
									isActionEnd = true;
								}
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
