/*
 * Defines the Em0030 attack action. A request plays the motion tagged Attack under the common
 * attack command, and every frame that tag runs, updateHoming is called with 200.
 */
using System;
using via;
using via.motion;
using static app.Weapon;
using app.Command;

namespace app.Em0030.Action {

    public class Attack : Base {

        public class Tag {

			public static readonly uint AttackNormal = MotionDelegate.makeHash("Attack");
		}

        public enum Type {
            Normal = 0
        }

        public override int ID { get { return 2; } }

        public override uint commandID { get { return CommonID.Attack; } }

        public override bool isPermitToNext(ActionCode next) {
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode) {
            return requestAction(Tag.AttackNormal, commandID, 200f);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            // Links the tag to Em0030's attack motion group and subscribes the handlers below to
            // it. Enter and Exit do nothing, so Run's homing is the only per-frame work.
            BasicAnimController.registerAttackAction(Tag.AttackNormal, MotionGroupIDList.em0030.Attack);
            param.Hashes.Add(Tag.AttackNormal);

            param.Enter = (arg) => {	
            };

            param.Run = (arg) => {

                updateHoming(200f);
            };

            param.Exit = (arg) => {
            };
        }
    }
}
