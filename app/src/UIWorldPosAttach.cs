/*
 * Moves a GUI element so that it sits at the screen projection of a world position or of a
 * GameObject's position. awake creates a GUIController for the object's GUI component, caches the
 * element at the configured path, and applies the initial target, with the GameObject taking
 * priority when both options are on. setTarget stores a target and enables following with an
 * immediate position update, and update repeats the projection every frame while following is
 * enabled. Target changes and per-frame updates are serialized through a Monitor lock on a shared
 * list.
 */
using System.Collections.Generic;
using via;
using via.gui;
using System.Runtime.CompilerServices;
using via.attribute;
using System.Threading;

namespace app
{
	/// <summary>
	/// 対象座標にオブジェクトを追従させるクラス
	/// </summary>
	[UpdateOrder(60)]
	public class UIWorldPosAttach : Behavior
	{
		/// <summary>
		/// ターゲットのGameObjectを設定する(座標指定より優先される)
		/// </summary>
		[DataMember]
		[DescriptionAttribute("ターゲットのGameObjectを設定する(座標指定より優先される)")]
		private bool _SetTargetGameObject = false;

		/// <summary>
		/// ターゲットのGameObject。
		/// </summary>
		[DataMember]
		[DynamicBrowsable("_SetTargetGameObject", true)]
		[DescriptionAttribute("ターゲットのGameObject。")]
		private GameObjectRef _TargetGameObject;

		/// <summary>
		/// ターゲットの座標を設定する(GameObject指定の方が優先される)
		/// </summary>
		[DataMember]
		[DescriptionAttribute("ターゲットの座標を設定する(GameObject指定の方が優先される)")]
		private bool _SetTargetPos = false;

		/// <summary>
		/// ターゲットの座標
		/// </summary>
		[DataMember]
		[DynamicBrowsable("_SetTargetPos", true)]
		[DescriptionAttribute("ターゲットのGameObject。")]
		private vec3 _TargetPos = vec3.Zero;

		/// <summary>
		/// ターゲットのGUIエレメントのパス。空白指定でRootになります。
		/// </summary>
		[DataMember]
		[DescriptionAttribute("ターゲットのGUIエレメントのパス。空白指定でRootになります。")]
		private string _TargetGUIElementPath = "";

		/// <summary>
		/// 3DVRモード時に無効にする？
		/// </summary>
		[DataMember]
		[DescriptionAttribute("3DVRモード時に無効にする？")]
		private bool _IsDisableWhen3DVrMode = false;


		/// <summary>
		/// 追従有効かどうか
		/// </summary>
		private bool _IsEnableAttach = false;

		/// <summary>
		/// 座標の指定位置(Worldのやつ)
		/// </summary>
		private vec3 _NowTargetPos = vec3.Zero;

		/// <summary>
		/// 現在設定されているターゲットのGameObject
		/// </summary>
		private GameObject _NowTargetGameObj = null;

		/// <summary>
		/// GUIController
		/// </summary>
		private GUIController _GuiCtrl = null;

		/// <summary>
		/// ターゲットのGUIエレメント
		/// </summary>
		private GUIElementCache<Control> _TargetGUIElem = null;

		/// <summary>
		/// 排他制御オブジェクト
		/// </summary>
		List<int> _LockObj = new List<int>();


		/// <summary>
		/// 初期化イベント
		/// </summary>
		public override void awake()
		{
			// GUIコントローラーの設定
			if (base.GameObject.getComponent<via.gui.GUI>() != null)
			{
				// The controller and element cache are created only when a GUI component exists.
				// Without one, _GuiCtrl stays null and updateTargetPos returns early, so the
				// element never moves.
				_GuiCtrl = new GUIController(base.GameObject);
				_TargetGUIElem = new GUIElementCache<Control>(_TargetGUIElementPath, _GuiCtrl);	// ターゲットGUIエレメントの設定
			}


			// GameObjectによるターゲット設定
			if (_SetTargetGameObject == true)
			{
				// The else-if gives the GameObject priority. If the reference's Target is null,
				// following is still enabled and updateTargetPos uses _NowTargetPos, which is
				// still vec3.Zero at this point.
				setTarget(_TargetGameObject.Target);
			}
			// 座標によるターゲット設定
			else if (_SetTargetPos == true)
			{
				setTarget(_TargetPos);
			}
		}

