/*
 * Runs the Em8100 grab in one of five directions. request maps the requested Type to a direction
 * tag, and all five tags share the handlers set up in registerProcess. Enter picks the nearest
 * enemy exist zone group and sets TurnDirection from where that group lies relative to the nearest
 * climb point. It also builds a target position and rotation for _PosLerp and records whether the
 * grab is on EMClimb. Run then advances the lerp each frame and marks the action ended at the
 * sequence end.
 */
using app.Command;//Em8100_Command
using via;//Vector

namespace app.Em8100.Action
{
    public class Grab : Base
    {
        /// <summary>
        /// Direction of the grab. request compares actionCode.Type against these values and picks
        /// the matching Grab tag. Any other value makes request return false without requesting
        /// anything.
        /// </summary>
        public enum Type
        {
            Front,
            Right,
            Left,
            BackR,
            BackL,
        }

        //引き上げ時、タゲの方を向く
        private vec3 _PosLerpPos;
        /// <summary>
        /// Target rotation for the pull-up. Enter builds it from the XZ direction between the
        /// nearest zone group and EMClimbNearPos, then turns it by the grab direction.
        /// </summary>
        private Quaternion _PosLerpQuat;
        private PosLerp _PosLerp = new PosLerp();
        /// <summary>
        /// Time passed to _PosLerp.set along with the target position and rotation. Nothing here
        /// changes it from 0.5.
        /// </summary>
        private float _PosLerpStartTime = 0.5f;

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.Grab;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return Em8100CommandID.Grab;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            //Grab
            if (actionCode.Type == (int)Type.Front)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabF;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Right)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Left)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.BackR)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabBR;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.BackL)
            {
                RequestParam.TagHash = Em8100ActionTag.GrabBL;
                RequestParam.CommandID = commandID;
                RequestParam.RotateSpeed = 200.0f;
                return requestAction();
            }

            return false;
        }

        //---------------------------------------------------//
        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // All five direction tags share one set of handlers, so Enter tells them apart by
            // arg.TagHash.
            param.Hashes.Add(Em8100ActionTag.GrabF);
            param.Hashes.Add(Em8100ActionTag.GrabR);
            param.Hashes.Add(Em8100ActionTag.GrabL);
            param.Hashes.Add(Em8100ActionTag.GrabBR);
            param.Hashes.Add(Em8100ActionTag.GrabBL);

            //------------//
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                MyMovementController.IsAdjust = false;
                MyMovementController.IsUseGravity = false;
                MyThink.BattleStatus = Em8100Think.Status.Grab;

                //EnenyExistZoneのGroup変更（直近のもの）
                MyAction.EnemyExistZoneGroup = MyAction.EnemyExistZone.findNearlyEnemyExist(Owner);

                //引き上げ時、タゲの方を向くように
                var climbNearPos = MyAction.EMClimbNearPos;
                var climbNearPosPoint = climbNearPos.Transform.Position;
                var zoneGroupPosPoint = MyAction.EnemyExistZoneGroup.GameObject.Transform.Position;
                // TurnDirection is a pure Y-axis rotation taken from the XZ angle of the vector
                // running from the zone group to the climb point, so the heights of both points
                // are ignored.
                MyAction.TurnDirection = quaternion.makeRotationAxis(vec3.AxisY,MathEx.xzAngleRad(climbNearPosPoint - zoneGroupPosPoint));

                //引き上げ時の方向取得
                _PosLerpPos = new vec3(MyAction.EnemyExistZoneGroup.GameObject.Transform.Position.x, Owner.Transform.Position.y, MyAction.EnemyExistZoneGroup.GameObject.Transform.Position.z);
                var rot_x90 = quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(90.0f));//右に90度
                var rot_m90 = quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(-90.0f));//左に90度
                var rot_180 = quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(180.0f));//180度

                //向きをつくる
                var findTurnDir = quaternion.makeRotationAxis(vec3.AxisY, MathEx.xzAngleRad(climbNearPosPoint - zoneGroupPosPoint));
                //z Front
                if (arg.TagHash == Em8100ActionTag.GrabF)
                {
                    // Front uses the base facing as is. The branches below compose it with a Y
                    // rotation of +90 degrees for GrabR and -90 for GrabL. The final else gives
                    // both GrabBR and GrabBL a 180 degree turn.
                    _PosLerpQuat = findTurnDir;
                }
                //x Right
                else if (arg.TagHash == Em8100ActionTag.GrabR)
                {
                    _PosLerpQuat = findTurnDir * rot_x90;
                }
                //-x Left
                else if (arg.TagHash == Em8100ActionTag.GrabL)
                {
                    _PosLerpQuat = findTurnDir * rot_m90;
                }
                //z Back
                else
                {
                    _PosLerpQuat = findTurnDir * rot_180;
                }

                // The target position takes the zone group's x and z but keeps the owner's current
                // y, so the lerp changes horizontal placement and facing, not height.
                _PosLerp.set(Owner.Transform, _PosLerpPos, _PosLerpQuat, _PosLerpStartTime);

                //Player吊り上げとEMClimbの吊り上げNodeは分ける。
                if (MyAction.EMClimbNearPos == MyAction.EMClimb)
                {
                    // True only when the nearest climb point is the same object as EMClimb. Any
                    // other nearest point sets it false, so the flag is recomputed on every Enter.
                    MyAction.IsGrabEMClimb = true;
                }
                else
                {
                    MyAction.IsGrabEMClimb = false;
                }

            };

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // The action is marked ended here, but the lerp update below still runs on this
                // same frame.
                if (isSeqEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }

                // Advances the lerp that Enter set up. This runs on every Run frame, both before
                // and after the sequence end.
                _PosLerp.update();
            };
        }

        //---------------------------------------------------//
        public override void end()
        {
            base.end();
        }

    }
}
