/*
 * Plays the Em8100 death motion. request picks one of four motion tags from the Dead.Type value,
 * and the Run handler disables the MyRequestSetCollider collider once a registered death motion
 * finishes.
 */
using System;
using via;

namespace app.Em8100.Action {
    public class Dead : Base {
        
        public override int ID {
			get {
				return 13;
			}
		}

        /// <summary>
        /// Values are compared as integers with actionCode.Type: Ground is 0, Beam 1, Grab 2 and
        /// Stand 3.
        /// </summary>
        public enum Type {
            Ground,
            Beam,
            Grab,
			Stand
        };

		public override void setup(GameObject owner, CommandActionController actionController) {
			base.setup(owner, actionController);
		}

        public class Tag {
            static public readonly uint DeadEnd = MotionDelegate.makeHash("DeadEnd");
		}
		
        public override bool request(ActionCode actionCode) {
            //アクションフラグ初期化
            isActionEnd = false;
            // Auto end is off, so the action stays active until isActionEnd is set elsewhere; the
            // Run handler here never sets it.
            IsAutoActionEnd = false;

			if(actionCode.Type == (int)Type.Ground) {
				RequestParam.TagHash = Em8100ActionTag.Dead;
				RequestParam.CommandID = commandID;
				RequestParam.RotateSpeed = 200f;
				return requestAction();

			}else if(actionCode.Type == (int)Type.Beam) {
				RequestParam.TagHash = Em8100ActionTag.DeadBeam;
				RequestParam.CommandID = commandID;
				RequestParam.RotateSpeed = 200f;
				return requestAction();

			}else if(actionCode.Type == (int)Type.Grab) {
				RequestParam.TagHash = Em8100ActionTag.DeadGrab;
				RequestParam.CommandID = commandID;
				RequestParam.RotateSpeed = 200f;
				return requestAction();
			}
			else if(actionCode.Type == (int)Type.Stand) {
				RequestParam.TagHash = Em8100ActionTag.DeadStand;
				RequestParam.CommandID = commandID;
				RequestParam.RotateSpeed = 200f;
				return requestAction();
			}
            
            // Any other type returns false, with both end flags already cleared.
            return false;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(Em8100ActionTag.Dead);
            param.Hashes.Add(Em8100ActionTag.DeadStand);
            param.Hashes.Add(Tag.DeadEnd);
            param.Run = (MotionDelegate.HandlerArg arg) => {
                // DeadBeam and DeadGrab are not registered, so only the Dead, DeadStand and
                // DeadEnd motions disable the collider, and only once their motion ends.
                if(MyMotionManager.isMotionEnd(arg.LayerIndex))
				{
					if(arg.TagHash == Em8100ActionTag.Dead || arg.TagHash == Em8100ActionTag.DeadStand || arg.TagHash == Tag.DeadEnd)
					{ 
						MyRequestSetCollider.Enabled = false;
					}
				}
            };
        }
    }
}
