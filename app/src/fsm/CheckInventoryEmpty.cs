/*
 * Decides at start whether a player's inventory is empty. The action ends when it is empty and
 * fails otherwise. The target is the active player or the assigned object. A missing object or a
 * missing Inventory is logged and treated as not empty, so the action fails.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.CheckInventoryEmpty")]
	public class CheckInventoryEmpty : Action
	{
		[DataMember]
		[Description("アクティブなプレイヤーをターゲットにする？しない場合は、プレイヤーのGameObjectをTargetGameObjに指定して下さい。")]
		private bool _IsTargetActivePlayer = true;

		[DataMember]
		[Description("プレイヤーのGameObjectを指定して下さい。")]
		[DynamicBrowsable("_IsTargetActivePlayer", false)]
		private GameObjectRef _TargetGameObj = new GameObjectRef();

		public override void start(ActionArg arg)
		{
			GameObject targetGameObj = getTargetGameObj();
			bool isInventoryEmpty;
			if (targetGameObj != null)
			{
				Inventory component = targetGameObj.getComponent<Inventory>();
				if ((bool)(Component)(object)component)
				{
					isInventoryEmpty = component.isItemEmpty();
				}
				else
				{
					debug.errorLine("FSMAction CheckInventoryEmpty:指定されたGameObjectにInventoryビヘイビアが見つかりませんでした。[GameObject名:" + targetGameObj.Name + "]");
					isInventoryEmpty = false;
				}
			}
			else
			{
				debug.errorLine("FSMAction CheckInventoryEmpty:指定されたGameObjectが見つかりませんでした。");
				isInventoryEmpty = false;
			}
			if (isInventoryEmpty)
			{
				arg.notifyActionEnd();
			}
			else
			{
				arg.notifyActionFailed();
			}
		}

		private GameObject getTargetGameObj()
		{
			if (_IsTargetActivePlayer)
			{
				return GameManager.getPlayer();
			}
			return _TargetGameObj.Target;
		}
	}
}
