/*
 * Base for Morpheus tests: at start it finds the camera root, its switch component and the left
 * and right eye cameras once, then on start, update and late update calls the matching virtual
 * hook only while Morpheus mode holds. The mode needs a connected device, VR video mode, both eye
 * cameras and a switch that reports the Morpheus start, and it is rechecked on every call.
 */
using via;
using via.hid.hmd;
using via.render;

namespace app.Test.Morpheus
{
    /// <summary>
    /// Morpheusテスト用Behavior基底
    /// </summary>
    //########################################################################################
    internal abstract class MorpheusTestBehavior : TestBehavior
	{
//########################################################################################
// 定数
//########################################################################################

		/// <summary>
		/// カメラ操作のオブジェクト
		/// </summary>
		private const string _CameraRootObjectName = "CameraRoot";

		/// <summary>
		/// Morpheus向けカメラ操作のオブジェクト
		/// </summary>
		private const string _MorpheusCameraRootObjectName = "M_Cam";

		protected GameObject CameraRootObject { get; set; }
		protected AppE3.E3CameraSwitch CameraSwitch { get; set; }
		protected GameObject MorpheusCameraRootObject { get; set; }
		protected Camera LeftCamera { get; set; }
        protected Camera RightCamera { get; set; }

		/// <summary>
		/// 使用できるMorpheusデバイスインスタンスを取得する
		/// </summary>
		protected MorpheusDevice Morpheus
		{
			get
			{
				MorpheusDevice device = via.hid.hmd.Morpheus.Device;
                // A device that exists but is not connecting is treated the same as no device.
                if (device != null && device.Connecting) return device;
				return null;
			}
		}

		/// <summary>
		/// Morpheus操作モードか
		/// </summary>
		protected bool IsMorphesuMode
		{
			get
			{
				bool hasMorpheus = Morpheus != null;
				bool isVrMode = via.render.Renderer.VrVideoMode;
				bool isStereoEnabled = LeftCamera != null && RightCamera != null;
                bool isStartMorpheus = CameraSwitch != null && CameraSwitch.IsStartMorpheus;
                // All four conditions must hold; the cameras and the switch come from the one-time
                // gather at start, so objects that appear later are never picked up.
                if (hasMorpheus && isVrMode && isStereoEnabled && isStartMorpheus)
				{
					return true;
				}
				return false;
			}
		}

//########################################################################################
// 公開関数
//########################################################################################

		/// <summary>
		/// 開始
		/// </summary>
		public override void start()
		{
			base.start();

			gatherComponents();

			// morpheusStart runs only if the mode holds during start; if the mode becomes true
			// later, the update and late update hooks begin to run without it.
			if (IsMorphesuMode)
			{
				morpheusStart();
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		public override void update()
		{
			base.update();

			if (IsMorphesuMode)
			{
				morpheusUpdate();
			}
		}

		/// <summary>
		/// 後更新
		/// </summary>
		public override void lateUpdate()
		{
			base.lateUpdate();

			if (IsMorphesuMode)
			{
				morpheusLateUpdate();
			}
		}

//########################################################################################
// 拡張用
//########################################################################################

		/// <summary>
		/// Morpheus操作開始
		/// </summary>
		protected virtual void morpheusStart()
		{
		}

		/// <summary>
		/// Morpheus操作更新
		/// </summary>
		protected virtual void morpheusUpdate()
		{
		}

		/// <summary>
		/// Morpheus操作後更新
		/// </summary>
		protected virtual void morpheusLateUpdate()
		{
		}

//########################################################################################
// プライベート
//########################################################################################

		/// <summary>
		/// 必要object、Componentを取得
		/// </summary>
		private void gatherComponents()
		{
			// Order matters: the eye camera search looks under CameraRootObject, which
			// findCameraRootObject sets first.
			findCameraRootObject();
			findEyeCameraComponent();
		}

		/// <summary>
		/// カメラ操作オブジェクトを見つける
		/// </summary>
		private void findCameraRootObject()
		{
			// E3カメラスイッチコンポーネントのあるオブジェクトがカメラ操作の親
			AppE3.E3CameraSwitch[] components = via.SceneManager.CurrentScene.findComponents<AppE3.E3CameraSwitch>();
			if (components != null)
			{
				foreach (AppE3.E3CameraSwitch component in components)
				{
					// The first switch component whose object is named CameraRoot wins and later
					// matches are ignored; with no match, the root, the switch and both eye
					// cameras stay null.
					if (component.GameObject.Name == _CameraRootObjectName)
					{
						CameraRootObject = component.GameObject;
						CameraSwitch = component;
						return;
					}
				}
			}
		}

		/// <summary>
		/// 右目、左目のカメラを見つける
		/// </summary>
		private void findEyeCameraComponent()
		{
			// カメラ操作のrootがあるならば見つける
			if (CameraRootObject != null)
			{
				// その下にM_Camがあるかどうか
				MorpheusCameraRootObject = Util.findChild(CameraRootObject, _MorpheusCameraRootObjectName);
				if (MorpheusCameraRootObject != null)
				{
					// M_Cam下のRenderOutputを取る
					var outputs = Util.getComponentsInChildren<RenderOutput>(MorpheusCameraRootObject);
					if (outputs != null)
					{
						// Each output is checked against both sides; if several outputs share a
						// side, the last one found supplies that eye's camera, and an output with
						// no Camera component sets that eye to null.
						foreach (RenderOutput output in outputs)
						{
							// 左目
							if (output.DistortionType == DistortionType.Left)
							{
                                LeftCamera = output.GameObject.getComponent<Camera>();
                            }
							// 右目
							if (output.DistortionType == DistortionType.Right)
							{
                                RightCamera = output.GameObject.getComponent<Camera>();
                            }
						}
					}
				}
			}
		}
	}
}
