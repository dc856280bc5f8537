/*
 * Drives Em2100 actions through the command action system. doAwake fetches the animation
 * controllers and fills one CommandActionContainer with seven actions, doStart registers it, and
 * the state properties answer by asking that container which actions are active. clear stops the
 * command, basic and smooth animators and any override controller. reactivate clears the same
 * three, registers the container again and restarts the override controller, so movement can
 * resume after clear. update only does work when the IsLookAtTest flag is set.
 */
using System;
using via;
using via.attribute;
using via.navigation;
using app;
using app.AI;

namespace app.Em2100
{
	/// <summary>
	/// このクラスは、Em2100 のアクションの制御を行います。
	///     機能を追加する際は、CommandActionContainer クラスを使用して追加してください。
	/// </summary>
	[via.attribute.MenuCategory("Behavior/Enemy/Em2100/")]
	public class Em2100ActionController : DoomsBehavior
	{
		/// <summary>
		/// 指令アクションの制御
		/// </summary>
		private CommandActionController _CommandActionController;

		/// <summary>
		/// 直接アニメーターの制御
		/// </summary>
		private BasicAnimationController _BasicAnimController;

		/// <summary>
		/// スムーズアニメーター
		/// </summary>
		private SmoothAnimator _SmoothAnim;

		/// <summary>
		/// 例外アクション
		/// </summary>
		private Em2100OverrideActionController OverrideActionController;

		/// <summary>
		/// Em2000ステータス
		/// </summary>
		private IEm2000Status MyStatus;

		/// <summary>
		/// 登録するコマンドアクションコンテナ
		/// </summary>
		private CommandActionContainer<Action.ActionNo, Action.Base> _CommandActionContainer = new CommandActionContainer<Action.ActionNo, Action.Base>();

		/// <summary>
		/// プレイヤーを見続けるテスト
		/// </summary>
		[DataMember]
		protected bool IsLookAtTest = false;

		/// <summary>
		/// 遠ナミさんの LookAt コンポーネント
		/// </summary>
		protected LookAtController LookAtController;

		/// <summary>
		/// 見続けるテストのための時間測定
		/// </summary>
		protected TinyTimer LookAtTestTimer = new TinyTimer();

		/// <summary>
		///    アイドル状態かどうか
		/// </summary>
		/// <value><c>true</c> if this instance is idle; otherwise, <c>false</c>.</value>
		public bool IsIdle {
			get {
				// Reads the Idle action's own IsIdle flag instead of asking isActive for the Idle
				// action number.
				return _CommandActionContainer.get<Action.Idle>(Action.ActionNo.Idle).IsIdle;
			}
		}

		/// <summary>
		///    歩行中かどうか
		/// </summary>
		public bool IsWalk {
			get {
				// True if any of the three walk speeds is active.
				return  isActive(Action.ActionNo.Walk)       ||
						isActive(Action.ActionNo.WalkSlow)   ||
						isActive(Action.ActionNo.WalkFast);
			}
		}

		/// <summary>
		/// 小走り
		/// </summary>
		public bool IsJog {
			get {
				return isActive(Action.ActionNo.Jog);
			}
		}

		/// <summary>
		/// 走っている
		/// </summary>
		public bool IsRun {
			get {
				// Returns false in every case, since no run action is added to the container, so
				// IsMove reduces to walking or jogging.
				return false;
			}
		}

		/// <summary>
		///    移動中かどうか
		/// </summary>
		public bool IsMove {
			get {
				return IsWalk || IsJog || IsRun;
			}
		}
		
		/// <summary>
		///    ゆっくり移動中かどうか
		/// </summary>
		public bool IsMoveSlow {
			get {
				return isActive(Action.ActionNo.WalkSlow);
			}
		}

		/// <summary>
		///    高速移動中かどうか
		/// </summary>
		public bool IsMoveFast {
			get {
				return isActive(Action.ActionNo.WalkFast);
			}
		}


		/// <summary>
		///    移動を再開する
		/// </summary>
		public void reactivate() {
			// All three animation layers are cleared before the container is registered again, so
			// the registration starts against freshly cleared controllers.
			_CommandActionController.clear();
			_BasicAnimController.clear();
			_SmoothAnim.clear();
			_CommandActionController.regist(_CommandActionContainer);

            // The override controller is optional; it stays null when the GameObject has no
            // Em2100OverrideActionController, and clear and reactivate then skip it.
            if (OverrideActionController != null)
            {
                OverrideActionController.restart();
            }
		}

		/// <summary>
		///    移動を停止する
		/// </summary>
		public void clear() {
			_CommandActionController.clear();
			_BasicAnimController.clear();
			_SmoothAnim.clear();

            if (OverrideActionController != null)
            {
                OverrideActionController.clear();
            }
        }


		/// <summary>
		///    初期化
		/// </summary>
		protected override void doAwake() {
			base.doAwake();

			_CommandActionController  = GameObject.getComponent<CommandActionController>();
			_BasicAnimController      = GameObject.getComponent<BasicAnimationController>();
			_SmoothAnim               = GameObject.getComponent<SmoothAnimator>();
            OverrideActionController  = GameObject.getComponent<Em2100OverrideActionController>();
            MyStatus                  = Util.getCharacterStatus<IEm2000Status>(GameObject);
			LookAtController		  = GameObject.getComponent<LookAtController>();

			// アクションの登録
			_CommandActionContainer.add<Action.DamageLight>();
			// The container is filled only here, once per object; doStart and reactivate both
			// register this same instance.
			_CommandActionContainer.add<Action.Turn>();
			_CommandActionContainer.add<Action.Jog>();
			_CommandActionContainer.add<Action.WalkFast>();
			_CommandActionContainer.add<Action.WalkSlow>();
			_CommandActionContainer.add<Action.Walk>();
			_CommandActionContainer.add<Action.Idle>();

			// プレーヤを見続けるテスト用の変数
			LookAtTestTimer.set(10); // 秒
		}

		/// <summary>
		///     開始時処理
		/// </summary>
		protected override void doStart() {
			base.doStart();

			_CommandActionController.regist(_CommandActionContainer);
		}

		/// <summary>
		///    アクションの活性状態を取得する
		/// </summary>
		/// <param name="actionNo">アクション番号です。</param>
		/// <returns>活性状態であればtrue、非活性状態ではfalseを返却します。</returns>
		protected bool isActive(Action.ActionNo actionNo) {
			return _CommandActionContainer.isActive(actionNo);
		}

		public override void update()
		{
			// プレイヤーを見続ける
			if (IsLookAtTest)
			{
				// The look-at request is only reissued when LookAtTestTimer.checkUpdate() reports
				// true; the timer was set to 10 seconds in doAwake.
				if (LookAtTestTimer.checkUpdate())
				{
					var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
					if (player != null)
					{
                        // Aims at the player's head joint, and is skipped when ObjectManager has
                        // no player.
                        LookAtController.setLookAtTarget(player, HumanJoint.Hash.Head, 5.0f);
					}
				}
			}
		}

	

	}
}
