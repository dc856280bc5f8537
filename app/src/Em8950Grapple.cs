/*
 * Grapple for Em8950 that pairs with the player's PlayerGrappleEm8950 behaviour and handles the
 * BiteAttackGrapple motion tag. Entering that tag turns isAutoConst on, and endProcess turns it
 * off after the base cleanup, so the flag lasts from tag entry until the grapple ends.
 */
using app.Em8950;
using app.Em8950.Action;
using via;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8950/")]
    public class Em8950Grapple : app.EnemyGrappleBase
    {
        public class Hash : GrappleBase.Hash
        {
            public class Tag : GrappleBase.Hash.Tag
            {
                /// <summary>
                /// Computed once from the tag name and added to the hashes that
                /// processBiteAttackGrapple registers.
                /// </summary>
                public static readonly uint BiteAttackGrapple = MotionDelegate.makeHash("BiteAttackGrapple");
            }

            public class Fsm : GrappleBase.Hash.Fsm
            {
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            this.addProcess(processBiteAttackGrapple);
        }

        protected override System.Type getTargetBhvType()
        {
            return typeof(PlayerGrappleEm8950);
        }

        protected override void endProcess()
        {
            base.endProcess();
            // Cleared after base.endProcess, so the flag set on tag entry does not carry into the
            // next grapple.
            isAutoConst = false;
        }

        protected void processBiteAttackGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.BiteAttackGrapple);

            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                isAutoConst = true;
            };

            // Run and Exit are empty, so isAutoConst stays true until endProcess.
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
            };

            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
            };
        }
    }
}
