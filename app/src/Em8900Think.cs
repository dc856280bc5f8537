/*
 * Runs a compound enemy made of a body, one face child and up to six tentacle children. doAwake
 * finds the children by name, wraps them in FaceInfo and TentacleInfo, collects their colliders
 * and builds shuffled message containers. Goals then call the public request and update methods.
 * These pass action or think orders to the children and push one motion speed to the body, the
 * face and the move tentacles. Face damage during wall movement raises a hit-stop flag that drops
 * that speed to 0 until doUpdate sees its timer run out.
 */
using System.Collections.Generic;
using System;
using via.attribute;
using via.gui;
using via;
using via.physics;
using via.motion;
using app.AI;
using app.Em8900.Goal;
using app;
using app.Em8950;
using app.Em8910.Action;
using app.Em8910;
using app.Collision;

namespace app {
	/// <summary>
	/// エネミー[Em8900]の思考
	/// </summary>
	[MenuCategory("Behavior/Enemy/Em8900/")]
	public class Em8900Think : EnemyThinkBase {
		/// <summary>
		/// EnemyStatusのキャスト結果
		/// </summary>
		private Em8900Status MyStatus = null;

		#region 専用属性

		/// <summary>
		/// Both are taken from this object in doAwake. The body's motion speed goes through
		/// MotionManager and its root motion scale through MovementController.
		/// </summary>
		private MotionManager MotionManager = null;
		private MovementController MovementController = null;

		/// <summary>
		/// These are the keys of MessageContainers. setupMessage adds one container for each value,
		/// so requestMessage can look up any of them.
		/// </summary>
		public enum MessageType {
			Move,
			Damage,
			DeathAttack,
		}

		/// <summary>
		/// Wraps one tentacle child and keeps its status, order and motion components, so the think
		/// can read its state and send it actions or think orders.
		/// </summary>
		public class TentacleInfo {
			private IEm8910Status Status = null;
			private IEm8910Order Order = null;
			private MotionManager MotionManager = null;
			private via.motion.Motion Motion = null;

			private GameObject tentacleObject = null;

			public Boolean isDead {
				get {
					return this.Status.IsDead;
				}
			}
			public Boolean isAttacking {
				get {
					return this.Status.IsAttack;
				}
			}
			public Boolean isFinishedHide {
				get {
					return this.Status.isFinishedHide;
				}
			}

			/// <summary>
			/// Writes tentacleNo into the child's status, so that status must exist on the object.
			/// Motion and MotionManager may be missing; the speed methods check them first.
			/// </summary>
			public TentacleInfo(GameObject gameObject, UInt32 tentacleNo) {
				this.Status = Util.getCharacterStatus<IEm8910Status>(gameObject);
				this.Order = Util.getCharacterOrder<IEm8910Order>(gameObject);
				this.MotionManager = gameObject.getComponent<MotionManager>();
				this.Motion = gameObject.getComponent<via.motion.Motion>();
				this.tentacleObject = gameObject;
				this.Status.tentacleNo = tentacleNo;
			}
			public void requestAction(app.Em8910.Action.ActionNo actionNo) {
				this.requestAction(new ActionCode((Int32)actionNo));
			}
			public void requestAction(ActionCode actionCode) {
				this.Order.requestAction(actionCode);
			}
			public void requestAttackAction(app.Em8910.ThinkOrder order) {
				this.Order.requestThinkOrder(new app.Em8910.Em8910ThinkOrderSet(order));
			}

