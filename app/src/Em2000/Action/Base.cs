/*
 * Provides the shared machinery for the Em2000 actions: setup caches the owner's components, ready
 * fills in a target, start and end bracket each run with look-at, motion-speed and turn-timer
 * state, and isPermitToNext decides which follow-ups may cancel the current action. Helpers turn
 * the owner's facing, the move command and the target position into signed angles, distances and
 * rotation speeds that subclasses feed to the movement calls each frame. GrappleBase builds on
 * this to start grapples, choosing the start type by whether the enemy is on screen, with
 * GrappleName holding the keys passed to requestGrapple.
 */
using System;
using via;
using via.motion;
using via.hid;
using app.Command;

namespace app.Em2000.Action {

    /// <summary>
    /// String keys handed to requestGrapple through GrappleParamName. Where a field name and its
    /// string differ, as with Chapter1Battle2_ThrowToLeft, the string is what gets used.
    /// </summary>
    public class GrappleName {
        
        public static readonly string Chapter1Battle1_ThrowStairs = "Chapter1Battle1_ThrowStairs";
        public static readonly string Chapter1Battle1_Mount = "Chapter1Battle1_Mount";
        public static readonly string Chapter1Battle1_Finish = "Chapter1Battle1_Finish";

        public static readonly string Chapter1Battle2_KnifeStabWalk = "Chapter1Battle2_KnifeStab";
        public static readonly string Chapter1Battle2_KnifeStabRun = "Chapter1Battle2_KnifeStabRun";
        public static readonly string Chapter1Battle2_KnifeRush = "Chapter1Battle2_KnifeRush";
        public static readonly string Chapter1Battle2_ThrowToLeft = "Chapter1Battle2_Throw";
        public static readonly string Chapter1Battle2_ThrowingToRight = "Chapter1Battle2_ThrowingToRight";

        public static readonly string Chapter1Battle4_CloseRange = "Chapter1Battle4_CloseRange";
        public static readonly string Chapter1Battle4_BackAttack = "Chapter1Battle4_BackAttack";
        public static readonly string Chapter1Battle4_Stab = "Chapter1Battle4_Stab";
        public static readonly string Chapter1Battle4_Slash_L_Dead = "Chapter1Battle4_Slash_L_Dead";
        public static readonly string Chapter1Battle4_Slash_R_Dead = "Chapter1Battle4_Slash_R_Dead";
        public static readonly string Chapter1Battle4_RunSlash_Guard = "Chapter1Battle4_RunSlash_Guard";
        public static readonly string Chapter1Battle4_RunSlash_Hit = "Chapter1Battle4_RunSlash_Hit";
        public static readonly string Chapter1Battle4_Mount = "Chapter1Battle4_Mount";
    }

	public abstract class Base : EnemyCommandActionBase {

		/// <summary>
		/// Category numbers as EnemyCommandActionBase.isPermitToNext reads them: 0 other, 1 move,
		/// 2 attack, 3 damage.
		/// </summary>
		public enum Category_t
		{
			Normal = 0,
			Walk = 1,
			Attack = 2,
			Damage = 3,
		}


        /// <summary>
        /// Motion speed written by the last speed update. start seeds it from layer 0's current
        /// speed, so the first ramp begins at the speed already playing instead of jumping.
        /// </summary>
        private float OldMotionSpeed = 1f;

        private Em2000Think Em2000Think;

		private IEm2000Status Em2000Status;
        protected IEm2000Status MyStatus { get { return Em2000Status; } }

        protected Em2000Think MyThink { get { return Em2000Think; } }

        private CommandUpdater CommandUpdater;
        protected CommandUpdater MyCommandUpdater { get { return CommandUpdater; } }

        private CommandRequester CommandRequester;
        protected CommandRequester MyCommandRequester { get { return CommandRequester; } }

		private MovementController MovementController;
		protected MovementController MyMovementController { get { return MovementController; } }

        private EquipManager EquipManager;
		protected EquipManager MyEquipManager { get { return EquipManager; } }

		private Em2000ActionController Em2000Action;
		protected Em2000ActionController MyAction { get { return Em2000Action; } }

        protected Em2000LookAtController LookAtController;
        protected Motion Motion;
        protected IPlayerStatus PlayerStatus;

