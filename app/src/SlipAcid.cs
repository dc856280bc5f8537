/*
 * Plays an Em4000 enemy slipping on acid. request starts the crawl or stand slip depending on
 * whether a leg is lost. Run steers toward the move direction on each call, switches to the
 * matching end clip once isSlippingAcid is false, and ends the action when that end clip finishes.
 */
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class SlipAcid : Base
            {
			    public override int ID { get { return 22; } }
			    public override int Category { get { return 3; } }
                public override bool request(ActionCode actionCode)
				{
					IsAutoActionEnd = false;
					if (myStatus.isLostLeg)
					{
						return requestEasyAction(Em4000ActionTag.SlipAcidCrawl);
					}
					return requestEasyAction(Em4000ActionTag.SlipAcidStand);
				} 

				public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
				{
					param.Hashes.Add(Em4000ActionTag.SlipAcidStand);
					param.Hashes.Add(Em4000ActionTag.SlipAcidStandEnd);	
					param.Hashes.Add(Em4000ActionTag.SlipAcidDownFaceUp);
					param.Hashes.Add(Em4000ActionTag.SlipAcidDownFaceUpEnd);   
					param.Hashes.Add(Em4000ActionTag.SlipAcidDownFaceDown);
					param.Hashes.Add(Em4000ActionTag.SlipAcidDownFaceDownEnd);
					param.Hashes.Add(Em4000ActionTag.SlipAcidCrawl);
					param.Hashes.Add(Em4000ActionTag.SlipAcidCrawlEnd);
					param.Enter = (arg) =>
					{
						enemyActionController.setPushBackNormal(false);
					};
					param.Run = (arg) =>
					{						
						// Homing uses the crawl or stand circle value from the movement directive,
						// chosen again on every call from the current leg state.
						updateHomingToMoveDirection(myStatus.isLostLeg ? myThink.battleDirective.movement.naviCircleValueForCrawl : myThink.battleDirective.movement.naviCircleValueForStand);
						// The end tag follows the leg state at this moment, not the tag being
						// played.
						if (myActionController.isSlippingAcid == false)
						{
							if (myStatus.isLostLeg)
							{
								requestEasyAction(Em4000ActionTag.SlipAcidCrawlEnd);
							}
							else
							{
								requestEasyAction(Em4000ActionTag.SlipAcidStandEnd);
							}
						}

						if (MotionMgr.isMotionEnd(arg.LayerIndex))
						{
							if (arg.TagHash == Em4000ActionTag.SlipAcidCrawlEnd ||
								arg.TagHash == Em4000ActionTag.SlipAcidStandEnd)
							{
								isActionEnd = true;
							}
						}
					};
				}
            }
        }
    }
}
