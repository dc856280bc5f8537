/*
 * Switches from one hair object to another once ChangeHair is set: physics moves from the first
 * cloth to the second, and only the second is drawn.
 */
using via;

namespace AppE3 {
	public class E3HairChange : Behavior {
		public GameObjectRef BeforHair;
		public GameObjectRef AfterHair;
		public bool ChangeHair;

		bool _IsChange;
		GameObject BeforHairLocal;
		GameObject AfterHairLocal;

		public override void start(){
			BeforHairLocal = BeforHair.Target;
			AfterHairLocal = AfterHair.Target;
            
		}

		public override void update(){
			
			if (ChangeHair == false || BeforHairLocal == null
				|| AfterHairLocal == null || _IsChange == true) {
				return;
			}

			via.havok.Cloth beforHairCloth = BeforHairLocal.getComponent<via.havok.Cloth> ();
			via.havok.Cloth afterHairCloth = AfterHairLocal.getComponent<via.havok.Cloth> ();

            // If either object lacks a Cloth, _IsChange stays false and the swap is retried every
            // frame; once the swap succeeds, the flag stops any further work.
            if ( beforHairCloth == null || afterHairCloth == null ){
                return ;
            }

            beforHairCloth.PhysicsActive = false;
            afterHairCloth.PhysicsActive = true;

            BeforHairLocal.DrawSelf = false;
            AfterHairLocal.DrawSelf = true;

			_IsChange = true;

		}

	}
}