        bool IsAutoLookAtTarget;
        protected bool isAutoLookAtTarget {
            get { return IsAutoLookAtTarget; }
            set { IsAutoLookAtTarget = value; }
        }

        /// <summary>
        /// Caches components looked up once on the owner. Of these, only LookAtController is
        /// null-checked before later use; the rest are used as found.
        /// </summary>
        public override void setup(GameObject owner, CommandActionController actionController) {

			base.setup(owner, actionController);

            Em2000Think = owner.getComponent<Em2000Think>();
            CommandUpdater = owner.getComponent<CommandUpdater>();
            CommandRequester = owner.getComponent<CommandRequester>();
            MovementController = owner.getComponent<MovementController>();
            EquipManager = owner.getComponent<EquipManager>();
            Em2000Action = owner.getComponent<Em2000ActionController>();
			Em2000Status = Util.getCharacterStatus<IEm2000Status>(owner);
            LookAtController = owner.getComponent<Em2000LookAtController>();
        }

        public override bool isPermitToNext(ActionCode next) {

            // The first check that passes permits the transition: move to move, move to category 4
            // (what GrappleBase returns), a category 3 action while not grappling,
            // Chapter1Battle2Throw or Chapter1Battle4StabAttack once no grapple is active, then
            // the two debug Idle cases; anything else falls to the base rule. For example,
            // Chapter1Battle1Crawl (category 1) may cut straight into a GrappleBase action.
            CommandAction commandAction = enemyActionController.findCommandAction(next.No);
            EnemyCommandActionBase nextAction = commandAction as EnemyCommandActionBase;

            if(nextAction != null) {

                if(this.Category == 1 && nextAction.Category == 1) {

                    return true;
                } else if(this.Category == 1 && nextAction.Category == 4) {

                    // 移動しのぎへの遷移キャンセルを戦闘時の移動関連は許可する。
                    return true;
                } else if(nextAction.Category == 3) {

                    // 掴み時の状態では、
                    // 掴み状態出ない時の掴みアクションをキャンセルで許可
                    if(!MyStatus.IsGrapple) {

                        return true;
                    }
                }
            }

            // 掴みアクションで、掴みが終了しているとき(最初に掴みアクションをしていてつかみ中でないとき）
            if(next.No == (int)Action.ActionNo.Chapter1Battle2Throw && !MyStatus.IsGrapple) {
                return true;
            }

            if(next.No == (int)Action.ActionNo.Chapter1Battle4StabAttack && !MyStatus.IsGrapple) {
                return true;
            }

            // In grapple debug mode the return to Idle is allowed only while the left bottom
            // trigger is released, so holding it keeps the current action.
            if(MyThink.IsDebugGrappleTest && next.No == (int)Action.ActionNo.Idle) {

                if(!MergeDevice.getButton(GamePadButton.LTrigBottom)) {
                    return true;
                }
            }

            // In action debug mode only Chapter1Battle2Attack may drop back to Idle through this
            // check.
            if (MyThink.IsDebugActionTest && next.No == (int)Action.ActionNo.Idle) {

                if (this.ID == (int)ActionNo.Chapter1Battle2Attack) {
                    return true;
                }
            }
            

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// PlayerStatus is refreshed only when a target exists; with none, it keeps whatever an
        /// earlier ready stored.
        /// </summary>
        public override void ready(GameObject target) {

            base.ready(target);

            //ターゲットがいない場合、システムターゲットを入れる。
            //(GameDesign仕様: 敵が自分をターゲットにしていない場合でもに自分のターゲット行動をするため)
            if(Target == null) {

                Target = MyThink.Target;
			}
            
            //プレイヤキャラクターステータスの取得
            if(Target != null) {
                PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(Target);
            }
        }

		public override void start(ActionCode actionCode) {

            base.start(actionCode);

            // Motion is fetched anew on each start from the action controller's object.
            // updateMotionSpeed and updateFadeoutMotionSpeed write through it, so they need start
            // to have run first.
            Motion = MyAction.GameObject.getComponent<Motion>();

            //アクションキャンセル値生成
            MyAction.generateActionCancelValue();

            //注視ターゲットがいる場合
            //アクション開始と同時にターゲット目線の設定
           if(isAutoLookAtTarget && Target != null && LookAtController != null) {

                // Aims the neck joint at the target with a value of 20. end clears it under the
                // same flag.
                LookAtController.setLookAtTarget(Target, HumanJoint.Hash.Neck, 20f);
            }

            //強制旋回によって乱暴な動きをした際の動きタイミングを補正するための制限時間変数を初期化
            _ForwardToMoveAngleOverLimitTime = 0f;
            OldMotionSpeed = this.Motion.getLayerApp(0).Speed;
        }
        
		public override void end() {

            base.end();

            //アクションごとの目線をここで解除する。
            if(isAutoLookAtTarget && LookAtController != null) {
                LookAtController.clearTarget();
            }
        }


        /// <summary>
        /// Turns toward the shared move-direction command. By contrast, updateMoveDirectionToTarget
        /// ignores commands and steers to the target.
        /// </summary>
        protected void updateHomingMove(float rotationSpeed) {
            updateMoveDirection(CommonID.MoveDirection, rotationSpeed);
        }

        /// <summary>
        /// Does nothing while the status says homing is off. An explicit Target command wins over
        /// the computed angle to the target, and both use the action's rotate speed.
        /// </summary>
        protected void updateHomingToTarget() {

            //ターゲットに向く方向
            if(MyStatus.IsHomingable) {
                
                //ターゲット指定コマンドが入っている場合は、その方向へ旋回する。
                if(Commander.isRequested(EnemyCommonID.Target)) {

                    updateMoveDirection(EnemyCommonID.Target, getRotateSpeed());
                } else {

                    updateMoveDirectionLocal(getForwardToTargetAngle(), getRotateSpeed());
                }
			}
        }

        /// <summary>
        /// Steers by the signed angle from getForwardToTargetAngle at getRotateSpeed. Passing true
        /// also lets BasicAnimController apply its homing to the move angle.
        /// </summary>
        protected void updateMoveDirectionToTarget(bool updateNormalMoveAngle= false) {

            //常にターゲットの方向に向ける場合
            updateMoveDirectionLocal(getForwardToTargetAngle(), getRotateSpeed());

            //回転ではなく、移動角度を補正する場合は直接コマンドアップデータのHomingを当てにいく。
            if(updateNormalMoveAngle) {

                BasicAnimController.updateHoming();
            }
        }

        /// <summary>
        /// Ramps from the last written speed toward getMotionSpeed at 0.25 per second instead of
        /// snapping, and clamps on overshoot. Example: last 1.0, target 1.5 and a 0.02 s frame give
        /// 1.005. A target equal to the last speed leaves the value unchanged but still rewrites
        /// it.
        /// </summary>
        protected void updateMotionSpeed(int layerIndex) {

            float chageSpped = 0.25f;
            float getted = getMotionSpeed();
            float speed = OldMotionSpeed;

            //目的の速度に対し低い場合
            if(OldMotionSpeed < getted) {

                //速度を増加
                speed += Application.ElapsedSecond * chageSpped;

                //丸め処理：目的の値を行き過ぎたらクランプ
                if (speed > getted) {
                    speed = getted;
                }
            } else if (OldMotionSpeed > getted) {

                speed -= Application.ElapsedSecond * chageSpped;

                //丸め処理：目的の値を行き過ぎたらクランプ
                if(speed < getted) {
                    speed = getted;
                }
            }

            //スピード値変更
            Motion.setMotionSpeed(speed, layerIndex);

            //次回呼出のために、前回の値の保存
            OldMotionSpeed = speed;
        }

        /// <summary>
        /// 現在のモーション速度から通常速度へ補間する。
        /// </summary>
        /// <param name="layerIndex">Layer index.</param>
        /// <param name="normalizedInterpolationTime">Normalized interpolation time.</param>
        protected void updateFadeoutMotionSpeed(int layerIndex, float normalizedInterpolationTime) {

            //終了速度、通常移動が速度１．
            float endSpeed = 1f;

            //現在速度から終了速度へ補完
            float speed = math.lerp(OldMotionSpeed, endSpeed, normalizedInterpolationTime);

            //スピード値変更
            Motion.setMotionSpeed(speed, layerIndex);

            //次回呼出のために、前回の値の保存
            OldMotionSpeed = speed;
        }

        /// <summary>
        /// Target speed for updateMotionSpeed, virtual so an action can ask for another rate; at 1
        /// the ramp settles at normal speed.
        /// </summary>
        protected virtual float getMotionSpeed() {
            return 1f;
        }

        protected bool isForwardToMoveDiffOver(float turnAngle) {

            float movetargetAngle = getForwardToMoveAngle();

            return math.abs(movetargetAngle) > turnAngle;
        }

        /// <summary>
        /// Seconds the facing has stayed out of range in checkUpdateRequestTurn. start resets it,
        /// so a new action never inherits an old overrun.
        /// </summary>
        float _ForwardToMoveAngleOverLimitTime = 0f;

        /// <summary>
        /// 前回のfrowardと移動方向の差がturnAngleを超え、overTime以上の時間はみ出した場合にtrueを返す。
        /// </summary>
        /// <returns><c>true</c> if check update request turn the specified turnAngle overTime; otherwise, <c>false</c>.</returns>
        /// <param name="turnAngle">Turn angle.</param>
        /// <param name="overTime">Over time.</param>
        protected bool checkUpdateRequestTurn(float turnAngle, float overTime = 0.2f) {

            // Example at 60 fps with turnAngle 45 and overTime 0.2: twelve frames at 60° reach
            // about 0.2 s and still fail the strict test, while the thirteenth gives about 0.217
            // and returns true. The counter is not cleared on success, so the result stays true
            // until the angle comes back within range.
            float movetargetAngle = math.abs(getForwardToMoveAngle());

            //ターンを要求する角度外の場合
            if(movetargetAngle > turnAngle) {
                //移動誤差時間の加算
                _ForwardToMoveAngleOverLimitTime += Application.ElapsedSecond;
            } else {

                //範囲内の場合、オーバーしている時間は0に戻す。
                _ForwardToMoveAngleOverLimitTime = 0f;
            }

            //はみ出し度合いが限界を超えた場合
            if(_ForwardToMoveAngleOverLimitTime > overTime) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks a per-action rate (10 for Chapter1Battle1Crawl, 500 for Chapter1Battle2Attack,
        /// otherwise the controller default) and scales it by the layer's playback speed. Example:
        /// 500 at a layer speed of 0.5 gives 250, so turning slows along with a slowed animation.
        /// </summary>
        protected float getRotateSpeed(int layerIndex = 0) {

            float rate = BasicAnimController.defaultMaxRotateSpeed;

            switch((ActionNo)currentCode.No) {

                case ActionNo.Chapter1Battle1Crawl:
                    rate = 10f;
                    break;
                case ActionNo.Chapter1Battle2Attack:
                    rate = 500f;
                    break;
            }

            //アニメーションに合わせる
            return rate * motion.getLayerApp(layerIndex).Speed;
        }

        protected float getTargetAngle() {

            if(Target == null) {
                return 0f;
            }

            return MathEx.xzAngleDeg(Target.Transform.Position - Owner.Transform.Position);
        }

        /// <summary>
        /// Without a move command, the target angle is returned instead, so callers get a signed
        /// turn angle in both steering modes.
        /// </summary>
        protected float getForwardToMoveAngle() {

            float targetAngle = 0f;

            // 移動方向を向かない場合（つまり向く方向モードの場合）
            if( !Commander.isRequested(CommonID.MoveDirection)) {

                return getForwardToTargetAngle();
            }

            // The stick direction is taken in degrees, while the yaw is converted from radians.
            // Wrapping the difference keeps a raw value such as 10 − 350 = −340 from reading as a
            // near full turn.
            targetAngle = Commander.getStickDirection(CommonID.MoveDirection);

            //ターゲット角度
            //ワールド座標で現在わいている方向
            float eulerDegAngle = math.rad2deg(Owner.Transform.EulerAngle.y);

            //差分の角度
            float moveRemainder = MathEx.normalizeDeg(targetAngle - eulerDegAngle);

            return moveRemainder;
        }

        /// <summary>
        /// Compares the XZ headings of the owner's forward axis and of the vector to the target,
        /// both in degrees. With no target it returns 0, the same as already facing it.
        /// </summary>
        protected float getForwardToTargetAngle() {

            float targetAngle = 0f;

            //ターゲット誤差角度
            float forwardTargetAngle = MathEx.xzAngleDeg(Owner.Transform.AxisZ);

            //ターゲットがいる場合
            if(Target != null) {

                //ターゲット角度
                float toTargetDeg = getTargetAngle();

                //差分の角度
                targetAngle = MathEx.normalizeDeg(toTargetDeg - forwardTargetAngle);
            }

            return targetAngle;
        }

        /// <summary>
        /// 敵のルートとターゲットのルートの間のXZ平面上距離を取得。
        /// </summary>
        /// <returns>The distance XZToTarget root.</returns>
        protected float getDistanceXZToTargetRoot() {

            //ターゲットなし
            if(Target == null) {
                // −1 marks no target. Any upper-bound test such as distance <= 5 accepts that
                // value, so callers need their own target check.
                return -1f;
            }

            //ルート座用にする。
            return MathEx.distanceXZ(Owner.Transform.Position, Target.Transform.Position);
        }

        /// <summary>
        /// キャラクタールート間の距離を求める
        /// </summary>
        /// <returns>The distance to target root.</returns>
        protected float getDistanceToTargetRoot() {

            //ターゲットなし
            if (Target == null) {
                // −1 again marks no target. Unlike the XZ version, the distance below includes
                // height, so a target on stairs above reads farther than it does along the ground.
                return -1f;
            }

            //ルート座用にする。
            return MathEx.distance(Owner.Transform.Position, Target.Transform.Position);
        }
    }

    /// <summary>
    /// Subclasses supply GrappleParamName and may adjust the start type, interpolation, constraint
    /// mode and slope flag before request runs. By default, interpolation is Bezier23 and slope
    /// adjustment is off. Category 4 is what lets category 1 actions cancel into a grapple in
    /// Base.isPermitToNext.
    /// </summary>
    public abstract class GrappleBase : Base {

        protected EnemyGrappleBase.GrappleStartType GrappleStartType;

        protected app.GrappleBase.ConstModeType ConstModeType;

        protected bool IsSlopeAdjust;

        protected InterpolationMode StartInterpolationMode = InterpolationMode.Bezier23;

        public abstract string GrappleParamName {
            get;
        }

        public override int Category {
            get { return 4; }
        }

		public override bool request(ActionCode actionCode) {

            // Reads the target's status without a null check, so a target must have been set by
            // ready. If the target already runs an external motion task, the request is refused.
            ICharacterStatus targetCharacter = Util.getCharacterStatus<ICharacterStatus>(Target);

            //本体側がモーション＋座標のモーションをすでに登録していた場合は改めて登録しない
            if(targetCharacter.isSetMotionExternalTask) {
                return false;
            }

            //画面インならデレイを聞かるす。
            //(GameDebug仕様)、敵が動いてモーションが見えない事への緩和
            //（遷移後６０Ｆ，１秒後前後に掴み開始)
            if(GrappleStartType == EnemyGrappleBase.GrappleStartType.Delay) {

                //画面インなら
                Joint chestJoint = this.Owner.Transform.getJointByHash(HumanJoint.Hash.Chest);
                // Only the Delay type is ever swapped, and only for Sync when the chest is off
                // screen; every other type passes through unchanged.
                bool isInCamera = SingletonBehavior<CameraManager>.Instance.isInCameraView(chestJoint.Position, 1f,1f, false);

                //画面イン
                if(isInCamera) {

                    //デレイで起動
                    return requestGrapple(Target, GrappleParamName, GrappleStartType, StartInterpolationMode, ConstModeType, IsSlopeAdjust);
                } else {

                    //画面外で掴み始めたときは即時で掴み開始（敵が遠くで始まっているのに掴みだけ遅延で始まる問題）
                    return requestGrapple(Target, GrappleParamName, EnemyGrappleBase.GrappleStartType.Sync, StartInterpolationMode, ConstModeType, IsSlopeAdjust);
                }
            } 

            //それ以外は遅延指定に関わらず、ただしくリクエストされた状態で起動。
            return requestGrapple(Target, GrappleParamName, GrappleStartType, StartInterpolationMode, ConstModeType, IsSlopeAdjust);
        }

        /// <summary>
        /// Eye look-at is switched on for the whole grapple and off again in end. A subclass that
        /// writes the flag after calling base, as Chapter1Battle1ThrowStairs does, overrides this.
        /// </summary>
        public override void start(ActionCode actionCode) {
            base.start(actionCode);

            //掴みはすべてに渡って目線を常に飛ばす。
            MyAction.isAutoEyeLookAtTarget = true;
        }

        public override void end() {
            base.end();
            
            MyAction.isAutoEyeLookAtTarget = false;
        }
    }
}