			/// <summary>
			/// The shared speed is applied only to a living tentacle. A dead tentacle, or one with
			/// no status, is put back to speed 1.0.
			/// </summary>
			public void updateMotionSpeed(float motionSpeed) {
				if ((this.Motion == null) || (this.MotionManager == null)) {
					return;
				}
				if ((this.Status != null) && (this.Status.IsDead == false)) {
					this.MotionManager.setMotionPlaySpeed(motionSpeed);
				} else {
					this.resetMotionSpeed();
				}
			}
			public void resetMotionSpeed() {
				if ((this.Motion == null) || (this.MotionManager == null)) {
					return;
				}
				this.MotionManager.setMotionPlaySpeed(1.0f);
			}
			public void resetLocalTransform() {
				this.tentacleObject.Transform.LocalPosition = this.Status.originalLocalPosition;
				this.tentacleObject.Transform.LocalRotation = this.Status.originalLocalRotation;
			}
		}
		/// <summary>
		/// Holds only the move tentacles that doAwake finds (children named Em8910_01 to _04), in
		/// child order. Speed updates and activeMoveTentacle therefore never include the attack
		/// tentacles.
		/// </summary>
		private List<TentacleInfo> MoveTentacleList = new List<TentacleInfo>();

		/// <summary>
		/// Wraps the face child. Every state property reads false, and health reads 0, when no
		/// status was found.
		/// </summary>
		public class FaceInfo {
			private GameObject faceObject = null;
			private IEm8950Status Status = null;
			private IEm8950Order Order = null;
			private Em8950ActionController Action = null;
			private MotionManager MotionManager = null;
			private MovementController MovementController = null;
			private via.motion.Motion Motion = null;

			public float health {
				get {
					if (this.Status == null) {
						return 0;
					}
					return this.Status.health;
				}
			}
			public Boolean isDead {
				get {
					return ((this.Status != null) && this.Status.IsDead);
				}
			}
			public Boolean isDamage {
				get {
					return ((this.Status != null) && this.Status.IsDamage);
				}
			}
			public Boolean isAttacking {
				get {
					return ((this.Status != null) && this.Status.IsAttack);
				}
			}
			public Boolean isGrapple {
				get {
					return ((this.Status != null) && this.Status.IsGrapple);
				}
			}
			/// <summary>
			/// Comes from the face's Em8950ActionController. updateBiteAttack checks it while the
			/// face is attacking, to request BiteAttackGrapple.
			/// </summary>
			public Boolean isTransitionToGrapple {
				get {
					return ((this.Action != null) && (this.Action.isTransitionToGrapple()));
				}
			}

			public FaceInfo(GameObject gameObject) {
				this.Status = Util.getCharacterStatus<IEm8950Status>(gameObject);
				this.Order = Util.getCharacterOrder<IEm8950Order>(gameObject);
				this.Action = gameObject.getComponent<Em8950ActionController>();
				this.Motion = gameObject.getComponent<via.motion.Motion>();
				this.MotionManager = gameObject.getComponent<MotionManager>();
				this.MovementController = gameObject.getComponent<MovementController>();
				this.faceObject = gameObject;
			}
			public void requestAction(app.Em8950.Action.ActionNo actionNo) {
				this.requestAction(new ActionCode((Int32)actionNo));
			}
			public void requestAction(ActionCode actionCode) {
				this.Order.requestAction(actionCode);
			}
			/// <summary>
			/// The shared speed applies only while the face is not dead, damaged or attacking. In
			/// any of those states it is reset to 1.0, so a bite or a hit reaction is neither
			/// slowed nor frozen by a hit-stop speed of 0.
			/// </summary>
			public void updateMotionSpeed(float motionSpeed) {
				if ((this.Motion == null) || (this.MotionManager == null)) {
					return;
				}
				if ((this.isDead == false) && (this.isDamage == false) && (this.isAttacking == false)) {
					this.MotionManager.setMotionPlaySpeed(motionSpeed);
				} else {
					this.resetMotionSpeed();
				}
			}
			public void resetMotionSpeed() {
				if ((this.Motion == null) || (this.MotionManager == null)) {
					return;
				}
				this.MotionManager.setMotionPlaySpeed(1.0f);
			}
			/// <summary>
			/// Puts the face at the origin of its local space and attaches it to the joint
			/// "_WormSet_00".
			/// </summary>
			public void resetLocalPosition() {
				this.faceObject.Transform.LocalPosition = new vec3(0, 0, 0);
				this.faceObject.Transform.ParentJoint = "_WormSet_00";
			}
			public void disableMovementControllerAdjust() {
				if (this.MovementController != null) {
					this.MovementController.IsAdjust = false;
				}
			}

