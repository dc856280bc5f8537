/*
 * FSM actions that send think orders to an enemy. EnemyThink resolves the target once per
 * activation, from the FSM owner, a referenced object or a lookup by enemy ID, and runs startCore
 * only after a target is found, retrying on each update until then. EnemyThinkOrder sets up its
 * order set in prestart, sends it through the enemy's IEnemyOrder on the first successful start,
 * and ends the action when the handle reports success, or right away if the order has no result or
 * NoWaitActionEnd is set.
 */
using via;
using via.attribute;
using via.fsm;
using via.userdata;
using app.AI;
using app.fsm;
using System;

namespace app.fsm
{
	public abstract class EnemyThink : via.fsm.Action
	{
		//--- 対象オブジェクト
		[Description("対象オブジェクトをFSMのオーナーから取得する")]
		public bool UseOwnerObj;

		[Description("対象オブジェクト")]
		[DataMember]
		// ReSharper disable once InconsistentNaming
		private GameObjectRef GameObj;
		public GameObject gameObj { get; private set; }

		protected abstract EnemyID enemyID { get; }

		//! @brief データハブ(サウンドのイベント前に置くと、なにか固まるので起動後に置くように)
		protected UserVariablesHub VariablesHub;

		//--- 終了
		public override void end(ActionArg arg)
		{
			base.end(arg);
			// Resetting here makes the next activation resolve the target and run startCore again.
			IsStarted = false;
		}

		//--- ループ処理の開始
		protected bool startLoop(ActionArg arg)
		{
			if (IsStarted) {
				return true;
			}

			//--- オブジェクトを設定
			if (!setupGameObj(arg.OwnerGameObject)) {
				return false;
			}

			startCore(arg);

			IsStarted = true;
			return true;
		}

		protected virtual void startCore(ActionArg arg) { }

		//! @brief 対象オブジェクト設定
		protected bool setupGameObj(GameObject owner)
		{
			if (UseOwnerObj) {
				gameObj = owner;
				return true;
			}

			// The referenced object wins; the lookup by enemyID is only a fallback when the
			// reference is empty.
			gameObj = GameObj.Target;
			if (gameObj == null) {
				gameObj = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(new ObjectID(enemyID), false);
			}

			return gameObj != null;
		}

		private bool IsStarted;
	}

	public abstract class EnemyThinkOrder<T> : EnemyThink where T : AIThinkOrderSet, new()
	{
		//--- プロパティ設定
		public override void prestart(ActionArg arg)
		{
			base.prestart(arg);
			OrderSet.setup(arg.OwnerGameObject);
			VariablesHub = GameManager.getUserVariablesHub(arg);
		}

		//--- 毎フレーム更新
		public override void preupdate(ActionArg arg)
		{
			base.preupdate(arg);

			if (!startLoop(arg)) {
				return;
			}

			//--- 成功時終了
			if (IsSuccess) {
				arg.notifyActionEnd();
			}
		}

		//--- 終了時処理
		public override void end(ActionArg arg)
		{
			base.end(arg);

			//--- 成功したらクリア
			if (Handle != null) {
				Handle.SuccessHandler -= this.onSuccess;
				// Unsubscribing keeps an old handle from marking a later activation successful.
				Handle = null;
			}
			IsSuccess = false;
		}

		//--- ループの開始処理
		protected override void startCore(ActionArg arg)
		{
			if (gameObj != null) {
				EnemyOrder = Util.getCharacterOrder<IEnemyOrder>(gameObj);
				if (EnemyOrder != null) {
					Handle = EnemyOrder.requestThinkOrder(OrderSet);
					if (Handle != null) {
						//--- 終了まで待つ設定の場合は終了を監視
						if (OrderSet.hasResult) {
							Handle.SuccessHandler += this.onSuccess;
						}
						//--- 結果がない場合はコールバックが返って来ないので即終了
						else {
							arg.notifyActionEnd();
						}
					}
					// Ends the action whatever the handle is, even when the order would otherwise
					// be waited on.
					if( NoWaitActionEnd ) {
						arg.notifyActionEnd();
					}
				}
			}
		}

		//-- 成功時の処理
		private void onSuccess(GameObject sender)
		{
			IsSuccess = true;
		}

		//--- 命令
		[Description("セットする命令")]
		public T OrderSet = new T();

		[Description("命令が終わるまで待たずにアクション終了")]
		public bool NoWaitActionEnd;

		//--- プライベート
		private AIThinkOrderSetBase.Handle Handle;					//!< 発行した思考命令のハンドルキー
		private bool IsSuccess;                                 //!< 成功時のフラグ
		private IEnemyOrder EnemyOrder;
	}

	[DisplayName("NpcThink.Em0010ThinkOrder")]
	public class Em0010ThinkOrder : EnemyThinkOrder<app.Em0010.ThinkOrderSet>
	{
		protected override EnemyID enemyID { get { return EnemyID.Em0010; } }
	}
}
