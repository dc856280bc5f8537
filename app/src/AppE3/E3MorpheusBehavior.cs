/*
 * Base class for components that act only while the headset is in use. start first locates the
 * camera rig: the E3CameraSwitch on an object named CameraRoot, that object's child M_Cam, and the
 * left and right eye cameras among the RenderOutputs below it. start, update and lateUpdate then
 * call the matching virtual morpheus hook only when IsMorphesuMode holds, and they recheck it on
 * every call.
 */
using via;
using via.render;
using app;
using via.hid.hmd;

namespace AppE3 {
	/// <summary>
	/// Morpheus用の処理
	/// </summary>
	abstract class E3MorpheusBehavior : Behavior {
		const string _CameraRootObjectName = "CameraRoot";
		const string _MorpheusCameraRootObjectName = "M_Cam";

		protected GameObject CameraRootObject { get; set; }

		protected GameObject MorpheusCameraRootObject { get; set; }

		protected E3CameraSwitch CameraSwitch { get; set; }

		protected Camera LeftCamera { get; set; }

		protected Camera RightCamera { get; set; }
		
		protected via.hid.hmd.MorpheusDevice Morpheus {
			get {
				via.hid.hmd.MorpheusDevice device = via.hid.hmd.Morpheus.Device;
				//接続チェック
				return (device != null && device.Connecting) ?
					(device) : (null);
			}
		}

		/// <summary>
		/// True only when a headset is connected, both eye cameras were found and the found camera
		/// switch has IsStartMorpheus set. Because of this, morpheusStart can be skipped while the
		/// update hooks still start running once a headset connects later.
		/// </summary>
		protected bool IsMorphesuMode {
			get {
				var isMorpheus = Morpheus != null;
				var isVrVideo = Renderer.VrVideoMode;
				var hasCamera = LeftCamera != null && RightCamera != null;
				var isStartMorpheus = CameraSwitch != null && CameraSwitch.IsStartMorpheus;
				return isMorpheus && hasCamera && isStartMorpheus;
			}
		}

		public override void start()
		{
			base.start();
			gatherComponents();
			if(IsMorphesuMode){
				morpheusStart ();
			}
		}

		public override void update()
		{
			base.update();
			if (IsMorphesuMode) {
				morpheusUpdate ();
			}
		}

		public override void lateUpdate()
		{
			base.lateUpdate();
			if (IsMorphesuMode) {
				morpheusLateUpdate ();
			}
		}

		protected virtual void morpheusStart() {
		}
		protected virtual void morpheusUpdate() { 
		}
		protected virtual void morpheusLateUpdate() { 
		}

		/// <summary>
		/// 必要なコンポーネントを集める
		/// </summary>
		void gatherComponents() {
			findCameraRootObject();
			findEyeCameraComponent();
		}

		/// <summary>
		/// カメラ親オブジェクトを探し出す
		/// </summary>
		void findCameraRootObject() {
			var scene = SceneManager.CurrentScene;
			var cameraSwitches = scene.findComponents<E3CameraSwitch>();
			if (null != cameraSwitches) {
				// Only the first switch whose object is named CameraRoot is used; with none, all
				// camera fields stay null and Morpheus mode stays off.
				foreach (E3CameraSwitch camSwitch in cameraSwitches) {
					if (camSwitch.GameObject.Name == _CameraRootObjectName) {
						CameraRootObject = camSwitch.GameObject;
						CameraSwitch = camSwitch;
						return;
					}
				}
			}
			return;
		}

		/// <summary>
		/// カメラのコンポーネント探す
		/// </summary>
		void findEyeCameraComponent() {
			if (CameraRootObject == null) {
				return;
			}
			
			MorpheusCameraRootObject = Util.findChild(CameraRootObject, _MorpheusCameraRootObjectName);

			if (MorpheusCameraRootObject == null) {
				return;
			}

			var outputs = Util.getComponentsInChildren<RenderOutput>(MorpheusCameraRootObject);
            
            if (outputs == null) {
                return;
            }

			Camera cameraComponent;
			foreach (RenderOutput output in outputs) {
				cameraComponent = output.GameObject.getComponent<Camera>();
				// Outputs with any other distortion type are ignored. If several outputs share a
				// side, the last one found wins, and an output object without a Camera assigns
				// null to that side.
				switch(output.DistortionType) {
					case DistortionType.Left:
						LeftCamera = cameraComponent;
					break;
					case DistortionType.Right:
						RightCamera = cameraComponent;
					break;
				}
			}
		}
	}
} //!AppE3
