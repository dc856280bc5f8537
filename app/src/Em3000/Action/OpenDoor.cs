/*
 * Opens a door, normally for Type 0 or with a kick for Type 1. When a door action and a door
 * object both exist, it picks a front or back door action name by testing the owner's position
 * against the door's transform with a 180-degree check, then calls requestDoorAction. Otherwise it
 * falls back to a plain motion tag request with rotate speed 200. registerProcess adds no tags or
 * handlers, so no per-frame logic runs here.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	public class OpenDoor : Base
    {
        public override int ID
        {
            get { return 16; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.OpenDoor; }
		}

        /// <summary>
        /// Numbers 22, 24, 32 and 21 may always follow; anything else defers to the base rule.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
			if (next.No == 22)
            {
				return true;
			}
			if (next.No == 24)
            {
				return true;
			}
			if (next.No == 32)
            {
				return true;
			}
			if (next.No == 21)
            {
				return true;
			}
			return base.isPermitToNext(next);
        }
		public override bool request(ActionCode actionCode)
        {
			if (actionCode.Type == 0)
			{
				uint? tagHash;
				uint? commandID;
				float rotateSpeed;
				// The door path is taken only when both DoorAction and DoorObj are set; if either
				// is null, the code falls through to the plain OpenDoorNormal tag.
				if (this.DoorAction != null && this.MyAction.DoorObj != null)
				{
					if (MathEx.isFrontDeg(this.MyAction.DoorObj.GameObject.Transform, this.Owner.Transform.Position, 180f))
					{
						return this.requestDoorAction(this.MyAction.DoorObj.GameObject, "DoorOpenNormal_Front");
					}
					return this.requestDoorAction(this.MyAction.DoorObj.GameObject, "DoorOpenNormal_Back");
				}
				tagHash = new uint?(Em3000ActionTag.OpenDoorNormal);
				commandID = new uint?(this.commandID);
				rotateSpeed = 200f;
				this.RequestParam.TagHash = tagHash;
				this.RequestParam.CommandID = commandID;
				this.RequestParam.RotateSpeed = rotateSpeed;
				return this.requestAction();
			}
			else
			{
				if (actionCode.Type == 1)
				{
					uint? tagHash;
					uint? commandID;
					float rotateSpeed;
					// Same fallback as the normal open, using the kick door action names or the
					// OpenDoorKick tag.
					if (this.DoorAction != null && this.MyAction.DoorObj != null)
					{
						if (MathEx.isFrontDeg(this.MyAction.DoorObj.GameObject.Transform, this.Owner.Transform.Position, 180f))
						{
							return this.requestDoorAction(this.MyAction.DoorObj.GameObject, "DoorOpenKick_Front");
						}
						return this.requestDoorAction(this.MyAction.DoorObj.GameObject, "DoorOpenKick_Back");
					}
					tagHash = new uint?(Em3000ActionTag.OpenDoorKick);
					commandID = new uint?(this.commandID);
					rotateSpeed = 200f;
					this.RequestParam.TagHash = tagHash;
					this.RequestParam.CommandID = commandID;
					this.RequestParam.RotateSpeed = rotateSpeed;
					return this.requestAction();
				}
			}
			return false;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
		}

		public enum Type
		{
			Normal,
			Kick
		}
	}
}
