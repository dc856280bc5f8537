/*
 * FSM action that waits for the player, shows an on-screen guide after a delay and starts the
 * timeline by itself after a longer one. start caches the E3MainDemo component, its two guide GUI
 * controllers and objects, and the arrow window and panel. update adds elapsed seconds, shows the
 * main guide once DispGUITime is reached, and re-aims the arrow guide every frame after that. Once
 * AutoSkipTime is reached it sets the demo's "StartTimeLine" FSM flag and ends the action. end
 * hides both guides.
 */
using via;
using via.attribute;
using via.fsm;
using via.render.layer;
using via.gui;
using via.hid;

using app;

using AppE3.morpheus;

namespace AppE3 {
	// via.fsm.Actionを継承する事でFSM内のモジュールとして扱われます
    [DisplayName("E3FsmAction.E3WaitInteractAction")]
    public class E3WaitInteractAction : Action {

		[DataMember]
		private GameObjectRef mainDemoObject;

		[DataMember]
		private GameObjectRef RotGUIObject;

		/// <summary>
		/// With these defaults the guide appears after 15 seconds and the timeline starts by itself
		/// at 30.
		/// </summary>
		[DataMember]
		private float DispGUITime = 15f;
		[DataMember]
		private float AutoSkipTime = 30f;

		private float WaitTimer;

		/// <summary>
		/// Set once the guide has been shown, so startDispGuide runs a single time per run and
		/// later frames only update the arrow.
		/// </summary>
		private bool isDispMainGuide;

		private E3MainDemo mainDemo;
		private via.gui.GUIController mainGuideCtrl;
		private via.gui.GUIController arrowGuideCtrl;
		private via.GameObject mainGuideObj;
		private via.GameObject arrowGuideObj;
		private via.gui.Window arrowWindow;
		private via.gui.Panel arrowPanel;

		private GameObject mainDemoObjectLocal;
		private GameObject RotGUIObjectLocal;

        // Actionが起動された際に呼ばれます
		public override void start(ActionArg arg) {
			WaitTimer = 0f;
			isDispMainGuide = false;
			mainDemoObjectLocal = mainDemoObject.Target;
			RotGUIObjectLocal = RotGUIObject.Target;

			if(mainDemoObjectLocal != null) {
				mainDemo = mainDemoObjectLocal.getComponent<E3MainDemo>();
				if(mainDemo != null) {
					mainGuideCtrl = mainDemo.getGUIController("MainGuideGUI");
					arrowGuideCtrl = mainDemo.getGUIController("ArrowGuideGUI");
					mainGuideObj = mainDemo.getGUIObject("MainGuideGUI");
					arrowGuideObj = mainDemo.getGUIObject("ArrowGuideGUI");

					arrowWindow = arrowGuideCtrl.getObject<Window>("main");
					// Cached here because dispArrowGuide rotates this panel every frame.
					arrowPanel = arrowGuideCtrl.getObject<Panel>("main/c_navi/c_arrow");
				}
			}
        }

		// ゲーム進行に合わせて毎フレーム呼ばれます
		public override void update(ActionArg arg) {
			// The timer is reset in start, so each run of this instance counts from zero.
			WaitTimer += Application.ElapsedSecond;

			//待ち時間が経過したら
			if( (WaitTimer >= AutoSkipTime) && (mainDemoObjectLocal != null) ) {
				mainDemo = mainDemoObjectLocal.getComponent<E3MainDemo>();
				if(mainDemo != null) {
					mainDemo.setFSMFlag(true, "StartTimeLine");		//自動でタイムラインを再生
					arg.notifyActionEnd();
				}
			}
			
			if(!isDispMainGuide) {
				if(WaitTimer >= DispGUITime) {
					startDispGuide();
					isDispMainGuide = true;
				}
			}else {
				//矢印表示
				dispArrowGuide();
			}
        }

		// Actionが終了した際に呼ばれます
		public override void end(ActionArg arg) {
			mainGuideObj.DrawSelf = false;
			arrowGuideObj.DrawSelf = false;
		}


		private void startDispGuide() {
			//操作説明を初期化
			mainGuideObj.Transform.Position = mainDemo.GuideGUIPosition;
			dispMainGuide();
			mainGuideObj.DrawSelf = true;

			//メッセージボックスをアクティブに
			Window mainGuideWindow = mainGuideCtrl.getObject<Window>("main");
			mainGuideWindow.Open = true;

			//矢印の表示
			dispArrowGuide();
		}

		private void dispMainGuide() {
			mainGuideObj.Transform.EulerAngle = new vec3( math.deg2rad(mainDemo.GuideGUIRotation.x), math.deg2rad(mainDemo.GuideGUIRotation.y), math.deg2rad(mainDemo.GuideGUIRotation.z) );
		}

		private void dispArrowGuide() {
			//矢印の位置関係
			arrowGuideObj.Transform.Position = RotGUIObjectLocal.Transform.Position - RotGUIObjectLocal.Transform.AxisZ * mainDemo.ArrowGuideOffset; 
			arrowGuideObj.Transform.EulerAngle = RotGUIObjectLocal.Transform.EulerAngle;

			//矢印の回転
			float rotAngle = 0f;

			// Heights are set to zero so that the angle and side test below work in the XZ plane
			// only.
			vec3 rotGuidePos = new vec3(RotGUIObjectLocal.Transform.Position.x, 0, RotGUIObjectLocal.Transform.Position.z);
			vec3 arrowPos = new vec3(arrowGuideObj.Transform.Position.x, 0, arrowGuideObj.Transform.Position.z);
			vec3 goalPos = new vec3(11.3f, 0, 18.3f);

			//最終目標と矢印との関係
			vec3 arrowVec = vector.normalize(arrowPos - rotGuidePos);

			//最終目標へのベクトル
			vec3 goalVec = vector.normalize( goalPos - rotGuidePos);

			//XZ平面におけるarrowとgoalの角度差
			float absAngle = MathEx.angle(arrowVec, goalVec);
			absAngle = math.rad2deg(absAngle);

			//XZ平面においてarrowVecを90度回転したベクトルにgoalVecが乗って「いれば」0度、逆に「いなければ」180度
			if(math.legacy.calcVec3CrossXZ(arrowVec, goalVec).x >= 0.0f) {
				rotAngle = 0.0f;
			}else {
				rotAngle = 180.0f;
			}
			arrowPanel.Rotation = new vec3(0, 0, rotAngle);

			//差分一定以上なら矢印表示
			if(absAngle > 45f) {
				arrowGuideObj.DrawSelf = true;
			}else {
				arrowGuideObj.DrawSelf = false;
			}
		}
    }
}
