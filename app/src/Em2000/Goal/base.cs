/*
 * Root for Em2000 goals. doSetup caches, for subclasses, the status and the action, damage, equip,
 * command, look-at and motion components of the owning game object. activateOwn sets Target to
 * Context.Target, or to the player when that is null, and resets the default face to Normal. The
 * helpers read Context.Target rather than the cached Target, so the distances return
 * float.MaxValue when the context has no target, even if Target fell back to the player.
 */
using app;

namespace app.Em2000.Goal {
	// ---------------------------------------------
	// AI.
	// ---------------------------------------------

	// 行動Goal
	public abstract class Base : app.AI.AIGoal<Em2000Think> {
		protected via.GameObject Target ;
		protected IEm2000Status MyStatus {
			get {
				return this._Status ;
			}
		}
		protected Em2000ActionController MyAction {
			get {
				return this._Em2000Action ;
			}
		}
		protected Em2000DamageController MyDamageController {
			get {
				return this._Em2000DamageController ;
			}
		}
		protected EquipManager MyEquipManager {
			get {
				return this._EquipManager ;
			}
		}
		private IEm2000Status _Status ;
		private Em2000ActionController _Em2000Action ;
		private Em2000DamageController _Em2000DamageController ;
		private EquipManager _EquipManager ;

		protected app.Command.CommandRequester CommandRequester ;
		protected CommandActionController CommandActionController ;
		protected app.Em2000.Em2000LookAtController Em2000LookAtController;
		protected via.motion.Motion Motion;

		public override bool precondition() {
			// The default precondition needs Context.Target; overrides that skip the base call,
			// such as MoveToBase, skip this check.
			return this.hasTarget() ;
		}

		//---------
		protected override void doSetup() {
			base.doSetup() ;

			this._Status = Util.getCharacterStatus<IEm2000Status>(this.Context.GameObject) ;
			this._Em2000Action = this.Context.GameObject.getComponent<Em2000ActionController>() ;
			this._Em2000DamageController = this.Context.GameObject.getComponent<Em2000DamageController>() ;
			this._EquipManager = this.Context.GameObject.getComponent<EquipManager>() ;

			this.CommandRequester = this.Context.GameObject.getComponent<app.Command.CommandRequester>() ;

			this.Em2000LookAtController = this.Context.GameObject.getComponent<app.Em2000.Em2000LookAtController>() ;
			this.Motion = this.Context.GameObject.getComponent<via.motion.Motion>() ;
		}

		protected override void activateOwn() {
			// 敵対ターゲットの判断
			if( this.Context.Target == null ) {
				this.Target = app.GameManager.getPlayer();
			} else {
				this.Target = this.Context.Target;
			}


			// デフォルト表情
			this.Context.setDefaultFacial( Em2000Think.FacialBasicID.Normal );
		}

		protected bool hasTarget() {
			return (this.Context.Target != null );
		}

		// ターゲットが切り替わっているか
		protected bool isChangeTarget() {
			// True after Context.Target changes since activation, and also when Target fell back
			// to the player because Context.Target was null.
			return ( this.Target != this.Context.Target );
		}

		// 自分のルートとターゲットのルートとの距離を取得
		protected float getDistanceToTargetRoot() {
			if( this.Context.Target == null ) {
				return float.MaxValue;
			}

			return MathEx.distance( this.Context.GameObject.Transform.Position, this.Context.Target.Transform.Position );
		}

		// 自分のルートとターゲットのルートとの距離を取得（XZ）
		protected float getDistanceXZToTargetRoot() {
			if (this.Context.Target == null) {
				return float.MaxValue;
			}

			return MathEx.distanceXZ(this.Context.GameObject.Transform.Position, this.Context.Target.Transform.Position);
		}

		// スポットに出現後からの一定時間をハンデタイムとして取得.
		// タイマーをセットする.
		protected void setHandicapTimer() {
			// Skipped when no GameManager instance exists, which leaves the timer unchanged.
			if(SingletonBehavior<GameManager>.Instance == null) {
				return;
			}

			float handicapTime = this.Context.battleDirective.chapter1Battle4.HandicapTime;

			this.Context.memory.chapter1Battle4.handicapTimer.set(handicapTime, false, TinyTimer.Mode.Up);
		}

		// プレイヤーの背後にいる場合は加速する.
		protected void updateSpeedUpOnPlayerBack() {
			// つかみ攻撃中なら加速は無し.
			// 背後にいるのに加速しないのは
			// モーションが破綻して見えるので常に加速.

			if(!MyStatus.IsGrapple && MathEx.isBackDeg(this.Context.Target.Transform, this.Context.GameObject.Transform.Position, 180.0f)){
				if(MyStatus.IsAttack) {
					Motion.setMotionSpeed( 3.0f );
				} else {
					Motion.setMotionSpeed( 6.0f );
				}
			} else {
				Motion.setMotionSpeed( 1.0f );
			}
		}
	}
}
