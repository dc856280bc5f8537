/*
 * Two conditions read wall flags from the Em2000ActionController cached in setup. One passes when
 * checkWallBetweenTarget is false. The other passes only when all five flags (front, back, left,
 * right and between-target) are false.
 */
namespace app.Em2000.Evaluator
{
    public class IsNoWallBetweenTarget : app.AI.CommonEvaluator.ConditionBase
    {
        Em2000ActionController MyAction;

        public override void setup()
        {
			base.setup();
            MyAction = this.Context.GameObject.getComponent<Em2000ActionController>();
        }

        protected override bool condition()
        {
            // setup must run first, since MyAction is fetched there with getComponent.
            return (MyAction.checkWallBetweenTarget == false);
        }
    }
    public class IsNoWallOnFrontBack : app.AI.CommonEvaluator.ConditionBase
    {
        Em2000ActionController MyAction;

        public override void setup()
        {
			base.setup();
            MyAction = this.Context.GameObject.getComponent<Em2000ActionController>();
        }

        protected override bool condition()
        {
            return (MyAction.isFowardWall == false) &&  (MyAction.isBackWall == false) && (MyAction.isWallBetweenTargetLeft == false) && (MyAction.isWallBetweenTargetRight == false) && (MyAction.isWallBetweenTarget == false);

        }
    }
}
