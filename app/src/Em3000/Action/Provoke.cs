/*
 * Turns an Em3000 enemy to face the player while its provoke motion plays. Enter computes a
 * yaw-only rotation toward the player and hands it to an interpolator, and Run steps that
 * interpolator. Damage and death requests may interrupt the action.
 */
namespace app.Em3000.Action
{
    public class Provoke : Base
    {
        // アクションの登録用のID
        public override int ID
        {
            get { return (int)ActionNo.Provoke; }
        }

        // コマンド識別ID
        public override uint commandID
        {
            get { return Command.Em3000CommandID.Provoke; }
        }

        private PosLerp _PosLerp = new PosLerp();
        private via.Quaternion _PosLerpQuat;
        private float _PosLerpTime = 0.3f;

        public override bool isPermitToNext(ActionCode next)
        {
            // Damage and Dead requests may cut this action short; any other action falls back to
            // the base rule.
            if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Dead)
            {
                return true;
            }
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em3000ActionTag.Provoke;

            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.Provoke);

            param.Enter = (arg) => {
                var p = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                // With no player, Enter returns before set is called, so the interpolator keeps
                // whatever target it already had.
                if (p == null)
                {
                    return;
                }

                via.vec3 playerPos = p.Transform.Position;
                via.vec3 myPos = Owner.Transform.Position;
                // The angle of the owner-to-player vector in the XZ plane becomes a rotation about
                // the Y axis, so only the facing changes; the owner turns over 0.3.
                _PosLerpQuat = via.quaternion.makeRotationAxis(via.vec3.AxisY, MathEx.xzAngleRad(playerPos - myPos));
                _PosLerp.set(Owner.Transform, _PosLerpQuat, _PosLerpTime);
            };
            param.Run = (arg) =>
            {
                // Steps the rotation toward _PosLerpQuat on each Run call of the Provoke tag.
                _PosLerp.update();
                return;
            };
        }

        public override void end()
        {
            base.end();
        }
    }
}
