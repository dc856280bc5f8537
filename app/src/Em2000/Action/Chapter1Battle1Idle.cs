/*
 * Defines a scripted idle for Chapter1Battle1 that plays its own idle motion group and keeps
 * turning toward the move command while it runs.
 */
using System;
using via;
using via.motion;
using via.hid;
using app.Command;
using static app.Weapon;

namespace app.Em2000.Action {

    public class Chapter1Battle1Idle : Base {

		public class Tag {
			public static readonly uint Idle = MotionDelegate.makeHash("Idle");
		}

        public override int ID { get { return 4; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle1Idle; } }


        /// <summary>
        /// Category 0 keeps it out of Base.isPermitToNext's move-based branches, so only the
        /// remaining checks there and the base rule decide what may follow.
        /// </summary>
        public override int Category { get { return 0; } }


        public override bool request(ActionCode actionCode) {
            // Cleared before requesting, as in Idle. The motion group is requested directly rather
            // than through the tag.
            IsAutoActionEnd = false;
			return requestAction(MotionGroupIDList.em2000.Chapter1Battle1Idle);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            BasicAnimController.registerNormalMoveAction(Tag.Idle, MotionGroupIDList.em2000.Chapter1Battle1Idle, MotionGroupIDList.em2000.Chapter1Battle1Idle);
            param.Hashes.Add(Tag.Idle);

            param.Enter = (arg) => {
            };

            param.Run = (arg) => {

                updateHomingMove(getRotateSpeed());
            };

            param.Exit = (arg) => {

            };
        }
	}
}
