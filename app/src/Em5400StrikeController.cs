/*
 * Strike handling that lets a hit become a grab only during action 15, the lunge that
 * GrappleToAttack requests. The target's status must also exist and not have guarded. An accepted
 * grab raises IsGrappleAttackHit, which makes the ToGrapple goal eligible to start the grab.
 */
using app;
namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5400/")]
	public class Em5400StrikeController : EnemyStrikeController
	{
		IEm5400Status MyStatus;
		Em5400Think MyThink;
		Em5400ActionController MyAction;
		protected override bool isNeedSatisfyBothHeight
		{
			get
			{
				return false;
			}
		}
		protected override void doAwake()
		{
			base.doAwake();
			MyStatus = Util.getCharacterStatus<IEm5400Status>(GameObject);
			MyThink = GameObject.getComponent<Em5400Think>();
			MyAction = GameObject.getComponent<Em5400ActionController>();
		}
		protected override bool isTransitionToGrapple(StrikeController.StrikeRecord record)
		{
			if(MyAction.myCommandActionController.currentActionNo == 15) {
				ICharacterStatus status = MyThink.targetStatus;
				if(status != null && !status.isGuardSuccess) {
					return base.isTransitionToGrapple(record);
				}
			}
			return false;
		}
		protected override void doAcceptGrapple(StrikeController.StrikeRecord record)
		{
			base.doAcceptGrapple(record);
			MyStatus.IsGrappleAttackHit = true;
		}
	}
}
