/*
 * Knocks an object over once, on collider contact or on request. interact disables this object's
 * colliders, sets the bInteract user variable in its MotionFsm and asks the scene's E3MainDemo to
 * raise its StartTimeLine flag. A contact also copies the configured motor times and powers to
 * E3VibrationController when Vibration is on. doStart triggers the camera loop sound through
 * WwiseContainerApp.
 */
using via;
using via.attribute;
using via.physics;
using via.fsm;
using via.userdata;
using via.motion;
using app;

namespace AppE3 {
	//接触するとfsmの値を切り替える
	public class E3InteractCollider : DoomsBehavior, IColliders {
		private const string _InteractValiablesName = "bInteract";
		private const string _StartTimeLineValiablesName = "StartTimeLine";
		[DisplayName("倒したときに振動させる")]
		public bool Vibration = true;

		[DisplayName("外から強制で倒す用のフラグ")]
		public bool RequestInteract = false;
		
		/// <summary>
		/// 低周波モーターの振動情報
		/// </summary>
		[DisplayName("低周波モーターコントローラ")]
		public MotorInfo LowMotor;

		/// <summary>
		/// 高周波モーターの振動情報
		/// </summary>
		[DisplayName("高周波モーターコントローラ")]
		public MotorInfo HighMotor;

		public bool IsInteract { get; set; }
		
		private MotionFsm _MotionFsm;
		private Colliders _Colliders;

		private const string _Trigger_CameraSE = "SND_DF_E3_SM0119_CAMERA_LOOP";
		private E3MainDemo _E3MainDemo;
		private WwiseContainerApp _WwiseContainer;
		
		//--------------------------------------------------------
		// 倒す
		//--------------------------------------------------------
		protected override void doAwake(){
			// Components are cached here; a missing one leaves its field null and the later steps
			// skip it, and only a missing E3MainDemo is logged.
			_MotionFsm = GameObject.getComponent<MotionFsm> ();
			_Colliders = GameObject.getComponent<Colliders> ();

			//シーンあるE3メインデモオブジェクトをもっているコンポーネントを探す
			findE3MainDemoObject ();
			if(null == _E3MainDemo){
				debug.errorLine("E3InteractCollider: E3MainDemo is null !");
			}
			_WwiseContainer = GameObject.getComponent<WwiseContainerApp> ();
		}

		/// <summary>
		/// IsInteract makes this one-shot: later calls return before touching the colliders, the
		/// motion or the demo flag.
		/// </summary>
		public void interact() {
			if(IsInteract){
				return;
			}

			if(null != _Colliders){
				_Colliders.Enabled = false;
			}

			changeMotion();
			fsmUpdate();
			
			IsInteract = true;
		}

		protected override void doStart(){
			if( null != _WwiseContainer ){
				_WwiseContainer.trigger( _Trigger_CameraSE );
			}
		}

		public override void update() {
			// Setting RequestInteract from outside runs the same path as a contact, but without
			// vibration.
			if (!IsInteract && RequestInteract) {
				interact ();
			}
		}

		//動きを切り替え
		void changeMotion(){
			if(null == _MotionFsm){
				return;
			}
			// Nothing happens if the FSM has no user variables or no variable named bInteract.
			if(null != _MotionFsm.findUserVariable ()) {
				Variable v = _MotionFsm.findUserVariable ().findVariable (_InteractValiablesName);
				if (null != v) {
					v.Bool = true;
				}
			}
		}

		//fsmのUpdate関数を呼ぶ
		void fsmUpdate(){
			if(null != _E3MainDemo){
				_E3MainDemo.setFSMFlag ( true, _StartTimeLineValiablesName );
			}
		}

		/// <summary>
		/// 振動
		/// </summary>
		void vibration()
		{
			E3VibrationController.Instance.LowMotor.VibrationTime = LowMotor.VibrationTime;
			E3VibrationController.Instance.LowMotor.Power = LowMotor.Power;
			E3VibrationController.Instance.HighMotor.VibrationTime = HighMotor.VibrationTime;
			E3VibrationController.Instance.HighMotor.Power = HighMotor.Power;
		}

		void findE3MainDemoObject(){
			var demos = SceneManager.CurrentScene.findComponents<E3MainDemo> ();
			if (demos != null) {
				// Uses the first E3MainDemo the scene returns.
				_E3MainDemo = demos [0].GameObject.getComponent<E3MainDemo> ();
			}
		}

		
		//--------------------------------------------------------
		// モーター情報
		//--------------------------------------------------------
		public class MotorInfo {
			/// <summary>
			/// 振動時間
			/// </summary>
			[DisplayName( "振動時間(秒)" )]
			public float VibrationTime;
			/// <summary>
			/// モーターの強さ
			/// </summary>
			[DisplayName("モーターの強さ")]
			[Slider( 0.0, 1.0 )]
			public float Power;
		}
		
		#region Implemented IColliders

		public void onContact (CollisionInfo collision_info) {
			interact ();
			// Vibration runs on every contact callback, even after IsInteract is already true.
			if (Vibration) {
				vibration ();
			}
		}

		public void onOverlapping (CollisionInfo collision_info) {
			// Nop.
		}

		public void onSeparate (CollisionInfo collision_info) {
			// Nop.
		}
		#endregion
	}
}