		/// <summary>
		/// 更新イベント
		/// </summary>
		public override void update()
		{
			bool lockTaken = false;
			try
			{
				// Passing lockTaken by reference lets the finally block release the lock only if
				// it was actually acquired.
				Monitor.Enter(_LockObj, ref lockTaken);
				updateTargetPos();
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(_LockObj);
				}
			}
		}

		/// <summary>
		/// ターゲットを設定する(GameObject版)
		/// </summary>
		/// <param name="targetGameObj">ターゲット</param>
		public void setTarget(GameObject targetGameObj)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(_LockObj, ref lockTaken);
				
				_NowTargetGameObj = targetGameObj;
				
				// The immediate update runs while the lock is still held, so no update() call can
				// slip in between storing the target and placing the element.
				setEnableAttach(true, true);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(_LockObj);
				}
			}
		}

		/// <summary>
		/// ターゲットを設定する(座標版)
		/// </summary>
		/// <param name="targetPos">ターゲット座標</param>
		public void setTarget(vec3 targetPos)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(_LockObj, ref lockTaken);
				
				// The GameObject is cleared because updateTargetPos prefers a non-null GameObject;
				// without this, the fixed position would be overwritten on every update.
				_NowTargetGameObj = null;
				_NowTargetPos = targetPos;

				setEnableAttach(true, true);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(_LockObj);
				}
			}
		}

		/// <summary>
		/// 追従を有効化する
		/// </summary>
		/// <param name="flag">true=有効化</param>
		/// <param name="isImmidiateUpdatePos">即時座標更新する？</param>
		public void setEnableAttach(bool flag, bool isImmidiateUpdatePos)
		{
			// Passing false stops the per-frame moves but leaves the element where it was last
			// placed.
			_IsEnableAttach = flag;

			// 即時更新指定されていたらここで更新する
			if (isImmidiateUpdatePos == true)
			{
				updateTargetPos();
			}
		}

		/// <summary>
		/// ターゲットの座標を更新する
		/// </summary>
		private void updateTargetPos()
		{
			// With the option on, 3D VR mode skips positioning even while following is enabled,
			// and the element stays at its last position.
			if (_IsDisableWhen3DVrMode == true && VrGui.is3DVrMode() == true)
			{
				return;
			}

			if (_IsEnableAttach == false)
			{
				return;
			}

			if (_GuiCtrl == null)
			{
				return;
			}

			if (_TargetGUIElem == null || _TargetGUIElem.Element == null)
			{
				return;
			}

			// ゲームオブジェクトの場合はWorld座標を取得する
			if (_NowTargetGameObj != null)
			{
				// The GameObject's position is copied into _NowTargetPos on every update, so the
				// last tracked position stays stored there.
				_NowTargetPos = _NowTargetGameObj.Transform.Position;
			}

			// 座標の更新
			_TargetGUIElem.Element.Position = getUiPos(_NowTargetPos);
		}

		/// <summary>
		/// WorldPos → UIPosの変換処理
		/// </summary>
		private vec3 getUiPos(vec3 worldPos)
		{
			// カメラ
			Camera camera = getMainCamera();
			if (camera == null)
			{
				// With no main camera, the element is moved to the origin instead of keeping its
				// position.
				return vec3.Zero;
			}

			//ワールド座標をスクリーン座標に変換。モニターのサイズによって数値が変わる。 
			vec2 pos = math.worldPos2ScreenPos(worldPos, camera.ViewMatrix, camera.ProjectionMatrix, SceneManager.MainView.Size);

			//スクリーンの解像度と、カスタムGUIの解像度の差分
			float rasioW = _GuiCtrl.Component.View.ScreenSize.w / SceneManager.MainView.Size.w;
			float rasioH = _GuiCtrl.Component.View.ScreenSize.h / SceneManager.MainView.Size.h;

			// The screen position is scaled from main-view pixels to the GUI's own resolution.
			// With a 1920x1080 GUI screen and a 3840x2160 main view, both ratios are 0.5, so the
			// point (1000, 400) becomes (500, 200).
			pos.x = pos.x * rasioW;
			 pos.y = pos.y * rasioH;

			//新しいvec3に、上で出てきた座標と、Z座標は０なので0をセットする。
			return new vec3(pos, 0);
		}


		/// <summary>
		/// メインカメラを取得する
		/// </summary>
		/// <returns>カメラ</returns>
		public Camera getMainCamera()
		{
			// The camera comes from the CameraManager singleton and can be null, which getUiPos
			// handles.
			return SingletonBehavior<CameraManager>.Instance.mainCamera;
		}
	}
}
