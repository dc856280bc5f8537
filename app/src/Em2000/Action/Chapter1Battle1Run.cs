/*
 * Starts one of two homing run motions, chosen by the request's Type, and keeps steering toward
 * the target each frame until another action replaces it. registerProcess binds each tag to a left
 * and right motion group pair and installs a Run handler that homes at the same rotate speed that
 * request uses.
 */
using System;
using via;
using via.motion;
using app.Command;
using static app.Weapon;

namespace app.Em2000.Action {

	/// <summary>
	/// Run for battle 1. Rush plays the attack run and every other Type plays the throw run.
	/// </summary>
	public class Chapter1Battle1Run : Base {

		public class Tag {
			public static readonly uint RushRun = MotionDelegate.makeHash("RushRun");
			public static readonly uint ThrowRun = MotionDelegate.makeHash("ThrowRun");
		}

		public enum Type {
            Rush,
            Throw
        }

        public override int ID { get { return 7; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle1Run; } }

        public override int Category { get { return 1; } }

        public override void setup(GameObject owner, CommandActionController actionController) {

            base.setup(owner, actionController);
        }

        public override bool request(ActionCode actionCode) {
      
            //何度でも入れるコード（アクションコードをコマンドアクションに渡したないようが分割はできるので、そこで受ける口を作っておくこと）

            this.isActionEnd = false;
            // Both end flags are reset on every request, so a repeat request during a run starts
            // over, and the run is not ended automatically.
            this.IsAutoActionEnd = false;

            //攻撃チェン
            if (actionCode.Type == (int)Type.Rush) {

                return requestAction(Tag.RushRun, commandID, getRotateSpeed());
            } 

            //掴みチェン
            return requestAction(Tag.ThrowRun, commandID, getRotateSpeed());
        }
        
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            BasicAnimController.registerNormalMoveAction(Tag.RushRun, MotionGroupIDList.em2000.Chapter1Battle1Rush_Left, MotionGroupIDList.em2000.Chapter1Battle1Rush_Right);
            BasicAnimController.registerNormalMoveAction(Tag.ThrowRun, MotionGroupIDList.em2000.Chapter1Battle1ThrowRun_Left, MotionGroupIDList.em2000.Chapter1Battle1ThrowRun_Right);
			
            param.Hashes.Add(Tag.RushRun);
            param.Hashes.Add(Tag.ThrowRun);

			param.Enter = (arg) => {
	    	};

	    	param.Run = (arg) => {

                // Nothing here switches tags, so the run lasts until another action is requested.
                updateHomingMove(getRotateSpeed());
	    	};

	    	param.Exit = (arg) => {
	    	};
		}
	}
}
