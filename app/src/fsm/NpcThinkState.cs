/*
 * FSM action that gives an enemy a think state, optionally with an appearance, once a target
 * object has been resolved. With IsUseGenerator the enemy is taken instead from an EnemySpawnInfo,
 * found through the SpawnInfo reference or a named object container. If that spawn info exists but
 * has not finished its operation, the state and appearance are reserved on it and the action
 * fails. Otherwise, if the enemy has an order component, the state is applied or reserved under a
 * lock on that component and the action ends.
 */
using app.AI;
using via;
using via.attribute;
using via.fsm;
using via.userdata;
using app;
using app.fsm;

namespace app.fsm
{
	public abstract class EnemyThinkState<T, A> : EnemyThink
		where T : AIThinkStateSet, new() where A : AIThinkAppearSet, new()
	{
		//--- プロパティ設定
		public override void prestart(ActionArg arg)
		{
			base.prestart(arg);
		}

		//--- 毎フレーム更新
		public override void preupdate(ActionArg arg)
		{
			base.preupdate(arg);
			startLoop(arg);
		}

		//--- 終了時処理
		public override void end(ActionArg arg)
		{
			base.end(arg);
		}

		//--- ループ処理
		protected override void startCore(ActionArg arg)
		{
			GameObject go = gameObj;
			EnemySpawnInfo spawnInfo = null;

			// With the generator, go is replaced by the spawn info's enemy, so the resolved
			// gameObj is not used in this branch.
			if (IsUseGenerator) {
				//--- Generatorから設定
				if (SpawnInfoObj == null) {
					// Resolved once and kept in SpawnInfoObj for later activations.
					SpawnInfoObj = SpawnInfo.Target;
				}

				//--- GameObjRef指定
				spawnInfo = SpawnInfoObj ? SpawnInfoObj.getComponent<EnemySpawnInfo>() : null;
				if (spawnInfo == null) {
					//--- 見つからなければObjContainerから検索する
					GameObject SpawnInfoObjCont = SingletonBehavior<ObjectManager>.Instance.findObjectInContainer(GameObjContainer.ContainerName, GameObjContainer.ObjectName);
					if (SpawnInfoObjCont != null) {
						spawnInfo = SpawnInfoObjCont.getComponent<EnemySpawnInfo>();
					}
				}

				//--- 未生成なら指定してGenerateし待機する
				if (spawnInfo != null && spawnInfo.isCompletedOperation) {
					go = spawnInfo.EnemyInstance;
				} else {
					go = null;
				}

				// If no spawn info is found at all, go stays null and the action neither ends nor
				// fails here.
				if (go == null && spawnInfo != null) {
					debug.traceLine("NpcThink > " + "spawnInfo[" + spawnInfo.GameObject.Name + "] は指定されていますが、Generate, もしくは setup 完了されていない状態です.");
					// When IsAppear is false the appearance is passed as default(A), which is null
					// for a class type.
					spawnInfo.reserveAppearAndThinkStateSet(IsAppear ? AppearSet : default(A), StateSet);
					arg.notifyActionFailed();	//アクションノードをFailする
					return;
				}
			}

			if (go != null) {
				IEnemyOrder enemyOrder = Util.getCharacterOrder<IEnemyOrder>(go);
				if (enemyOrder != null) {
					bool isCanOperate = true;
					// Locks on the order object so the canRequestOperation check and the
					// apply-or-reserve step run together with respect to any other code locking
					// the same object.
					lock (enemyOrder) {
						//--- GenarateをにObjContainer経由にした場合は、 spwanInfo が db情報で見つからず null なので入りません.
						//    SpwanInfoにあるuse-objcontainerのbool項目で挙動を制御させてください.
						if (IsUseGenerator && spawnInfo != null) {
							//--- publicWithoutは支持予約できるようにする
							isCanOperate = spawnInfo.canRequestOperation();
						}

						if (isCanOperate) {
							if (IsAppear) {
								enemyOrder.setThinkAppear(AppearSet, StateSet);
							} else {
								enemyOrder.setThinkState(StateSet);
							}
						} else if (spawnInfo != null ) {
							spawnInfo.reserveAppearAndThinkStateSet(IsAppear ? AppearSet : default(A), StateSet);
						}

						//--- グレ専用
						var actCont = arg.OwnerGameObject.getComponent<ActiveControlBase>();
						if( actCont != null ) {
							enemyOrder.setProgressiveHandle(actCont.FlowHash);
						}
					}

					arg.notifyActionEnd();
				}
			}
		}

		//--- プライベート
		private GameObject SpawnInfoObj;

		//--- パラメータ設定用
		[Description("セットする状態")]

		public T StateSet = new T();
		[Description("登場するか？")]
		public bool IsAppear;
		[Description("登場タイプ")]
		public A AppearSet = new A();
		[Description("FSMからの指定専用:Generator経由の指令")]
		public bool IsUseGenerator;
		[Description("FSMからの指定専用:Generator対象のオブジェクト")]
		public GameObjectRef SpawnInfo = new GameObjectRef();
		[Description("FSMからの指定専用:Generator対象でObjectContainer経由")]
		public ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();
	}

	[DisplayName("NpcThink.Em0010ThinkState")]
	public class Em0010ThinkState : EnemyThinkState<app.Em0010.ThinkStateSet, app.Em0010.ThinkAppearSet>
	{
		protected override EnemyID enemyID { get { return EnemyID.Em0010; } }
	}
}
