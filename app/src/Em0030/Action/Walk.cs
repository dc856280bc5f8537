/*
 * Defines the Em0030 walk action. A request plays the Walk tag under the common walk command.
 * While the tag runs, the move direction follows that command and the body turns with the
 * body-direction command.
 */
using System;
using via;
using via.motion;
using app.Command;

namespace app.Em0030.Action {

    public class Walk : Move {

        public class Tag {
            public class Walk {
                public static readonly uint Normal = MotionDelegate.makeHash("Walk");
            }
        }

        public bool IsStrafe { get; private set; }

        public override int ID { get { return 1; } }

        public override uint commandID { get { return CommonID.Walk; } }

		public bool IsWalk { get; private set; }

        public override bool request(ActionCode actionCode) {
            return requestAction(Tag.Walk.Normal, commandID, 200f);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            param.Hashes.Add(Tag.Walk.Normal);

            param.Enter = (arg) => {
                IsWalk = true;
            };

            param.Run = (arg) => {
                updateMoveDirection(commandID, 200f);
                updateBodyDirection(CommonID.BodyDirection);
            };

            // Leaving the tag resets both flags, so IsWalk is true only between Enter and Exit of
            // the Walk motion.
            param.Exit = (arg) => {
                IsWalk = false;
                IsStrafe = false;
            };
        }
    }
}