			public float getDistanceXZ(GameObject target) {
				float distance = MathEx.distanceXZ(this.faceObject, target);
				return distance;
			}
		}

		private FaceInfo Face = null;

		/// <summary>
		/// Set in doAwake from children whose names contain Em8910_01 through Em8910_06. The first
		/// four also go into MoveTentacleList. Each stays null when no child matches.
		/// </summary>
		private TentacleInfo MoveTentacleLL = null;
		private TentacleInfo MoveTentacleLU = null;
		private TentacleInfo MoveTentacleRL = null;
		private TentacleInfo MoveTentacleRU = null;
		private TentacleInfo AttackTentacleL = null;
		private TentacleInfo AttackTentacleR = null;

		/// <summary>
		/// Holds every RequestSetCollider found under this object in doAwake. activateChildren
		/// turns each one on, along with its object's UpdateSelf.
		/// </summary>
		private RequestSetCollider[] ChildrenColliders;

		private Dictionary<MessageType, MessageContainer> MessageContainers = new Dictionary<MessageType, MessageContainer>();

		private MessageContainer CurrentMessageContainer = null;

		/// <summary>
		/// Runs only during a face hit stop. faceDoDamage starts it, and doUpdate clears it
		/// together with isFaceDamageHitStop.
		/// </summary>
		private TinyTimer FaceDamageHitStopTimer = new TinyTimer();

		/// <summary>
		/// Casts the base directive with as. It is null both when no directive is set and when the
		/// directive is another type. updateMoveSpeed and faceDoDamage need it to be non-null.
		/// </summary>
		public Em8900Directive battleDirective {
			get {
				EnemyDirective directive = this.battleDirectiveBase;
				return (directive != null) ? directive as Em8900Directive : null;
			}
		}

		/// <summary>
		/// 移動触手の個数
		/// </summary>
		public int activeMoveTentacle {
			// Counts the move tentacles whose isFinishedHide is still false. With four listed and
			// one hidden, it returns 3.
			get {
				int retValue = 0;
				foreach(TentacleInfo info in this.MoveTentacleList) {
					if (info.isFinishedHide == false) {
						retValue++;
					}
				}
				return retValue;
			}
		}

		/// <summary>
		/// 攻撃触手が両方とも死んだか
		/// </summary>
		public Boolean isBothAttackTentacleDead {
			// Stays false while either attack tentacle is missing, so a body with one attack
			// tentacle never counts as having lost both.
			get {
				if ((this.AttackTentacleL == null) || (this.AttackTentacleR == null)) {
					return false;
				}
				return ((this.AttackTentacleL.isDead == true) && (this.AttackTentacleR.isDead == true));
			}
		}

		/// <summary>
		/// 顔のHP
		/// </summary>
		public float faceHealth {
			get {
				if (this.Face == null) {
					return 0f;
				}
				return this.Face.health;
			}
		}
		/// <summary>
		/// 顔が死んだか
		/// </summary>
		public Boolean isFaceDead {
			get {
				if (this.Face == null) {
					return false;
				}
				return this.Face.isDead;
			}
		}
		/// <summary>
		/// 顔が攻撃中か
		/// </summary>
		public Boolean isFaceAttacking {
			get {
				if (this.Face == null) {
					return false;
				}
				return this.Face.isAttacking;
			}
		}

		/// <summary>
		/// 顔がBiteAttackGrappleか
		/// </summary>
		public Boolean isFaceGrapple {
			get {
				if (this.Face == null) {
					return false;
				}
				return this.Face.isGrapple;
			}
		}

