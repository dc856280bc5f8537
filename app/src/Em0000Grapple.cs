/*
 * Enemy-side grapple behavior for Em0000, whose getTargetBhvType pairs it with
 * PlayerGrappleEm0000. It extends the inherited hash tables with two motion tags, each hashed once
 * from its name by MotionDelegate.makeHash.
 */
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em0000/")]
    public class Em0000Grapple : EnemyGrappleBase
    {
        public class Hash : GrappleBase.Hash
        {
            public class Tag : GrappleBase.Hash.Tag
            {
                public static readonly uint ThrowingToLeft = MotionDelegate.makeHash("ThrowingToLeft");

                public static readonly uint HitWall = MotionDelegate.makeHash("HitWall");
            }

            public class Fsm : GrappleBase.Hash.Fsm
            {
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            return;
        }

        protected override System.Type getTargetBhvType()
        {
            return typeof(PlayerGrappleEm0000);
        }
    }
}
