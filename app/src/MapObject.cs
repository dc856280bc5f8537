/*
 * Registers a placed object with MapManager once the manager is ready, retrying every 20 frames
 * until it succeeds. Each attempt copies the game object name into Data and, when no type is set,
 * infers the type from substrings of that name. It then records the position and looks up a room
 * ID from it. With a room found, it stores the GUID and icon frame, hands Data to MapManager and
 * stops retrying. Lock-box types are also kept in MapManager's lock box list, and onDestroy
 * removes them from it.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.hid;
using via.motion;
using via.fsm;

namespace app {
	public class MapObject : Behavior {
        public enum MapObjectTypeDef
        {
            None = 0,
            Item = 2, 
            SavePoint = 3,
            ItemBox = 4 ,
            PharmacyDictionary = 5, 
            KeyPickBox = 7,//手動で開けるタイプの鍵
            SpareKey = 24,//エレキー専用
        }

		[InstanceGuid]
		public Guid MapObjectID;
		
		[IgnoreDataMember, Browsable(false)]
		public bool _IsSaved = false;

		//判定周期間隔(フレーム)
		[IgnoreDataMember, Browsable(false)]
		const int _ChkItemRoomFrame = 20;
		//判定周期用変数
		[IgnoreDataMember, Browsable(false)]
		int _PastFrame = 0;
		
		public MapObjectData Data = new MapObjectData();

		/// <summary>
		/// 更新処理
		///  時間監視により一定時間毎にには初期化処理と部屋判定を行う 
		///  いずれの処理もマネージャ内が生成完了しているかの状態に依存しているためこのクラスの onStart ～ onWake では処理できない
		/// </summary>
		public override void lateUpdate()
		{
			base.update();

			if (!_IsSaved)
			{
				// Attempts fall on frames 20, 40, 60 and so on, because the counter is
				// pre-incremented.
				if (++_PastFrame % _ChkItemRoomFrame == 0)
				{
					_addSaveData();
				}
			}
		}

		/// <summary>
		/// 置いた場所で部屋判定を行い、マップオブジェクトとして登録する
		/// </summary>
		private void _addSaveData()
		{
			Data.ItemDataID = GameObject.Name;
			// A type chosen in the inspector is kept; only an empty or "None" type is inferred
			// again on each attempt.
			if (Data.MapObjectType == "" || Data.MapObjectType == "None")
			{
				if (Data.ItemDataID.IndexOf("_VoiceRecorder") >= 0)
				{
					//ボイスレコーダー
					Data.MapObjectType = "SavePoint";
				}
				else if (Data.ItemDataID.IndexOf("_ItemBox") >= 0)
				{
					//アイテムボックス
					Data.MapObjectType = "ItemBox";
				}
				else if (Data.ItemDataID.IndexOf("_MedicineRecipe") >= 0)
				{
					//調合メモ
					Data.MapObjectType = "PharmacyDictionary";
				}
				else if (Data.ItemDataID.IndexOf("_KeyPickBox") >= 0 || Data.ItemDataID.IndexOf("_KeyPickLock") >= 0)
				{
					//手動で開けるタイプの鍵(ロックピック使用可
					Data.MapObjectType = "KeyPickBox";
					// Once the type is set, later retries skip this block, so the lock box is
					// added only once even if the room lookup below fails.
					SingletonBehavior<MapManager>.Instance.addLockBoxList(this);		//鍵開閉状況アイコン制御用
				}
				else if (Data.ItemDataID.IndexOf("_ElectronicLlockBox") >= 0)
				{
					//スペアキーが保存されている電子キーボックス
					Data.MapObjectType = "SpareKey";
					SingletonBehavior<MapManager>.Instance.addLockBoxList(this);
				}
				else
				{
					Data.MapObjectType = "None";
				}
			}
			// Enable keeps its inspector value (or what MapObjectEnable/MapObjectDisable set), so an
			// object left unchecked is registered but not shown until it is enabled.
			Data.Position = GameObject.Transform.Position;

			//階判定
			if (Data.RoomID == 0)
			{
				Data.RoomID = DranodexUtil.getFloorUniqueId(Data.Position);

				//保存されている部屋IDが無い場合は未取得
				if (Data.RoomID == 0)
				{
					// _IsSaved stays false, so lateUpdate tries again 20 frames later.
					return;
				}
			}

			//マップオブジェクトIDをGUIDに変換して保持
			Data.SaveGUID = MapObjectID;

			//アイコンのフレーム番号を取得
			Data.MapItemFrameNo = (int)((MapObjectTypeDef)Enum.Parse(typeof(MapObjectTypeDef), Data.MapObjectType));

			// MapItemFrameNo was set just above to the numeric enum value of the type name, so
			// "ItemBox" registers with frame 4.
			SingletonBehavior<MapManager>.Instance.addMapObject(Data);

			_IsSaved = true;
		}

		public override void onDestroy()
		{
			base.onDestroy();

			//鍵箱の場合は、管理から削除
			if (Data.MapObjectType == "KeyPickBox" || Data.MapObjectType == "SpareKey")
			{
				SingletonBehavior<MapManager>.Instance.removeLockBoxList(this);			//鍵開閉状況アイコン制御用
			}
		}

		/// <summary>
		/// マップ内部配置物の表示·データ記録を許可
		/// </summary>
		public void MapObjectEnable()
		{
			Data.Enable = true;
		}

		/// <summary>
		/// マップ内部配置物の表示·データ記録を不許可
		/// </summary>
		public void MapObjectDisable()
		{
			Data.Enable = false;
		}
	}
}
