/*
 * Drives the blown-away reaction of an Em4000 enemy as a chain of motion tags. request switches
 * the damage and guard layers to empty motion, resets the step counter and picks one of three
 * start tags. The Run handler then moves from start to end to standup, or ends the action. Start
 * tags can be cut short once landing is checked and ground is found. While the leg is intact,
 * LateRun keeps the vertical-to-ground setting in step with status and Exit switches it off.
 */
using System;
using via;
using via.motion;

namespace app
{
    namespace Em4000
    {
    namespace Action
    {
        public class BlownAway : Base
        {
            /// <summary>
            /// Read from actionCode.Type in request. Down starts from the face-up or face-down
            /// variant, and Normal starts from DamageBlownAwayStart unless a leg is lost.
            /// </summary>
            public enum Type
            {
             Normal,
             Down,
            }
			public override int ID { get { return 19; } }
			public override int Category { get { return 3; } }
			public override uint commandID { get { return Command.Em4000CommandID.BlownAway; } }
			/// <summary>
			/// Cap passed to stepBlownAwayVariables together with currentStep. The end clip of a
			/// normal or crawl start is requested only when that call returns true.
			/// </summary>
			private readonly int maxSteps = 2;
			/// <summary>
			/// Reset to 0 in every request and passed by reference, so stepBlownAwayVariables can
			/// advance it across Run calls.
			/// </summary>
			private int currentStep;
			public override bool request(ActionCode actionCode)
			{
				// mdd相性が悪いので
				motion.changeMotionAppToEmpty(Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
				motion.changeMotionAppToEmpty(Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);

				currentStep = 0;
				IsAutoActionEnd = false;
				enemyActionController.applyBlownAwayVariables();
				enemyActionController.lookAtController.forbid = false;
				RequestParam.InterpolationFrame = 3.0f;
				// The lost-leg check comes first, so a crawling enemy takes the crawl start even
				// when Type is Down.
				if (myStatus.isLostLeg)
				{
					return requestEasyAction(Em4000ActionTag.CrawlDamageBlownAwayStart);
				}
				else if (actionCode.Type == (int)Type.Down)
				{
					// Example: Type Down with faceDirection Up requests
					// BlownAwayFaceUpStartForDown, and any other face direction gets the face-down
					// start.
					return requestEasyAction(myActionController.battleCondition.faceDirection == Em4000ActionController.FaceDirectionType.Up ?
						Em4000ActionTag.BlownAwayFaceUpStartForDown : Em4000ActionTag.BlownAwayFaceDownStartForDown);
				}
				else
				{
					return requestEasyAction(Em4000ActionTag.DamageBlownAwayStart);
				}
			}

			public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
			{
				param.Hashes.Add(Em4000ActionTag.Standup);
				param.Hashes.Add(Em4000ActionTag.CrawlStandup);
				param.Hashes.Add(Em4000ActionTag.DamageBlownAwayStart);
				param.Hashes.Add(Em4000ActionTag.DamageBlownAwayEnd);
				param.Hashes.Add(Em4000ActionTag.CrawlDamageBlownAwayStart);
				param.Hashes.Add(Em4000ActionTag.CrawlDamageBlownAwayEnd);
				param.Hashes.Add(Em4000ActionTag.BlownAwayFaceUpStartForDown);
				param.Hashes.Add(Em4000ActionTag.BlownAwayFaceUpEndForDown);
				param.Hashes.Add(Em4000ActionTag.BlownAwayFaceDownStartForDown);
				param.Hashes.Add(Em4000ActionTag.BlownAwayFaceDownEndForDown);
				param.Enter = (arg) =>
				{
					// Pushback is cleared on every tag entry and turned back on only for the four
					// start tags, so end and standup tags run with it off.
					enemyActionController.setPushBackNormal(false);
					if (arg.TagHash == Em4000ActionTag.BlownAwayFaceUpStartForDown ||
						arg.TagHash == Em4000ActionTag.BlownAwayFaceDownStartForDown ||
						arg.TagHash == Em4000ActionTag.DamageBlownAwayStart ||
						arg.TagHash == Em4000ActionTag.CrawlDamageBlownAwayStart)
					{
						enemyActionController.setPushBackNormal(true);
					}
				};
				param.Run = (arg) =>
				{
					// Reset on each Run call, so the 5-frame blend chosen in a landing branch
					// applies only to the request made in that same call.
					RequestParam.InterpolationFrame = 3.0f;
					if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						if (arg.TagHash == Em4000ActionTag.DamageBlownAwayStart)
						{
							if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
							{
								requestEasyAction(Em4000ActionTag.DamageBlownAwayEnd);
							}
						}
						else if (arg.TagHash == Em4000ActionTag.CrawlDamageBlownAwayStart)
						{
							if (myStatus.isNeedTransitionToNext == false)
							{
								isActionEnd = true;
							}
							else if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
							{
								requestEasyAction(Em4000ActionTag.CrawlDamageBlownAwayEnd);
							}
						}
						else if (arg.TagHash == Em4000ActionTag.Standup ||
								 arg.TagHash == Em4000ActionTag.CrawlStandup)
						{
							isActionEnd = true;
						}
						else if (arg.TagHash == Em4000ActionTag.BlownAwayFaceUpStartForDown)
						{
							requestEasyAction(Em4000ActionTag.BlownAwayFaceUpEndForDown);
						}
						else if (arg.TagHash == Em4000ActionTag.BlownAwayFaceDownStartForDown)
						{
							requestEasyAction(Em4000ActionTag.BlownAwayFaceDownEndForDown);
						}
						else if (arg.TagHash == Em4000ActionTag.DamageBlownAwayEnd ||
								arg.TagHash == Em4000ActionTag.BlownAwayFaceUpEndForDown ||
								arg.TagHash == Em4000ActionTag.BlownAwayFaceDownEndForDown)
						{
							// After an end clip, an enemy that has lost a leg stays down and the
							// action ends. Otherwise it stands up, and the action ends when the
							// Standup clip finishes.
							if(myStatus.isLostLeg)
							{
								isActionEnd = true;
							}
							else
							{
								requestEasyAction(Em4000ActionTag.Standup);
							}
						}
						else if (arg.TagHash == Em4000ActionTag.CrawlDamageBlownAwayEnd)
						{
							if (myStatus.isNeedTransitionToStandup)
							{
								requestEasyAction(Em4000ActionTag.CrawlStandup);
							}
							else 
							{
								isActionEnd = true;
							}
						}
					}
					else if (arg.TagHash == Em4000ActionTag.BlownAwayFaceUpStartForDown)
					{
						// Before the start clip ends, landing on found ground cuts straight to the
						// matching end clip with a longer 5-frame blend. The face-up and face-down
						// starts skip the step counter, while the normal and crawl starts still
						// need stepBlownAwayVariables to return true.
						if (myStatus.isCheckLanding)
						{
							if (enemyActionController.isFoundGround())
							{
								RequestParam.InterpolationFrame = 5.0f;
								requestEasyAction(Em4000ActionTag.BlownAwayFaceUpEndForDown);
							}
						}
					}
					else if (arg.TagHash == Em4000ActionTag.BlownAwayFaceDownStartForDown)
					{
						if (myStatus.isCheckLanding)
						{
							if (enemyActionController.isFoundGround())
							{
								RequestParam.InterpolationFrame = 5.0f;
								requestEasyAction(Em4000ActionTag.BlownAwayFaceDownEndForDown);
							}
						}
					}
					else if (arg.TagHash == Em4000ActionTag.DamageBlownAwayStart)
					{
						if (myStatus.isCheckLanding && enemyActionController.isFoundGround())
						{
							if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
							{
								RequestParam.InterpolationFrame = 5.0f;
								requestEasyAction(Em4000ActionTag.DamageBlownAwayEnd);
							}
						}
					}
					else if (arg.TagHash == Em4000ActionTag.CrawlDamageBlownAwayStart)
					{
						if (myStatus.isCheckLanding && enemyActionController.isFoundGround())
						{
							if (myActionController.stepBlownAwayVariables(maxSteps, ref currentStep))
							{
								RequestParam.InterpolationFrame = 5.0f;
								requestEasyAction(Em4000ActionTag.CrawlDamageBlownAwayEnd);
							}
						}
					}
				};
				param.LateRun = (arg) =>
				{
					// Skipped when a leg is lost, so a crawling enemy's vertical-to-ground setting
					// is left untouched here and in Exit.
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
