/*
 * Starts one of two synced grapples with the target. The safe space around the grapple is set up
 * before requestGrapple is called.
 */
namespace app
{
    namespace Em3100.Action
    {
        public class Grapple : Base
        {
            private EnemyGrappleBase MyGrapple;

            public enum Type
            { 
                FFDeathGrapple,
                FallDownGrapple,
            }
            public override int ID { get { return (int)ActionNo.Grapple; } }

            public override void setup(via.GameObject owner, CommandActionController actionController)
            {
                base.setup(owner, actionController);

                MyGrapple   = Owner.getComponent<EnemyGrappleBase>();
            }

            /// <summary>
            /// Grapples can't be interrupted; only isActionEnd allows the next action.
            /// </summary>
            public override bool isPermitToNext(ActionCode next)
            {
                return isActionEnd;
            }

            public override bool request(ActionCode actionCode)
            {
                switch ((Type)actionCode.Type)
                {
                    case Type.FFDeathGrapple:
                        // Safe space for FFDeathGrapple: direction and position, values 0.3 and
                        // 0.5, 3 units along Z, zero second offset, 180 degrees. The constraint
                        // mode is PlayerToEnemy.
                        MyGrapple.setupSafeSpaceParam(GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition, 0.3f, 0.5f, via.vec3.AxisZ * 3.0f, via.vec3.Zero, via.math.deg2rad(180.0f), GrappleBase.SafeSpaceParam.BaseObjectType.Default);
                        return requestGrapple(Target, "FFDeathGrapple", EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade, GrappleBase.ConstModeType.PlayerToEnemy, true);

                    case Type.FallDownGrapple:
                        // Differs from FFDeathGrapple only in the second vector, one unit back
                        // along -Z, and in using EnemyToPlayer.
                        MyGrapple.setupSafeSpaceParam(GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition, 0.3f, 0.5f, via.vec3.AxisZ * 3.0f, via.vec3.AxisZ * -1.0f, via.math.deg2rad(180.0f), GrappleBase.SafeSpaceParam.BaseObjectType.Default);
                        return requestGrapple(Target, "FallDownGrapple", EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade, GrappleBase.ConstModeType.EnemyToPlayer, true);

                    // An unknown Type requests nothing and reports failure.
                    default:
                        return false;
                }
            }
        }
    }
}