		/// <summary>
		/// Set by faceDoDamage and cleared by doUpdate when FaceDamageHitStopTimer runs out. While
		/// it is true, updateMoveSpeed sets the shared speed to 0.
		/// </summary>
		public Boolean isFaceDamageHitStop {
			get; set;
		}
		public Boolean isTentacleAttacking {
			get {
				if ((this.AttackTentacleL != null) && (this.AttackTentacleL.isAttacking == true)) {
					return true;
				}
				if ((this.AttackTentacleR != null) && (this.AttackTentacleR.isAttacking == true)) {
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Plays a fixed set of message ids one at a time in shuffled order. It keeps the handle of
		/// the message being drawn.
		/// </summary>
		public class MessageContainer {
			private List<Guid> MessageIdList = new List<Guid>();

			private Int32 CurrentIndex = 0;

			private MessageSystem.Handle Handler = null;

			/// <summary>
			/// 全てのメッセージを表示しきったかどうか
			/// </summary>
			public Boolean isEnded {
				// Having no handle yet counts as ended, so the first drawNextMessage call can
				// start at once.
				get {
					return ((this.Handler == null) || (this.Handler.IsEnd()));
				}
			}
			/// <summary>
			/// ゲームオーバーになるまでに、全てのメッセージを流しきったかどうか
			/// </summary>
			public Boolean isCompleted {
				get {
					// Needs the last handle to have ended and the index to be at or past the list
					// size. With an empty list this is true from the start, so nothing is ever
					// indexed.
					return ((this.isEnded == true) && (CurrentIndex >= MessageIdList.Count));
				}
			}

			public MessageContainer(List<Guid> messageIDList) {
				this.MessageIdList.AddRange(messageIDList);
				this.CurrentIndex = 0;
				this.shuffleMessage();
			}

			/// <summary>
			/// Returns null without drawing while the previous message still plays, or when
			/// isCompleted is true. Calls made during playback are dropped, not queued.
			/// </summary>
			public MessageSystem.Handle drawNextMessage(GameObject Speaker) {
				if (this.isEnded == false) {
					return null;
				}

				if (this.isCompleted == true) {
					//流しきったならnull
					return null;
				}

				DrawMessageParam param = new DrawMessageParam(Speaker);

				// Draws the id at CurrentIndex, then moves the index on and wraps it. With 3 ids
				// the index goes 0, 1, 2 and back to 0, repeating the shuffled order.
				this.Handler = MessageSystem.Instance.drawMessage(this.MessageIdList[this.CurrentIndex], param);
				this.CurrentIndex++;
				if (this.CurrentIndex >= this.MessageIdList.Count) {
					this.CurrentIndex = 0;
				}
				return this.Handler;
			}

			/// <summary>
			/// Walks from the last index down to 1 and swaps each entry with the one at
			/// Util.getRandI(0, index). Lists of 0 or 1 ids are left as they are.
			/// </summary>
			public void shuffleMessage() {
				for (int index = this.MessageIdList.Count - 1; index > 0; index--) {
					int r = Util.getRandI(0, index);
					Guid tmp = this.MessageIdList[index];
					this.MessageIdList[index] = this.MessageIdList[r];
					this.MessageIdList[r] = tmp;
				}
			}
		}

		/// <summary>
		/// 現在のメッセージが最後まで再生されたかどうか
		/// </summary>
		public Boolean isCurrentMessageEnd() {
			if (this.CurrentMessageContainer == null) {
				return true;
			}
			return this.CurrentMessageContainer.isEnded;
		}
		/// <summary>
		/// 指定したメッセージのメッセージを再生する
		/// </summary>
		public Boolean requestMessage(MessageType message) {
			// Reads the dictionary directly, so the type must have been added by setupMessage. The
			// method returns true whenever a container is found, even if drawNextMessage returned
			// null because a message was still playing.
			MessageContainer next = this.MessageContainers[message];
			if (next != null) {
				this.CurrentMessageContainer = next;
				this.CurrentMessageContainer.drawNextMessage(this.GameObject);
				return true;
			}
			return false;
		}

		/// <summary>
		/// 顔に行わせたいを要求する
		/// </summary>
		public void requestFaceAction(app.Em8950.Action.ActionNo actionNo) {
			this.Face.requestAction(actionNo);
		}
		/// <summary>
		/// すべての移動触手に行わせたいアクションを要求する
		/// </summary>
		public void requestMoveTentacleAction(app.Em8910.Action.ActionNo actionNo) {
			foreach(TentacleInfo info in this.MoveTentacleList) {
				info.requestAction(actionNo);
			}
		}
		/// <summary>
		/// 触手に行わせたい思考を要求する
		/// </summary>
		/// <param name="order"></param>
		/// <param name="isLeft">true=左、false=右</param>
		public void requestAttackTentacleThinkOrder(app.Em8910.ThinkOrder order, Boolean isLeft = true) {
			// The left attack tentacle is the default. The chosen tentacle must have been found in
			// doAwake.
			if (isLeft == true) {
				this.AttackTentacleL.requestAttackAction(order);
			} else {
				this.AttackTentacleR.requestAttackAction(order);
			}
		}

		/// <summary>
		/// 移動速度を更新する
		/// </summary>
		public void updateMoveSpeed() {
			// Starts from BaseMoveMotionSpeed. Hit stop forces 0. Otherwise, during wall movement,
			// each hidden move tentacle takes off DecreaseMotionSpeedPerTentacle. Example: base
			// 1.0, four listed, three active, decrease 0.2 gives 1.0 - 1 * 0.2 = 0.8.
			float baseSpeed = this.battleDirective.wallParam.BaseMoveMotionSpeed;
			if (this.isFaceDamageHitStop == true) {
				baseSpeed = 0;
			} else if(this.MyStatus.isWallMoving == true) {
				baseSpeed -= (this.MoveTentacleList.Count - this.activeMoveTentacle) * this.battleDirective.wallParam.DecreaseMotionSpeedPerTentacle;
			}

			//本体の更新
			this.MotionManager.setMotionPlaySpeed(baseSpeed);

			//顔の更新
			this.Face.updateMotionSpeed(baseSpeed);

			//移動触手の更新
			foreach(TentacleInfo info in this.MoveTentacleList) {
				info.updateMotionSpeed(baseSpeed);
			}

			// Scales the body's root motion by MoveDistanceScale on every call. resetMoveSpeed
			// leaves this scale as it is.
			this.MovementController.RootTransScale = this.battleDirective.wallParam.MoveDistanceScale;
		}
		/// <summary>
		/// 移動速度を戻す
		/// </summary>
		public void resetMoveSpeed() {
			//本体の更新
			this.MotionManager.setMotionPlaySpeed(1.0f);

			//顔の更新
			this.Face.resetMotionSpeed();

			//移動触手の更新
			foreach(TentacleInfo info in this.MoveTentacleList) {
				info.resetMotionSpeed();
			}
		}

		/// <summary>
		/// 噛みつき攻撃を更新する
		/// </summary>
		public void updateBiteAttack() {
			// A face that is neither attacking nor grappling bites when the target is within 5.0
			// on XZ: a distance of 4.2 requests BiteAttack, 6.0 does nothing. A face that is
			// already attacking moves on to BiteAttackGrapple once its controller reports the
			// transition.
			if ((this.Face.isAttacking == false) && (this.Face.isGrapple == false)) {
				//何もやっていないなら攻撃する
				if (this.Face.getDistanceXZ(this.Target) <= 5.0f) {
					this.Face.requestAction(app.Em8950.Action.ActionNo.BiteAttack);
				}
			}else if((this.Face.isAttacking == true) && (this.Face.isTransitionToGrapple == true)) {
				this.Face.requestAction(app.Em8950.Action.ActionNo.BiteAttackGrapple);
			}
		}

		/// <summary>
		/// 子エネミーを有効化する
		/// </summary>
		public void activateChildren() {
			// Turns every child collider and its object's update back on. It then puts the face
			// and all tentacles back to their starting transforms and turns off the face's
			// movement adjust. Both attack tentacles must exist.
			foreach(RequestSetCollider child in this.ChildrenColliders) {
				child.Enabled = true;
				child.GameObject.UpdateSelf = true;
			}

			this.Face.resetLocalPosition();

			this.AttackTentacleL.resetLocalTransform();
			this.AttackTentacleR.resetLocalTransform();
			foreach(TentacleInfo info in this.MoveTentacleList) {
				info.resetLocalTransform();
			}

			this.Face.disableMovementControllerAdjust();
		}

		/// <summary>
		/// Advances the face hit-stop timer on each update. When the timer reports done, it is
		/// cleared and the flag is dropped, so the next updateMoveSpeed restores the normal speed.
		/// </summary>
		protected override void doUpdate() {
			base.doUpdate();

			if (this.FaceDamageHitStopTimer.isSet == true) {
				if (this.FaceDamageHitStopTimer.checkUpdate() == true) {
					this.FaceDamageHitStopTimer.clear();
					this.isFaceDamageHitStop = false;
				}
			}
		}

		/// <summary>
		/// 生成イベント
		/// </summary>
		protected override void doAwake() {
			// Gets this object's own components, then sorts each child in Transform.Children by
			// name and builds its wrapper. The name checks run in order, so a name that matches
			// several patterns takes the first branch.
			base.doAwake();

			//ステータスの取得
			this.MyStatus = this.GameObject.getComponent<Em8900Status>();
			this.MotionManager = this.GameObject.getComponent<MotionManager>();
			this.MovementController = this.GameObject.getComponent<MovementController>();

			foreach(Transform child in this.GameObject.Transform.Children) {
				if (child.GameObject.Name.Contains("Em8910_01") == true) {
					this.MoveTentacleLL = new TentacleInfo(child.GameObject, 1);
					this.MoveTentacleList.Add(this.MoveTentacleLL);
				} else if (child.GameObject.Name.Contains("Em8910_02") == true) {
					this.MoveTentacleLU = new TentacleInfo(child.GameObject, 2);
					this.MoveTentacleList.Add(this.MoveTentacleLU);
				} else if (child.GameObject.Name.Contains("Em8910_03") == true) {
					this.MoveTentacleRL = new TentacleInfo(child.GameObject, 3);
					this.MoveTentacleList.Add(this.MoveTentacleRL);
				} else if (child.GameObject.Name.Contains("Em8910_04") == true) {
					this.MoveTentacleRU = new TentacleInfo(child.GameObject, 4);
					this.MoveTentacleList.Add(this.MoveTentacleRU);
				} else if (child.GameObject.Name.Contains("Em8910_05") == true) {
					this.AttackTentacleL = new TentacleInfo(child.GameObject, 5);
				} else if (child.GameObject.Name.Contains("Em8910_06") == true) {
					this.AttackTentacleR = new TentacleInfo(child.GameObject, 6);
				} else if (child.GameObject.Name.Contains("Em8950") == true) {
					this.Face = new FaceInfo(child.GameObject);

					// Hooks faceDoDamage to the face's damage events, so face hits can pause wall
					// movement.
					Em8950DamageController damageController = child.GameObject.getComponent<Em8950DamageController>();
					if (damageController != null) {
						damageController.DoDamageHandler += this.faceDoDamage;
					}
				}
			}

			this.ChildrenColliders = Util.getComponentsInChildren<RequestSetCollider>(this.GameObject);

			this.setupMessage();
		}

		/// <summary>
		/// Acts only while the body is moving on the wall. Each hit calls set again with
		/// FaceDamageHitStopTime.
		/// </summary>
		private void faceDoDamage(HitController.DamageInfo damageInfo) {
			if(this.MyStatus.isWallMoving == true) {
				//ダメージ判定が存在する場合は壁移動を停止させる
				this.isFaceDamageHitStop = true;
				this.FaceDamageHitStopTimer.set(this.battleDirective.wallParam.FaceDamageHitStopTime, false, TinyTimer.Mode.Up);
			}
		}

		/// <summary>
		/// Builds three containers: nine ids for Move, seven for Damage and two for DeathAttack.
		/// Each is shuffled in its constructor.
		/// </summary>
		private void setupMessage() {
			List<Guid> moveMessageIDList = new List<Guid>();
			moveMessageIDList.Add(MsgID.c43_em8500_0220);
			moveMessageIDList.Add(MsgID.c43_em8500_0230);
			moveMessageIDList.Add(MsgID.c43_em8500_0240);
			moveMessageIDList.Add(MsgID.c43_em8500_0300);
			moveMessageIDList.Add(MsgID.c43_em8500_0310);
			moveMessageIDList.Add(MsgID.c43_em8500_0410);
			moveMessageIDList.Add(MsgID.c43_em8500_0420);
			moveMessageIDList.Add(MsgID.c43_em8500_0430);
			moveMessageIDList.Add(MsgID.c43_em8500_0440);
			this.MessageContainers.Add(MessageType.Move, new MessageContainer(moveMessageIDList));

			List<Guid> damageMessageIDList = new List<Guid>();
			damageMessageIDList.Add(MsgID.c43_em8500_0280);
			damageMessageIDList.Add(MsgID.c43_em8500_0290);
			damageMessageIDList.Add(MsgID.c43_em8500_0340);
			damageMessageIDList.Add(MsgID.c43_em8500_0350);
			damageMessageIDList.Add(MsgID.c43_em8500_0450);
			damageMessageIDList.Add(MsgID.c43_em8500_0460);
			damageMessageIDList.Add(MsgID.c43_em8500_0470);
			this.MessageContainers.Add(MessageType.Damage, new MessageContainer(damageMessageIDList));

			List<Guid> deathAttackMessageIDList = new List<Guid>();
			deathAttackMessageIDList.Add(MsgID.c43_em8500_0360);
			deathAttackMessageIDList.Add(MsgID.c43_em8500_0480);
			this.MessageContainers.Add(MessageType.DeathAttack, new MessageContainer(deathAttackMessageIDList));
		}

		/// <summary>
		/// ターゲット更新
		/// </summary>
		protected override void updateTarget() {
			base.updateTarget();

			// Runs the base update, then replaces the target with the player from GameManager on
			// every call.
			this._Target = GameManager.getPlayer();
		}


		/// <summary>
		/// ゴール生成
		/// </summary>
		protected override void createGoals() {
			base.createGoals();
		}

		/// <summary>
		/// ゴールリストの作成
		/// </summary>
		protected override void setupGoals() {
			// Registers a single basic goal, BattleFlow, which carries a SpecifiedThinkState
			// evaluator for ThinkState.Battle. Selection uses FirstScore with the Permitted cycle.
			base.setupGoals();

			this.GoalUpdater.setup(this, null);

			//ゴール選択
			this.GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
				selectMode = GoalArbitrator.Mode.FirstScore, 
				selectCycle = GoalArbitrator.Cycle.Permitted,
			};


			//戦闘
			{
				BattleFlow goal = new BattleFlow();
				goal.evaluation.addEvaluator(new Em8900.Evaluator.SpecifiedThinkState(Em8900.ThinkState.Battle));
				this.GoalUpdater.addBasicGoal(goal);
			}
		}
		#endregion
	}
}
