/*
 * Registers each map door's data with the map manager at start. The door ID comes from the
 * manager's record for this object, and a type label is picked from the door's child objects.
 * ChangeDoorState later reads the lock flags of the object's DoorPush components and reports each
 * state change of the same data object to the manager.
 */
using via;
using via.attribute;
using app;
using app.Collision;

namespace app
{
	public class MapObjectDoorData
	{
		[IgnoreDataMember, Browsable(false)]
		public MapDoor.DoorState State;

		[IgnoreDataMember, Browsable(false)]
		public string MapDoorType = "";

		[DataMember]
		public string DoorID = "";
	}
	
	public class MapDoor : Behavior
	{
		public enum DoorState
		{
			DEFAULT = 0,
			UNLOCK,
			LOCK
		}

		public MapObjectDoorData Data = new MapObjectDoorData();

		public override void start()
		{
			MapDoorData mapDoorData = SingletonBehavior<MapManager>.Instance.getDoorDataFromGameobject(this.GameObject);

			if(mapDoorData != null)
			{
				this.Data.DoorID = mapDoorData.DoorID;
			}

			this.setDoorType();

			SingletonBehavior<MapManager>.Instance.addMapDoor(this.Data);
		}
		
		// 各ドアのアイコン判定
		private void setDoorType()
		{
			// 開きドア(1Way)
			via.GameObject opDoor = GUIUtil.findChildObjectByName(this.GameObject, "1Way");
			if(opDoor != null)
			{
				this.Data.MapDoorType = "Oneway";
				return;
			}

			// Itemドア
			var setItem = GUIUtil.findChildObjectByName(this.GameObject, "Item");
			// The "Item" object is looked for under the door first, then among the parent's
			// children, so it may sit beside the door.
			if(setItem == null)
			{
				if(this.GameObject.Transform.Parent != null)
				{
					setItem = GUIUtil.findChildObjectByName(this.GameObject.Transform.Parent.GameObject, "Item");
				}
				else
				{
					via.debug.errorLine(this.GameObject, "ドアの親GameObjectが見つからない");
				}
			}
			if(setItem == null)
			{
				this.Data.MapDoorType = "Normal";
				return;
			}

			var itemButton = GUIUtil.findChildObjectByName(setItem, "ItemReaction");
			if(itemButton == null)
			{
				var itemFlya = GUIUtil.findChildObjectByName(setItem, "ItemReactionF");
				if(itemFlya == null)
				{
					this.Data.MapDoorType = "Normal";
					return;
				}
				itemButton = itemFlya;
			}

			// A key item listed in KeyIconFrameNum keeps its own name as the label; any other item
			// becomes CommonKey, and a door with no item becomes Normal.
			var itemReaction = itemButton.getComponent<ItemSelectReaction>();
			var item		 = itemReaction.getSuccessReactionItem();
			if(item != null)
			{
				if(SingletonBehavior<MapManager>.Instance.KeyIconFrameNum.ContainsKey(item))
				{
					this.Data.MapDoorType = item;
				}
				else
				{
					this.Data.MapDoorType = "CommonKey";
				}
			}
			else
			{
				this.Data.MapDoorType = "Normal";
			}
			return;
		}

		
		/// <summary>
		/// ドアのStateを切り替えるタイミング
		/// （DoorPushがある＝ドアを解除した場合）
		/// </summary>
		public void ChangeDoorState()
		{
			var doorPushs = this.GameObject.findComponents<DoorPush>();
			if(doorPushs.Length < 1)
			{
				return;
			}

			// Each DoorPush is compared with the state the previous one may have just set, so
			// mixed flags report every change. From DEFAULT, a locked push followed by an unlocked
			// one reports LOCK and then UNLOCK, and the last one stands.
			foreach(var dp in doorPushs)
			{
				if(dp.isLocked && this.Data.State != DoorState.LOCK)
				{
					this.Data.State = DoorState.LOCK;
					SingletonBehavior<MapManager>.Instance.ChangeDoorState(this.Data);
					via.debug.traceLine("DoorState.LOCK:" + this.Data.DoorID);
				}
				else if(!dp.isLocked && this.Data.State != DoorState.UNLOCK)
				{
					this.Data.State = DoorState.UNLOCK;
					SingletonBehavior<MapManager>.Instance.ChangeDoorState(this.Data);
					via.debug.traceLine("DoorState.UNLOCK:" + this.Data.DoorID);
				}
			}
		}
		
	}
	
}
