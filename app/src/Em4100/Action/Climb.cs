/*
 * Climb action. A request reads the Em4100ActionPoint on battleCondition.targetClimbPoint, sets
 * the climb variation motion variable from the point's type, warps the enemy to the point and
 * requests the Climb tag under the Climb command ID. While the tag runs, press adjustment follows
 * isIgnoreTerrain and the body turns to face by the command. When the motion ends, the action ends
 * and press adjustment is restored.
 */
using app;
using via;
using via.motion;
using app.Collision;

namespace app.Em4100.Action
{
	public class Climb : app.Em4100.Action.Base
	{
	    public override int ID { get { return 21; } }
		public override uint commandID { get { return app.Command.Em4100CommandID.Climb; } }
		/// <summary>
		/// アクションをリクエストします
		/// </summary>
		/// <param name="actionCode">アクションコード</param>
		public override bool request(ActionCode actionCode)
		{
			// Auto end is off, so the action ends only when Run sees the motion finish.
			IsAutoActionEnd = false;
			// targetClimbPoint must be set, and must carry an Em4100ActionPoint, before the
			// request, because both are used without a null check. The point is cleared after the
			// warp, so each point is used by one request.
			var point = myActionController.battleCondition.targetClimbPoint.getComponent<Em4100ActionPoint>();
			MotionMgr.setIntegerToMotionVariable(Em4000MotionHash.iClimbVariation, (int)point.type);

			via.vec3 climbPoint = new via.vec3();
			climbPoint.x = myActionController.battleCondition.targetClimbPoint.Transform.Position.x;
			// Only X and Z come from the point and the enemy keeps its own height, so the warp
			// moves it horizontally and gives it the point's rotation.
			climbPoint.y = myActionController.GameObject.Transform.Position.y;
			climbPoint.z = myActionController.battleCondition.targetClimbPoint.Transform.Position.z;

			myActionController.enemyOrder.warp(climbPoint, myActionController.battleCondition.targetClimbPoint.Transform.Rotation);
			myActionController.battleCondition.targetClimbPoint = null;

			return requestAction(Em4100ActionTag.Climb, commandID, 200.0F);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.Climb);
			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
				this.enemyActionController.setPushBackNormal(false);
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
                this.myActionController.setAdjustPress(!this.myActionController.isIgnoreTerrain);
                this.updateBodyDirection(this.commandID);
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					this.isActionEnd = true;
                    // Press adjustment is forced back on at the end, because Run may have turned
                    // it off while terrain was ignored.
                    this.myActionController.setAdjustPress(true);
                }
			};
		}
	}
}
