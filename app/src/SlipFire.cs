/*
 * Plays an Em4000 enemy slipping in fire as the single SlipFireCrawl tag. On every Run call it
 * steers with the crawl or stand circle value from the movement directive, depending on whether a
 * leg is lost.
 */
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class SlipFire : Base
            {
			    public override int ID { get { return 21; } }
			    public override int Category { get { return 3; } }
                /// <summary>
                /// Unlike the acid slip, IsAutoActionEnd is left unchanged here, and the crawl clip
                /// is used whatever the leg state.
                /// </summary>
                public override bool request(ActionCode actionCode)
				{
					return requestEasyAction(Em4000ActionTag.SlipFireCrawl);
				} 

				public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
				{
					param.Hashes.Add(Em4000ActionTag.SlipFireCrawl);   
					param.Enter = (arg) =>
					{
						enemyActionController.setPushBackNormal(false);
					};
					param.Run = (arg) =>
					{
						updateHomingToMoveDirection(myStatus.isLostLeg ? myThink.battleDirective.movement.naviCircleValueForCrawl : myThink.battleDirective.movement.naviCircleValueForStand);
					};
				}
            }
        }
    }
}
