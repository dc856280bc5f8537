/*
 * Holds references to a VR camera and a normal camera plus the IsStartMorpheus flag, which
 * E3MorpheusBehavior reads to decide whether its headset hooks run; awake only logs a line when
 * the flag is off.
 */
using via;
using via.render;
using app;

namespace AppE3 {
	class E3CameraSwitch : Behavior {
		public GameObjectRef MorpheusCamera;
		public GameObjectRef NormalCamera;
		public bool IsStartMorpheus;

		public override void awake(){
			base.awake();

			//debug
			if( !IsStartMorpheus ){
				debug.infoLine("E3DebugCameraSwitch IsStartMorpheus is turned off.");
			}
		}
		public override void start()
		{
			base.start();
		}

		public override void onDestroy()
		{
			base.onDestroy();
		}
		public override void editUpdate()
		{
			base.editUpdate();
		}
	}
}
