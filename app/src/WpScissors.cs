/*
 * Drives an object that has two tip joints and an engine. A failed setup is retried on each update
 * and late update until it succeeds. Each update runs the engine logic: motion tags entered
 * through the MotionManager set MyState, and the bStart and bEnd FSM booleans ask the motion to
 * start or stop the engine, gated by engine health. Each late update checks the tips to spark when
 * they close, adopts a corpsebag from the child WpScissorsSensor, and then clears the per-frame
 * chainsaw-damage flag. LockObj guards engine and corpsebag fields that the public methods also
 * touch.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using via;
using via.attribute;
using via.motion;

namespace app
{
	[UpdateOrder(0)]
	public class WpScissors : DoomsUpdater
	{
		/// <summary>
		/// 先端の関節名
		/// </summary>
		[DescriptionAttribute("先端の関節名")]
		[DataMember()]
		private string[] NamesOfTipsJoint = new string[2];

		/// <summary>
		/// 閉じたと認識する距離
		/// </summary>
		[DescriptionAttribute("閉じたと認識する距離")]
		[DataMember()]
		private Single ThreashouldClose = 0.2F;

		/// <summary>
		/// Filled from NamesOfTipsJoint in setup. isClose reads entries 0 and 1, so at least two
		/// names must resolve.
		/// </summary>
		private Joint[] MyTipsJoints;

		private ObjectEffectManager MyEffectManager;

		private WwiseContainerApp MyWwiseContainerApp;

		private MotionFsm MyMotionFSM;

		private MotionManager MyMotionManager;

		private WpScissorsSensor MySensor;

		private Collision.HitController MyHitController;

		/// <summary>
		/// The corpsebag currently taken from the sensor. It is null when nothing is sensed, and it
		/// is the only bag this class freezes.
		/// </summary>
		private Em3000.Em8000Corpsebag MySensedCorpsebag;

		/// <summary>
		/// Keeps the most recently sensed bag after the sensor loses it, so it stays non-null once
		/// anything has been sensed.
		/// </summary>
		private Em3000.Em8000Corpsebag MyLastSensedCorpsebag;

		/// <summary>
		/// The smoke effect requested when the engine starts; setDeactiveEngine finishes all of its
		/// effects.
		/// </summary>
		private CreatedEffectContainer MyCreatedEffectContainer;

		/// <summary>
		/// Closed state for this late update and the previous one; a difference between them drives
		/// the spark in lateUpdateOpenClose.
		/// </summary>
		private Boolean MyIsClose;

		private Boolean MyIsCloseOld;

		/// <summary>
		/// Guards engine health, its max and fluctuation, and the corpsebag fields. Monitor is
		/// reentrant, so locked methods can call one another on the same thread.
		/// </summary>
		private object LockObj = new object();

		/// <summary>
		/// Set only by process_Enter from the motion tag entered, and INVALID until a known tag is
		/// entered.
		/// </summary>
		private WpScissors.State MyState = WpScissors.State.INVALID;

		/// <summary>
		/// Starts at Single.MaxValue while health starts at 0, so the Idle branch of updateEngine
		/// won't start the engine until health reaches this value, for example through
		/// repairEngine.
		/// </summary>
		private Single MyEngineHealthMax = Single.MaxValue;

		private Boolean MyIsEngineHealthFluctuate;

		private Boolean MyIsFreezeSencedCorpsebag;

		private Boolean MyIsDamageFromPlayerChainsaw;

		/// <summary>
		/// Can go below zero through non-player damage. Zero or less in Loop stops the engine, and
		/// in Idle makes IsEngineStop true.
		/// </summary>
		private Single MyEngineHealth;

		private Single MyEngineHealthFluctuatePerSec;

		/// <summary>
		/// Supplies per-weapon damage to notifyDamageFromPlayer; while it is null, player damage is
		/// ignored.
		/// </summary>
		private Em8000BattleDirective.ScissorsBattleParameter.ScissorsEngineDamageUnit EngineDamageUnit;

		/// <summary>
		/// Maps the motion tag hashes to states; process_Enter maps any other tag to INVALID.
		/// </summary>
		private static readonly Dictionary<UInt32, WpScissors.State> DictTagState = new Dictionary<UInt32, WpScissors.State>() {
			{
				WpScissors.Tag.Idle,
				WpScissors.State.Idle
			},
			{
				WpScissors.Tag.Start,
				WpScissors.State.Start
			},
			{
				WpScissors.Tag.Loop,
				WpScissors.State.Loop
			},
			{
				WpScissors.Tag.End,
				WpScissors.State.End
			}
		};

		/// <summary>
		/// The Debug_ properties mirror private state for display and are excluded from data by
		/// IgnoreDataMember.
		/// </summary>
		[DisplayName("IsSuccessSetup")]
		[IgnoreDataMember()]
		private Boolean Debug_IsSuccessSetup {
			get {
				return this.IsSuccessSetup;
			}
		}

		[DisplayName("State")]
		[IgnoreDataMember()]
		private WpScissors.State Debug_State {
			get {
				return this.MyState;
			}
		}

		[DisplayName("IsEngineStop")]
		[IgnoreDataMember()]
		private Boolean Debug_IsEngineStop {
			get {
				return this.IsEngineStop;
			}
		}

		[DisplayName("EngineHealthMax")]
		[IgnoreDataMember()]
		private Single Debug_EngineHealthMax {
			get {
				return this.MyEngineHealthMax;
			}
		}

		[DisplayName("EngineHealth")]
		[IgnoreDataMember()]
		private Single Debug_EngineHealth {
			get {
				return this.MyEngineHealth;
			}
		}

		[DisplayName("IsEngineHealthFluctuate")]
		[IgnoreDataMember()]
		private Boolean Debug_IsEngineHealthFluctuate {
			get {
				return this.MyIsEngineHealthFluctuate;
			}
		}

		[DisplayName("EngineHealthFluctuatePerSec")]
		[IgnoreDataMember()]
		private Single Debug_EngineHealthFluctuatePerSec {
			get {
				return this.MyEngineHealthFluctuatePerSec;
			}
		}

		/// <summary>
		/// False until setup finds every component and joint; doUpdate and doLateUpdate retry setup
		/// while it stays false.
		/// </summary>
		private Boolean IsSuccessSetup { get; set; }

		/// <summary>
		/// エンジンが止まっているか
		/// true:エンジン停止中
		/// </summary>
		public Boolean IsEngineStop {
			get {
				// Zero health alone isn't enough: this stays false during Start, Loop or End until
				// the motion returns to Idle.
				return this.MyState == WpScissors.State.Idle && this.MyEngineHealth <= 0F;
			}
		}

		/// <summary>
		/// 見つかった死体y処理場入れ
		/// </summary>
		public Em3000.Em8000Corpsebag SensedCorpsebag {
			get {
				Boolean lockTaken = false;
				Em3000.Em8000Corpsebag result;
				try {
					// Monitor.Enter with the ref lockTaken ensures Exit runs only when the lock was
					// actually taken.
					Monitor.Enter(this.LockObj, ref lockTaken);
					result = this.MySensedCorpsebag;
				}
				finally {
					if (lockTaken) {
						Monitor.Exit(this.LockObj);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Same locked read as SensedCorpsebag, but this value survives the sensor losing the bag.
		/// </summary>
		public Em3000.Em8000Corpsebag LastSensedCorpsebag {
			get {
				Boolean lockTaken = false;
				Em3000.Em8000Corpsebag result;
				try {
					Monitor.Enter(this.LockObj, ref lockTaken);
					result = this.MyLastSensedCorpsebag;
				}
				finally {
					if (lockTaken) {
						Monitor.Exit(this.LockObj);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// When set, lateUpdateTargetCorpsebag freezes the current bag on each late update.
		/// Clearing it does not unfreeze a bag that is still being sensed.
		/// </summary>
		public Boolean IsFreezeSensedCorpsebag {
			get {
				return this.MyIsFreezeSencedCorpsebag;
			}
			set {
				this.MyIsFreezeSencedCorpsebag = value;
			}
		}

		/// <summary>
		/// Both sensor positions need setup to have found MySensor, which is null before that.
		/// </summary>
		public vec3 SensorPos {
			get {
				return this.MySensor.GameObject.Transform.Position;
			}
		}

		public vec3 SensorRootPos {
			get {
				return this.MySensor.SensorJointRootPos;
			}
		}

		/// <summary>
		/// フレーム内でプレイヤーのチェンソーにダメージを受けたか
		/// </summary>
		public Boolean IsDamageFromPlayerChainsaw {
			// Set by notifyDamageFromPlayer for chainsaw hits and cleared at the end of
			// doLateUpdate, so it stays true from the hit until the next late update finishes.
			get {
				return this.MyIsDamageFromPlayerChainsaw;
			}
			private set {
				this.MyIsDamageFromPlayerChainsaw = value;
			}
		}

		protected override void doStart()
		{
			base.doStart();
			this.IsSuccessSetup = this.setup();
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			if (!this.IsSuccessSetup) {
				this.IsSuccessSetup = this.setup();
				if (!this.IsSuccessSetup) {
					debug.errorLine("[WpScissors][doUpdate]IsSuccessSetup is false !!");
					return;
				}
			}
			this.updateEngine();
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			if (!this.IsSuccessSetup) {
				this.IsSuccessSetup = this.setup();
				if (!this.IsSuccessSetup) {
					debug.errorLine("[WpScissors][doLateUpdate]IsSuccessSetup is false !!");
					return;
				}
			}
			this.lateUpdateOpenClose();
			this.lateUpdateTargetCorpsebag();
			// Cleared last, so the flag reports hits received since the previous late update.
			this.IsDamageFromPlayerChainsaw = false;
		}

		private void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// setup registers this through addOwnerDelegates, and entering any of these four tags
			// calls process_Enter.
			param.Hashes.Add(WpScissors.Tag.Idle);
			param.Hashes.Add(WpScissors.Tag.Start);
			param.Hashes.Add(WpScissors.Tag.Loop);
			param.Hashes.Add(WpScissors.Tag.End);
			param.Enter = this.process_Enter;
		}

		private void process_Enter(MotionDelegate.HandlerArg arg)
		{
			// An unknown tag sets INVALID, and updateEngine then does nothing until a known tag is
			// entered.
			this.MyState = WpScissors.DictTagState.ContainsKey(arg.TagHash) ? WpScissors.DictTagState[arg.TagHash] : WpScissors.State.INVALID;
		}

		/// <summary>
		/// エンジン耐久値の最大値を設定する
		/// </summary>
		/// <param name="healthMax">エンジン耐久値</param>
		public void setEngineHealthMax(Single healthMax)
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// Non-positive values are ignored and the previous max is kept. A lower max pulls
				// current health down: max 100 with health 150 leaves health at 100.
				if (healthMax <= 0F) {
					return;
				}
				this.MyEngineHealthMax = healthMax;
				if (this.MyEngineHealth > this.MyEngineHealthMax) {
					this.MyEngineHealth = this.MyEngineHealthMax;
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジン耐久値の変動値[/sec]を設定
		/// ※fluctuatePerSecが0以外の場合、経過時間によってエンジン耐久値が変動する。
		/// </summary>
		/// <param name="fluctuatePerSec">エンジン耐久値の変動値[/sec]</param>
		public void setEngineHealthFluctuatePerSec(Single fluctuatePerSec)
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// The absolute rate divided by 60 must exceed Single.Epsilon, so 0 and tiny rates
				// turn fluctuation off. A rate of -3 turns it on and drains 3 per second while in
				// Loop.
				if (((fluctuatePerSec < 0F) ? (-fluctuatePerSec) : fluctuatePerSec) / 60F > Single.Epsilon) {
					this.MyIsEngineHealthFluctuate = true;
					this.MyEngineHealthFluctuatePerSec = fluctuatePerSec;
				} else {
					this.MyIsEngineHealthFluctuate = false;
					this.MyEngineHealthFluctuatePerSec = 0F;
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジンのダメージを与える
		/// </summary>
		/// <param name="damage">ダメージ量</param>
		/// <param name="isFromPlayer">プレイヤーからのダメージか</param>
		public void addEngineDamage(Single damage, Boolean isFromPlayer = false)
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// Zero or negative damage is ignored, so this method cannot heal.
				if (damage <= 0F) {
					return;
				}
				if (this.MyEngineHealth > this.MyEngineHealthMax) {
					this.MyEngineHealth = this.MyEngineHealthMax;
				}
				this.MyEngineHealth -= damage;
				// Player damage floors at 1, so player hits alone never bring health to 0. Health
				// 5 with player damage 10 gives 1, while non-player damage 10 gives -5.
				if (isFromPlayer && this.MyEngineHealth < 1F) {
					this.MyEngineHealth = 1F;
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジンを強制的に停止させる
		/// </summary>
		public void forceEngineStop()
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				if (this.MyEngineHealth > this.MyEngineHealthMax) {
					this.MyEngineHealth = this.MyEngineHealthMax;
				}
				// Zero health makes the Loop branch of updateEngine call setDeactiveEngine on its
				// next pass, and makes IsEngineStop true once the motion is back in Idle.
				this.MyEngineHealth = 0F;
				return;
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジンの修理
		/// </summary>
		public void repairEngine()
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// With full health, the Idle branch of updateEngine starts the engine on its next
				// pass if bStart is false.
				this.MyEngineHealth = this.MyEngineHealthMax;
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジンを始動する。
		/// </summary>
		/// <returns>エンジンが停止していた場合、true</returns>
		private Boolean setActiveEngine()
		{
			Boolean lockTaken = false;
			Boolean result;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// Returns false with no side effects when setup is incomplete, the motion isn't
				// Idle, or bStart is already set; that last check blocks a second start while one
				// is pending.
				if (!this.IsSuccessSetup) {
					result = false;
				} else if (this.MyState != WpScissors.State.Idle) {
					result = false;
				} else {
					Boolean? startRequested = this.MyMotionManager.getBoolFromMotionFsmVariable(WpScissors.Hash.bStart, 1U, false);
					if (startRequested != null && startRequested.GetValueOrDefault() && startRequested != null) {
						result = false;
					} else {
						// The start sequence triggers a Wwise event, keeps the smoke effect so the
						// stop can finish it, raises bStart for the motion FSM and refills health,
						// so the Loop branch does not stop the engine at once.
						this.MyWwiseContainerApp.trigger(3669561483U);
						this.MyCreatedEffectContainer = this.MyEffectManager.requestEffect(app.Em8000.Effect.Em8000EffectID.getEffectID(app.Em8000.Effect.Em8000EffectID.Tag.Weapon_Smoke));
						this.MyMotionManager.setBoolToMotionFsmVariable(WpScissors.Hash.bStart, true, 1U, false);
						this.MyEngineHealth = this.MyEngineHealthMax;
						result = true;
					}
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
			return result;
		}

		/// <summary>
		/// エンジンを停止する。
		/// </summary>
		/// <returns>エンジンが稼働中だった場合、true</returns>
		public Boolean setDeactiveEngine()
		{
			Boolean lockTaken = false;
			Boolean result;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				if (!this.IsSuccessSetup) {
					result = false;
				} else if (this.MyState != WpScissors.State.Loop) {
					result = false;
				} else {
					Boolean? endRequested = this.MyMotionManager.getBoolFromMotionFsmVariable(WpScissors.Hash.bEnd, 1U, false);
					if (endRequested != null && endRequested.GetValueOrDefault() && endRequested != null) {
						result = false;
					} else {
						// The stop sequence triggers a Wwise event, ends the smoke effects, raises
						// bEnd and zeroes health, so IsEngineStop becomes true when the motion
						// returns to Idle.
						this.MyWwiseContainerApp.trigger(2155733252U);
						if (this.MyCreatedEffectContainer != null) {
							this.MyCreatedEffectContainer.finishAll();
						}
						this.MyMotionManager.setBoolToMotionFsmVariable(WpScissors.Hash.bEnd, true, 1U, false);
						this.MyEngineHealth = 0F;
						result = true;
					}
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
			return result;
		}

		/// <summary>
		/// プレイヤーからの攻撃を受けた通知する。
		/// </summary>
		/// <param name="weaponID">攻撃を与える武器のID</param>
		public void notifyDamageFromPlayer(WeaponID weaponID)
		{
			// Everything, the chainsaw flag included, is skipped until setEngineDamageUnit has
			// supplied a damage unit.
			if (this.EngineDamageUnit == null) {
				return;
			}
			if (weaponID == WeaponID.ChainSaw) {
				this.IsDamageFromPlayerChainsaw = true;
			}
			// Goes through addEngineDamage with isFromPlayer true, so this damage cannot drop
			// health below 1.
			this.addEngineDamage(this.EngineDamageUnit.getEngineDamage(weaponID), true);
		}

		/// <summary>
		/// 攻撃が相手に当たる当たり判定の有効,無効を管理する。
		/// </summary>
		/// <param name="isEnable">true:有効化</param>
		public void setAttackColliderEnable(Boolean isEnable)
		{
			// Does nothing until setup has found the HitController.
			if (this.MyHitController == null) {
				return;
			}
			if (isEnable) {
				this.MyHitController.enableLayer(app.Collision.CollisionSystem.Layer.Attack);
			} else {
				this.MyHitController.disableLayer(app.Collision.CollisionSystem.Layer.Attack);
			}
		}

		/// <summary>
		/// Stored without checks; passing null turns off player damage handling.
		/// </summary>
		public void setEngineDamageUnit(Em8000BattleDirective.ScissorsBattleParameter.ScissorsEngineDamageUnit engineDamageUnit)
		{
			this.EngineDamageUnit = engineDamageUnit;
		}

		/// <summary>
		/// 各メンバ変数の初期化
		/// </summary>
		/// <returns>成功したか</returns>
		private Boolean setup()
		{
			// Each component is looked up only while its field is null, so a retry after a failure
			// searches only for what is still missing.
			if (this.MyEffectManager == null) {
				this.MyEffectManager = base.GameObject.getComponent<ObjectEffectManager>();
				if (this.MyEffectManager == null) {
					debug.errorLine("[WpScissors][setup]MyEffectManager is null !!");
					return false;
				}
			}
			if (this.MyWwiseContainerApp == null) {
				this.MyWwiseContainerApp = base.GameObject.getComponent<WwiseContainerApp>();
				if (this.MyWwiseContainerApp == null) {
					debug.errorLine("[WpScissors]MyWwiseContainerApp == null");
					return false;
				}
			}
			if (this.MyMotionFSM == null) {
				this.MyMotionFSM = base.GameObject.getComponent<MotionFsm>();
				if (this.MyMotionFSM == null) {
					debug.errorLine("[WpScissors]MyMotionFSM == null");
					return false;
				}
			}
			if (this.MyMotionManager == null) {
				this.MyMotionManager = base.GameObject.getComponent<MotionManager>();
				if (this.MyMotionManager == null) {
					debug.errorLine("[MyMotionManager]MyMotionFSM == null");
					return false;
				}
				// The handlers are added only when the MotionManager is first found, so retries
				// don't register them twice.
				MotionManager myMotionManager = this.MyMotionManager;
				Action<MotionDelegate.AddTagHandlerParam>[] array = new Action<MotionDelegate.AddTagHandlerParam>[1];
				array[0] = new Action<MotionDelegate.AddTagHandlerParam>(this.registerProcess);
				myMotionManager.addOwnerDelegates(array);
				// Each started motion task gets setExecute(1U, true) on its motion FSM.
				this.MyMotionManager.addOwnerTaskStarted(delegate(MotionManager.TaskChangeArg arg)
				{
					arg.MotionFsm.setExecute(1U, true);
				});
			}
			// The tip joints are looked up again on every setup call, and one missing joint fails
			// the whole setup.
			this.MyTipsJoints = new Joint[this.NamesOfTipsJoint.Length];
			for (Int32 i = 0; i < this.NamesOfTipsJoint.Length; i++) {
				Joint jointByName = base.GameObject.Transform.getJointByName(this.NamesOfTipsJoint[i]);
				if (jointByName == null) {
					return false;
				}
				this.MyTipsJoints[i] = jointByName;
			}
			// The sensor is searched for among the children and the HitController on this object;
			// neither failure is logged.
			if (this.MySensor == null) {
				this.MySensor = Util.getComponentInChildren<WpScissorsSensor>(base.GameObject);
				if (this.MySensor == null) {
					return false;
				}
			}
			if (this.MyHitController == null) {
				this.MyHitController = base.GameObject.getComponent<Collision.HitController>();
				if (this.MyHitController == null) {
					return false;
				}
			}
			// On success the open state is reset and a stop is requested, which only takes effect
			// if the motion is already in Loop.
			this.MyIsClose = false;
			this.MyIsCloseOld = false;
			this.setDeactiveEngine();
			return true;
		}

		private Boolean isClose()
		{
			// The tips count as closed when their distance is at most ThreashouldClose; with the
			// default 0.2, tips 0.15 apart are closed.
			Single tipsDistance = vector.distance(this.MyTipsJoints[0].Position, this.MyTipsJoints[1].Position);
			return this.ThreashouldClose >= tipsDistance;
		}

		private Boolean isChange()
		{
			return this.MyIsClose != this.MyIsCloseOld;
		}

		private Boolean isChangeToClose()
		{
			// Only meaningful after isChange is true: if the old state was open, the new one is
			// closed.
			return !this.MyIsCloseOld;
		}

		/// <summary>
		/// 開閉関係の更新
		/// </summary>
		private void lateUpdateOpenClose()
		{
			// On the first late update the old value is false, so tips that start closed spark
			// once.
			this.MyIsCloseOld = this.MyIsClose;
			this.MyIsClose = this.isClose();
			if (!this.isChange()) {
				return;
			}
			Boolean changedToClose = this.isChangeToClose();
			// Only an open-to-closed change spawns a spark; opening does nothing.
			if (changedToClose) {
				this.MyEffectManager.requestEffect(app.Em8000.Effect.Em8000EffectID.getEffectID(app.Em8000.Effect.Em8000EffectID.Tag.Weapon_Spark));
			}
		}

		/// <summary>
		/// エンジン関係の更新
		/// </summary>
		private void updateEngine()
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// Start, End and INVALID do nothing here.
				switch (this.MyState) {
				case WpScissors.State.Idle:
				{
					// A null or true bStart skips the start. Health must also be at its max, so a
					// damaged engine stays off until it is repaired.
					Boolean? startRequested = this.MyMotionManager.getBoolFromMotionFsmVariable(WpScissors.Hash.bStart, 1U, false);
					if (startRequested != null && !startRequested.GetValueOrDefault()) {
						if (this.MyEngineHealth >= this.MyEngineHealthMax) {
							this.setActiveEngine();
						}
					}
					break;
				}
				case WpScissors.State.Loop:
				{
					// In Loop, unless bEnd is null or already set, health moves by the fluctuation
					// rate, and reaching zero or below stops the engine.
					Boolean? endRequested = this.MyMotionManager.getBoolFromMotionFsmVariable(WpScissors.Hash.bEnd, 1U, false);
					if (endRequested != null && !endRequested.GetValueOrDefault()) {
						this.updateEngineFluctuate();
						if (this.MyEngineHealth <= 0F) {
							this.setDeactiveEngine();
						}
					}
					break;
				}
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// エンジン耐久値の変動値を更新する。
		/// </summary>
		private void updateEngineFluctuate()
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// A negative change applies only above 1 and floors at 1, so drain alone never
				// stops the engine: health 1.5 with rate -4 and 0.5 s elapsed gives -0.5, which is
				// floored to 1. A positive change is capped at the max.
				if (this.MyIsEngineHealthFluctuate) {
					Single fluctuation = this.MyEngineHealthFluctuatePerSec * via.Application.ElapsedSecond;
					if (fluctuation < 0F) {
						if (this.MyEngineHealth > 1F) {
							this.MyEngineHealth += fluctuation;
							if (this.MyEngineHealth <= 1F) {
								this.MyEngineHealth = 1F;
							}
						}
					} else {
						this.MyEngineHealth += fluctuation;
						if (this.MyEngineHealth >= this.MyEngineHealthMax) {
							this.MyEngineHealth = this.MyEngineHealthMax;
						}
					}
				}
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// ターゲットの死体袋の情報を更新する。
		/// </summary>
		private void lateUpdateTargetCorpsebag()
		{
			Boolean lockTaken = false;
			try {
				Monitor.Enter(this.LockObj, ref lockTaken);
				// The sensor picks the nearest touching bag; this method then updates the current
				// and last bags and their freeze state.
				Em3000.Em8000Corpsebag em8000Corpsebag = this.MySensor.getSensedCorpsebag();
				if (em8000Corpsebag == null) {
					// When the bag is lost, it is unfrozen and kept as the last bag.
					if (this.MySensedCorpsebag != null) {
						this.MySensedCorpsebag.setFreeze(false);
						this.MyLastSensedCorpsebag = this.MySensedCorpsebag;
						this.MySensedCorpsebag = null;
					}
				} else {
					if (this.MySensedCorpsebag == null) {
						this.MySensedCorpsebag = em8000Corpsebag;
						this.MyLastSensedCorpsebag = this.MySensedCorpsebag;
					} else if (this.MySensedCorpsebag != em8000Corpsebag) {
						this.MySensedCorpsebag.setFreeze(false);
						this.MySensedCorpsebag = em8000Corpsebag;
						this.MyLastSensedCorpsebag = this.MySensedCorpsebag;
					} else {
						this.MyLastSensedCorpsebag = this.MySensedCorpsebag;
					}
					if (this.IsFreezeSensedCorpsebag && this.MySensedCorpsebag != null) {
						this.MySensedCorpsebag.setFreeze(true);
					}
				}
				return;
			}
			finally {
				if (lockTaken) {
					Monitor.Exit(this.LockObj);
				}
			}
		}

		/// <summary>
		/// Hashes of the motion tag names that process_Enter maps to State.
		/// </summary>
		private class Tag
		{
			public static readonly UInt32 Idle = MotionDelegate.makeHash("Idle");

			public static readonly UInt32 Start = MotionDelegate.makeHash("Start");

			public static readonly UInt32 Loop = MotionDelegate.makeHash("Loop");

			public static readonly UInt32 End = MotionDelegate.makeHash("End");
		}

		/// <summary>
		/// Hashes of the motion FSM bool variables that request the start and the stop.
		/// </summary>
		private class Hash
		{
			public static readonly UInt32 bStart = MotionDelegate.makeHash("bStart");

			public static readonly UInt32 bEnd = MotionDelegate.makeHash("bEnd");
		}

		/// <summary>
		/// INVALID is both the starting value and the fallback for unknown tags.
		/// </summary>
		private enum State
		{
			Idle,
			Start,
			Loop,
			End,
			INVALID
		}
	}
}
