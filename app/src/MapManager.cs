/*
 * Tracks which map rooms the player has visited and which map items they hold, and runs the map
 * menu while it is open. On each update, doUpdate reloads the inventory's map save data when the
 * chapter's player ID changes and records the current room. Only while the map is open and
 * finished opening does it run the input state machine. OpenMapSheet turns the player camera's
 * position into map space, opens the registered sheets and fills the legend; closeMap closes those
 * menus again. A level counts as opened when its map item bit is set in MapFlags or one of its
 * rooms is in EnabledRoomIds. Scrolling builds up in MapScrollPosition, is clamped, and is pushed
 * to every MapSheet in MenuHandleMain.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.gui;
using app.Command;
using app.fsm;
using Object = via.Object;
using debug = via.debug;

namespace app
{
	[UpdateOrder(60)]
	public class MapManager : SingletonBehavior<MapManager>
	{
		/// <summary>
		/// The code here passes map item names as strings, such as "Chapter3_5Map" in
		/// checkRoomEnable, to setMapFlag rather than using these values.
		/// </summary>
		public enum MapItemDef
		{
			Chapter1Map,
			Chapter3_2Map,
			Chapter3_2MapB1F,
			Chapter3_3Map,
			Chapter3_4Map,
			Chapter3_5Map,
			Chapter4_1Map,
			Chapter4_2Map,
			Chapter4_3Map,
		}

		public enum MapSheetDef
		{
			Chapter3_2_Main1F,
			Chapter3_2_Main2F,
			Chapter3_2_Main3F,
			Chapter3_2_Main1FE,
			Chapter3_2_Garden,
			Chapter3_2_B1F,
			Chapter3_3_OldHouse1F,
			Chapter3_3_OldHouse2F,
			Chapter3_4_Lucas1F,
			Chapter3_4_Lucas2F,
			Chapter3_5_Boat1F,
			Chapter3_5_Boat2F,
			Chapter4_1_1F,
			Chapter4_1_2F,
			Chapter4_1_3F,
			Chapter4_1_4F,
			Chapter4_1_B2F,
			Chapter1_1F,
			Chapter1_2F,
			Chapter1_3F,
			Chapter1_B1F,
			Chapter1_Out,
			Chapter0_1F
		}

		public enum MapObjectState
		{
			Enable,
			Disable
		}

		/// <summary>
		/// Categories are kept as ints and matched against the sheet data's Category string through
		/// ToString("G") and Enum.Parse, so member names must equal those strings. None is 0, which
		/// getMapCategory also returns for a room with no sheet.
		/// </summary>
		public enum MapCategoryDef
		{
			None,
			Chapter3_Main,
			Chapter3_Main_East,
			Chapter3_Garden,
			Chapter3_3_OldHouse,
			Chapter3_4_Lucas,
			Chapter3_5_Boat,
			Chapter4_1,
			Chapter4_2,
			Chapter4_3,
			Chapter1,
			Chapter1_Out,
			Chapter0
		}

		/// <summary>
		/// createLegend fills legend slots in this declaration order. The key values 20 to 24 equal
		/// the frame numbers given for the same key names in KeyIconFrameNum.
		/// </summary>
		public enum LegendType
		{
			None = -1,
			Player,
			Arms,
			Keyitem,
			SavePoint,
			Itembox,
			Pharmacy,
			KeyPickBox = 7,
			CommonKey = 20,
			TalismanKey = 21,
			MorgueKey = 22,
			MasterKey = 23,
			SpareKey = 24,
		}

		public enum MapChangeDir
		{
			Up,
			Down
		}

		/// <summary>
		/// updateMapWindowState acts on MapControl, LegendViewer and ResetPosition; Disable is set
		/// by closeMap and makes it do nothing.
		/// </summary>
		public enum MapWindowState
		{
			Disable,
			MapControl,
			LegendViewer,
			ResetPosition,
		}

		public enum SheetMode
		{
			FRAME,
			MAPIMAGE,
			BG
		}

		/// <summary>
		/// Serialized settings tables that the lookups below read for sheet, map type, door, extra
		/// object and scroll data.
		/// </summary>
		[DataMember] private MapTypeSettings _MapTypeSettings = new MapTypeSettings();
		[DataMember] private MapSheetSettings _MapSheetSettings = new MapSheetSettings();
		[DataMember] private MapDoorSettings _MapDoorSettings = new MapDoorSettings();
		[DataMember] private MapExObjectSettings _MapExObjectSettings = new MapExObjectSettings();
		[DataMember] private MapScrollSettings _MapScrollSettings = new MapScrollSettings();
		/// <summary>
		/// Each entry is the chapter name from ChapterStrConv, an underscore and the zero-padded
		/// room ID, e.g. room 450 in FF030 gives "Chapter3_450".
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public List<string> EnabledRoomIds = new List<string>();
		[IgnoreDataMember]
		[Browsable(false)]
		public Dictionary<string, MapObjectDoorData> MapDoorDataList = new Dictionary<string, MapObjectDoorData>();
		/// <summary>
		/// Keyed by the object's SaveGUID as a string; addMapObject and ChangeObjectState must use
		/// the same key form.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public Dictionary<string, MapObjectData> MapObjectDataList = new Dictionary<string, MapObjectData>();
		[IgnoreDataMember]
		[Browsable(false)]
		public Dictionary<string, MapExObject.ControlTypes> MapExObjectDataList = new Dictionary<string, MapExObject.ControlTypes>();
		[IgnoreDataMember]
		[Browsable(false)]
		public Dictionary<string, MapSheet> MapSheetList = new Dictionary<string, MapSheet>();
		/// <summary>
		/// World units to map units: OpenMapSheet multiplies world x and z by -20, so a world x of
		/// 3 becomes a map x of -60.
		/// </summary>
		private const float MapRealScale = 20f;
		private const float MapScaleMax = 1.5f;
		private const float MapScaleMin = 0.5f;
		/// <summary>
		/// Scroll speed rises from 600 to 600 + 900 = 1500 units per second over the first 0.6
		/// seconds of stick input. After release it is multiplied by 0.82 on each update.
		/// </summary>
		private const float DefaultSpeed = 600f;
		private const float AccelSpeed = 900f;
		private const float AccelDelay = 0.6f;
		private const float BrakeRatio = 0.82f;
		private vec2 LastMoveVec = vec2.Zero;
		private bool MoveStartFlag;
		private float MoveTime;
		private float LastMoveSpeed;
		[IgnoreDataMember]
		[Browsable(false)]
		public string LoadedSceneName = "";
		/// <summary>
		/// Last floor found by getRoomID. 0 means unknown, and getMapLevel and getMapCategory fall
		/// back to it when passed 0.
		/// </summary>
		[Browsable(false)]
		[IgnoreDataMember]
		uint _CurrentFloorId;
		/// <summary>
		/// Primary values describe where the player stands; CurrentCategory and CurrentLevel
		/// describe the sheet being shown and can move away from them.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public int PrimaryCategory;
		[Browsable(false)]
		[IgnoreDataMember]
		public int PrimaryLevel;
		int _PastFrame;
		/// <summary>
		/// Bit mask of owned map items; the bit for a name comes from getMapItemFlag.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public int MapFlags;
		[IgnoreDataMember]
		[Browsable(false)]
		public MenuHandle MenuHandleFrame;
		[Browsable(false)]
		[IgnoreDataMember]
		public MenuHandle MenuHandleBg;
		/// <summary>
		/// Centre of the map view in map units. It is written here and clamped by
		/// CheckMapMovePosition before the sheets read it.
		/// </summary>
		[Browsable(false)]
		[IgnoreDataMember]
		public vec3 MapScrollPosition;
		[IgnoreDataMember]
		[Browsable(false)]
		public List<MenuHandle> MenuHandleMain = new List<MenuHandle>();
		/// <summary>
		/// When true, CheckMapMovePosition skips clamping to the scroll bounds.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public bool ScrollFreeFlag;
		/// <summary>
		/// Last player ID seen by doUpdate, used to detect a change of character.
		/// </summary>
		PlayerID _playerID;

		public bool isOpen { get; set; }
		public bool IsOpening { get; set; }
		public vec3 PlayerPosition { get; set; }
		public vec3 PlayerRotation { get; set; }
		public int CurrentLevel { get; set; }
		public int CurrentCategory { get; set; }
		public bool IsChapter43Map { get { return (PrimaryCategory == (int)MapCategoryDef.Chapter4_3); } }


		GameObject _PlayerObj;
		/// <summary>
		/// Looked up from GameManager on first use and cached; it is looked up again only while the
		/// cached value is null.
		/// </summary>
		GameObject PlayerObj
		{
			get
			{
				if (_PlayerObj == null)
				{
					_PlayerObj = GameManager.getPlayer();
				}
				return _PlayerObj;
			}
			set
			{
				_PlayerObj = value;
			}
		}

		/// <summary>
		/// Room IDs registered by zones. When any exist, getRoomID uses the smallest of them
		/// instead of the ground under the player.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		List<int> _MapZoneRoomIDs = new List<int>();
		[IgnoreDataMember]
		[Browsable(false)]
		bool _MapFullOpen;
		List<LegendType> _legendList = new List<LegendType>();
		/// <summary>
		/// Categories queued by addCenterCategory while the map is open. checkCategoryMove takes
		/// and empties the queue on each update.
		/// </summary>
		List<int> _CenterCategory = new List<int>();
		
		SheetMode _NowSheetMode;

		MapWindowState State;

		/// <summary>
		/// Message IDs for each legend entry's text. None has no entry.
		/// </summary>
		public readonly Dictionary<LegendType, Guid> legendMessage = new Dictionary<LegendType, Guid>()
		{
			{ LegendType.Player, MsgID.Map_legend_000 },
			{ LegendType.Arms, MsgID.Map_legend_001 },
			{ LegendType.Keyitem, MsgID.Map_legend_002 },
			{ LegendType.SavePoint, MsgID.Map_legend_003 },
			{ LegendType.Itembox, MsgID.Map_legend_004 },
			{ LegendType.Pharmacy, MsgID.Map_legend_005 },
			{ LegendType.KeyPickBox, MsgID.Map_legend_014 },
			{ LegendType.CommonKey, MsgID.Map_legend_006 },
			{ LegendType.TalismanKey, MsgID.Map_legend_007 },
			{ LegendType.MorgueKey, MsgID.Map_legend_009 },
			{ LegendType.MasterKey, MsgID.Map_legend_008 },
			{ LegendType.SpareKey, MsgID.Map_legend_015 },
		};

		/// <summary>
		/// Frame numbers for door and key icons, keyed by type name.
		/// </summary>
		public readonly Dictionary<string, int> KeyIconFrameNum = new Dictionary<string, int>()
		{
			{ "Normal", 0 },
			{ "Oneway", 19 },
			{ "CommonKey", 20 },
			{ "TalismanKey", 21 },
			{ "MorgueKey", 22 },
			{ "MasterKey", 23 },
			{ "SpareKey", 24 },
		};

		/// <summary>
		/// Key pick boxes registered by their MapObject, searched by getLockBoxMapObject.
		/// </summary>
		List<MapObject> LockBoxList = new List<MapObject>();
		const int _UpdateMapNameFrame = 5;
		const int _ChkItemRoomFrame = 20;

		protected override void doStart()
		{
			base.doStart();
			isOpen = false;
		}

		/// <summary>
		/// Room tracking runs before the isOpen check, so rooms are recorded even while the map is
		/// closed. Input handling waits until IsOpening is false, which OpenMapSheet sets.
		/// </summary>
		protected override void doUpdate()
		{
			// When the chapter's player ID changes, that player's inventory save data is loaded
			// and its map data is given to the player's Inventory.
			PlayerID nowID = GameManager.Instance.ChapterData[GameManager.Instance.CurrentChapter].PlayerID;
			if (nowID != _playerID)
			{
				_playerID = nowID;
				debug.traceLine("PlayerIDが変わりました:" + _playerID.ToString("G"));
				InventorySaveData data = SaveDataManager.Instance.getPlayerInventorySaveData(_playerID);
				var player = GameManager.getPlayer();
				if (player != null)
				{
					var com = player.getComponent<Inventory>();
					if (com != null)
					{
						com.setMapSaveData(data);
					}
				}
			}
			uint nowRoomId = getRoomID();
			checkRoomEnable(nowRoomId);
			// _PastFrame is incremented on every update, so chkItemRoomId runs on every 20th
			// update.
			if (++_PastFrame % _ChkItemRoomFrame == 0)
			{
				chkItemRoomId();
			}
			if (isOpen == false)
			{
				return;
			}
			checkCategoryMove();
			if (IsOpening == true)
			{
				return;
			}
			updateMapWindowState();
		}


		/// <summary>
		/// The primary category and level come from _CurrentFloorId, so getRoomID must have run
		/// first, as doUpdate does. Returns early, leaving State unchanged, when there is no player
		/// camera or the chapter has no sheet data.
		/// </summary>
		public void OpenMapSheet()
		{
			IsOpening = false;
			var player = getPlayerCamera();
			if (player == null)
			{
				return;
			}
			PrimaryCategory = CurrentCategory = getMapCategory(_CurrentFloorId);
			PrimaryLevel = CurrentLevel = getMapLevel(_CurrentFloorId);
			var pos = player.Transform.Position;			
			// World z becomes map y. For example, world (2, 0, -5) gives map (-40, 100, 0).
			PlayerPosition = new vec3(pos.x * -MapRealScale, pos.z * -MapRealScale, 0f);
			PlayerRotation = player.Transform.LocalEulerAngle;
			// The Chapter4_3 map is drawn rotated a quarter turn. The position is rotated (x, y)
			// -> (-y, x), and the heading is reduced by pi/2.
			if (IsChapter43Map)
			{
				// For example, map (10, 20) becomes (-20, 10).
				PlayerPosition = new vec3(-PlayerPosition.y, PlayerPosition.x, 0f);
				PlayerRotation = new vec3(0f, PlayerRotation.y - math.PIDIV2, 0f);
			}
			MapScrollPosition = PlayerPosition;
			// Clamps the starting view to the scroll bounds without moving it.
			CheckMapMovePosition();
			var sheetDataList = _MapSheetSettings.getChapterMapSheetData();
			if (sheetDataList.Count < 1)
			{
				return;
			}
			debug.traceLine("MapSheetList:" + MapSheetList.Count.ToString());
			foreach (var i in sheetDataList)
			{
				// Only sheets that have already been registered through addMapSheetList are
				// opened.
				if (MapSheetList.ContainsKey(i.AssetName))
				{
					MapSheetList[i.AssetName].open();
				}
			}
			// getMapCategory never returns -1, so passing -1 always makes updateCurrentMap
			// re-check the level and set the area name.
			updateCurrentMap(-1);
			LastMoveSpeed = 0f;
			createLegend();
			// Input handling starts only now; the early returns above leave State as it was.
			State = MapWindowState.MapControl;
		}


		public MenuHandle openMap()
		{
			return MenuManager.Instance.openMap();
		}

		/// <summary>
		/// Duplicate IDs are ignored, so a room is listed at most once.
		/// </summary>
		public void addMapZoneRoomId(int RoomID)
		{
			lock (_MapZoneRoomIDs)
			{
				if (!_MapZoneRoomIDs.Contains(RoomID))
				{
					_MapZoneRoomIDs.Add(RoomID);
				}
			}
		}

		public void removeMapZoneRoomId(int RoomID)
		{
			lock (_MapZoneRoomIDs)
			{
				if (_MapZoneRoomIDs.Contains(RoomID))
				{
					_MapZoneRoomIDs.Remove(RoomID);
				}
			}
		}

		public bool hasMapItem(string MapItemId)
		{
			// With the map fully open, every map item counts as owned.
			if (MapFullOpen)
			{
				return true;
			}
			return hasMapItemFlag(getMapItemFlag(MapItemId));
		}


		public bool MapFullOpen
		{
			get
			{
				// The Chapter4_3 map and any mode outside the main game always show everything;
				// otherwise the stored flag decides.
				if (IsChapter43Map)
				{
					return true;
				}
				if (!GameManager.Instance.isMainGame())
				{
					return true;
				}
				return _MapFullOpen;
			}
			set
			{
				_MapFullOpen = value;
			}
		}

		public void addCenterCategory(int Category)
		{
			// Requests arriving while the map is closed are dropped; duplicates in the same update
			// are ignored.
			if (!isOpen)
			{
				return;
			}
			lock (_CenterCategory)
			{
				if (_CenterCategory.Contains(Category))
				{
					return;
				}
				_CenterCategory.Add(Category);
			}
		}

		//サブレベル変更
		public void ChangeMapLevel(MapChangeDir dir = MapChangeDir.Up)
		{
			// Moves to the next opened level by Order in the given direction. With opened orders
			// [0, 1, 3] and level 1, Up gives 3 and Down gives 0. At either end, or when the
			// current level is not in the list, nothing changes and no sound plays.
			debug.traceLine("ChangeMapLevel");
			if (CurrentCategory < 0)
			{
				return;
			}
			// 開いているレベルリストを取得
			var openList = getOpenedLevelList(CurrentCategory);
			// With a single opened level there is nowhere to go.
			if (openList.Count < 2)
			{
				return;
			}
			int last = CurrentLevel;
			// Sorting by Order lets neighbours in the array be the next level up or down.
			openList.Sort((a, b) => a.Order - b.Order);
			var maps = openList.ToArray();
			for (int i = 0; i < maps.Length; i++)
			{
				if (maps[i].Order == CurrentLevel)
				{
					switch (dir)
					{
						case MapChangeDir.Up:
							if (i + 1 < maps.Length)
							{
								CurrentLevel = maps[i + 1].Order;
							}
							break;
						case MapChangeDir.Down:
							if (i - 1 >= 0)
							{
								CurrentLevel = maps[i - 1].Order;
							}
							break;
					}
					break;
				}
			}
			if (CurrentLevel == last)
			{
				return;
			}
			MenuSound.triggerSystem(389969774);
			// Sheets are told to update over 0.2 seconds, then the floor name and list are redrawn
			// for the new level.
			PropagationMainState(0.2f);
			var data = getMapData();
			changeMapName(data, openList);
		}

		public GameObject getPlayerCamera()
		{
			// Only the first object tagged PlayerCamera is used; OpenMapSheet takes the player's
			// position and heading from it.
			var cameras = SceneManager.CurrentScene.findGameObjectsWithTag("PlayerCamera");
			if (cameras.Length < 1)
			{
				return null;
			}
			var player = cameras[0];
			return player;
		}

		public void closeMap()
		{
			if (MenuHandleFrame != null)
			{
				// Player and camera control, switched under the "MapWindow" key, are given back
				// before the frame closes.
				var win = (MapWindow)MenuHandleFrame.getMenu();
				win.setPlayerOperatableFlag(true, "MapWindow");
				win.setCameraOperatableFlag(true, "MapWindow");
				win.disableGuideIcon("Map");
				MenuHandleFrame.requestClose();
			}
			if (MenuHandleBg != null)
			{
				MenuHandleBg.requestClose();
			}
			MenuManager.Instance.closeObjective();
			clearLegend();
			// Sheet handles are asked to close but stay in MenuHandleMain; clearMainHandles later
			// removes the ones whose menu is gone.
			foreach (var menu in MenuHandleMain)
			{
				menu.requestClose();
			}
			isOpen = false;
			State = MapWindowState.Disable;
		}

		public uint getRoomID()
		{
			// Zone registrations win over the ground lookup. The list is sorted in place, and the
			// smallest ID becomes the current floor.
			if (_MapZoneRoomIDs.Count > 0)
			{
				_MapZoneRoomIDs.Sort();
				_CurrentFloorId = (uint)_MapZoneRoomIDs[0];
				return (uint)_MapZoneRoomIDs[0];
			}
			if (PlayerObj == null)
			{
				return 0;
			}

			var mov = PlayerObj.getComponent<MovementController>();
			if (mov == null)
			{
				return 0;
			}
			var Groundg = mov.GroundGameObject;
			// Falls back to the previous ground object, e.g. while airborne, and returns 0 when
			// neither exists.
			if (Groundg == null)
			{
				Groundg = mov.GroundGameObjectOld;
				if (Groundg == null)
				{
					return 0;
				}
			}
			var env = Groundg.getComponent<EnvCompartmentSetting>();
			if (env != null)
			{
				// The floor ID is the ground's EnvCompartmentSetting UniqueId; grounds without
				// that component give 0 and keep the old _CurrentFloorId.
				_CurrentFloorId = env.UniqueId;
				//Ch4_3ではフロアIDが正確に取得できないため、強制変換
				string currentChap = DranodexUtil.getCurrentChapterName();
				//ch4-3で一応地下をチェックしてみる。これで取れなかったことが無いので…
				if (currentChap.Equals("FF050") && 1000 <= _CurrentFloorId && _CurrentFloorId <= 2000)
				{
					// In FF050, IDs from 1000 to 2000 inclusive are shifted down by 1000, e.g.
					// 1022 becomes 22.
					_CurrentFloorId -= 1000;
				}
				return _CurrentFloorId;
			}
			return 0;
		}

		public void addLockBoxList(MapObject keyPickBox)
		{
			// Each box is listed once; removeLockBoxList removes it by reference.
			lock (LockBoxList)
			{
				if (!LockBoxList.Contains(keyPickBox))
				{
					LockBoxList.Add(keyPickBox);
				}
			}
		}

		public void removeLockBoxList(MapObject keyPickBox)
		{
			lock (LockBoxList)
			{
				if (LockBoxList.Contains(keyPickBox))
				{
					LockBoxList.Remove(keyPickBox);
				}
			}
		}

		public MapObject getLockBoxMapObject(MapObjectData data)
		{
			// A box matches when its MapObjectID equals the data's SaveGUID; the first match is
			// returned, or null when none matches.
			foreach (MapObject box in LockBoxList)
			{
				if (box.MapObjectID == data.SaveGUID)
				{
					return box;
				}
			}
			return null;
		}

		public void clearLegend()
		{
			_legendList.Clear();
		}

		public void addLegend(LegendType legend)
		{
			if (!_legendList.Contains(legend))
			{
				_legendList.Add(legend);
			}
		}

		public void createLegend()
		{
			// The legend entries collected by addLegend are laid out in enum order, then slots up
			// to 9 are filled with None, so unused slots show nothing. With Player, SavePoint and
			// CommonKey collected, slots 0 to 2 hold those and slots 3 to 9 hold None.
			var win = MenuHandleFrame.getMenu<MapWindow>();
			if (win == null)
			{
				return;
			}
			var i = 0;
			foreach (LegendType type in Enum.GetValues(typeof(LegendType)))
			{
				if (_legendList.Contains(type))
				{
					win.setLegend(type, i++);
				}
			}
			while (i <= 9)
			{
				win.setLegend(LegendType.None, i++);
			}
		}

		public void setNewData()
		{
			// New collections are assigned rather than cleared, so any reference to the old ones
			// keeps the old contents.
			MapFlags = 0;
			EnabledRoomIds = new List<string>();
			MapDoorDataList = new Dictionary<string, MapObjectDoorData>();
			MapObjectDataList = new Dictionary<string, MapObjectData>();
			MapExObjectDataList = new Dictionary<string, MapExObject.ControlTypes>();
		}

		public void dataClear()
		{
			debug.traceLine("dataClear()");
			// Resetting the floor to 0 makes getMapLevel and getMapCategory look up room 0 until
			// getRoomID runs again. clearMainHandles also empties the zone room list.
			_CurrentFloorId = 0;
			IsOpening = false;
			clearMainHandles();
			ObjectiveManager.Instance.CrearObjectiveItem();
		}

		public Guid getAreaNameMessageId()
		{
			// Uses the sheet for CurrentCategory and CurrentLevel; returns Guid.Empty when no
			// sheet matches, which getAreaName turns into "".
			var data = getMapData();
			if (data == null)
			{
				return Guid.Empty;
			}
			return data.AreaName;
		}

		public string getAreaName()
		{
			var msgGuid = getAreaNameMessageId();
			if (msgGuid == Guid.Empty)
			{
				return "";
			}
			return message.get(msgGuid);
		}

		public string getAreaNameForSaveData()
		{
			// Overwrites CurrentCategory and CurrentLevel with the player's present room, so the
			// name matches where the player stands rather than the sheet being viewed.
			uint roomId = getRoomID();
			CurrentCategory = getMapCategory(roomId);
			CurrentLevel = getMapLevel(roomId);
			return getAreaName();
		}

		public MapSheetData getMapData()
		{
			return getMapDataFromCategoryAndLevel(CurrentCategory, CurrentLevel);
		}

		public MapSheetData getMapDataFromAssetName(string AssetName)
		{
			var maps = _MapSheetSettings.getMapSheetDatas();
			foreach (var i in maps)
			{
				if (AssetName == i.AssetName)
				{
					return i;
				}
			}
			return null;
		}

		public MapSheetData getMapDataFromCategoryAndLevel(int Category, int Level)
		{
			// Matches the category's enum name and the order exactly; returns the first match, or
			// null.
			var maps = _MapSheetSettings.getMapSheetDatas();
			foreach (var i in maps)
			{
				string CategoryStr = ((MapCategoryDef)Category).ToString("G");
				if (CategoryStr == i.Category && Level == i.Order)
				{
					return i;
				}
			}
			return null;
		}

		public int getMapLevel(uint RoomId = 0)
		{
			// 0 means "use the current floor", so room 0 itself cannot be looked up directly.
			if (RoomId == 0)
			{
				RoomId = _CurrentFloorId;
			}
			var name = _MapSheetSettings.findMapSheetName(RoomId);
			return _MapSheetSettings.getMapSheetLevel(name);
		}

		public int getMapCategory(uint RoomId = 0)
		{
			if (RoomId == 0)
			{
				RoomId = _CurrentFloorId;
			}
			var name = _MapSheetSettings.findMapSheetName(RoomId);
			var data = _MapSheetSettings.getMapSheetData(name);
			if (data == null)
			{
				return 0;
			}
			// Enum.Parse throws if a sheet's Category string is not a MapCategoryDef name.
			return (int)Enum.Parse(typeof(MapCategoryDef), data.Category);
		}

		void checkCategoryMove()
		{
			//center表示するカテゴリーを順に一つチェック
			var centerCate = new List<int>(_CenterCategory);
			// The queue is emptied even when there is no frame, so requests made while no frame
			// exists are dropped.
			_CenterCategory.Clear();
			if (MenuHandleFrame == null)
			{
				return;
			}
			if (centerCate.Count > 0)
			{
				// The primary category wins if it was queued; otherwise the smallest queued value
				// is used. For example, a queue of [7, 3] with primary 5 gives 3. updateCurrentMap
				// then redraws only if the category changed.
				int last = CurrentCategory;
				//move check
				CurrentCategory = -1;
				foreach (var c in centerCate)
				{
					if (c == PrimaryCategory)
					{
						CurrentCategory = PrimaryCategory;
					}
				}
				if (CurrentCategory == -1)
				{
					//センターにあればそれのカテゴリになる。
					centerCate.Sort();
					CurrentCategory = centerCate[0];
				}
				updateCurrentMap(last);
			}
		}

		void updateCurrentMap(int CategoryDef = -1)
		{
			// When the category changes, the current level is kept if it is opened in the new
			// category; otherwise it falls back to level 0.
			if (CategoryDef != CurrentCategory)
			{
				var openList = getOpenedLevelList(CurrentCategory);
				//back fixed level.
				int last = 0;
				foreach (var act in openList)
				{
					if (act.Order == CurrentLevel)
					{
						last = CurrentLevel;
						break;
					}
				}
				CurrentLevel = last;
				PropagationMainState(0.2f);
				var data = getMapDataFromCategoryAndLevel(CurrentCategory, CurrentLevel);
				if (data != null)
				{
					changeMapName(data, openList);
				}
			}
		}

		void changeMapName(MapSheetData Data, List<MapSheetData> Maps)
		{
			var com = MenuHandleFrame.getMenu<MapWindow>();
			if (com == null)
			{
				return;
			}
			// In found-footage mode the alternate area name is shown when the sheet defines one.
			if (Data.FFAreaName != Guid.Empty && GameManager.Instance.isFoundFootage())
			{
				com.changeMapName(Data.FFAreaName);
			}
			else 
			{
				com.changeMapName(Data.AreaName);
			}
			if (CurrentCategory < 0)
			{
				return;
			}
			// The floor list holds each distinct Order once, in the order of Maps. The ship-style
			// labels are used if any sheet in the list asks for them.
			List<int> cateLevel = new List<int>();
			bool useShipLevelLabel = false;
			foreach (var ii in Maps)
			{
				if (!cateLevel.Contains(ii.Order))
				{
					cateLevel.Add(ii.Order);
				}
				if (ii.useShipLevelLabel)
				{
					useShipLevelLabel = true;
				}
			}
			com.changeFloorDisp(cateLevel, useShipLevelLabel);
		}

		private void updateMapWindowState()
		{
			// In MapControl, one command per update is handled, in the order reset, legend, level
			// up, level down. Stick movement is still handled after a level change, but not after
			// a reset, which breaks out first.
			switch (State)
			{
				case MapWindowState.MapControl:
					if (MenuManager.Instance.Command.isSatisfy(UICommandID.MapResetPosition))
					{
						resetMapPosition();
						State = MapWindowState.ResetPosition;
						break;
					}
					//判例を開く
					else if (MenuManager.Instance.Command.isSatisfy(UICommandID.Inventory))
					{
						var win = MenuHandleFrame.getMenu<MapWindow>();
						if (win != null)
						{
							win.setEnableLegendPanel(true);
							State = MapWindowState.LegendViewer;
						}
					}
					else if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotUp))
					{
						ChangeMapLevel(MapChangeDir.Up); 
					}
					else if (MenuManager.Instance.Command.isSatisfy(UICommandID.QuickSlotDown))
					{
						ChangeMapLevel(MapChangeDir.Down);
					}
					//マップカーソル移動
					if (MenuManager.Instance.Command.getStickValue(UICommandID.LStickX) != 0f ||
						MenuManager.Instance.Command.getStickValue(UICommandID.LStickY) != 0f)
					{
						// MoveTime counts from the first update with the stick pushed and drives
						// the speed-up.
						if (!MoveStartFlag)
						{
							MoveStartFlag = true;
							MoveTime = 0f;
						}
						else
						{
							MoveTime += Application.ElapsedSecond;
						}
						float per = MoveTime / AccelDelay;
						if (per > 1f)
						{
							per = 1f;
						}
						// The speed is negative, and CheckMapMovePosition applies the sign per
						// axis. After 0.3 seconds, per is 0.5 and the speed is -(600 + 450) =
						// -1050 units per second, times the frame time.
						float MoveMax = (-DefaultSpeed - AccelSpeed * per) * Application.ElapsedSecond;
						
						LastMoveSpeed = MoveMax;
						LastMoveVec.x = MenuManager.Instance.Command.getStickValue(UICommandID.LStickX);
						LastMoveVec.y = MenuManager.Instance.Command.getStickValue(UICommandID.LStickY);
						PropagationPosition(MoveMax);
					}
					else
					{
						if (MoveStartFlag)
						{
							// Coasting reuses the last stick direction. A speed of -10 becomes
							// -8.2, -6.7 and so on until it rises above -0.1, which ends the
							// glide.
							LastMoveSpeed *= BrakeRatio;
							PropagationPosition(LastMoveSpeed);
							if (LastMoveSpeed > -0.1f)
							{
								MoveStartFlag = false;
							}
							if (MoveTime > 0f)
							{
								// Resetting MoveTime makes the next push accelerate from the base
								// speed again.
								MoveTime = 0f;
							}
						}
					}
					break;
				case MapWindowState.LegendViewer:
					if (MenuManager.Instance.Command.isSatisfy(UICommandID.Inventory))
					{
						var win = MenuHandleFrame.getMenu<MapWindow>();
						if (win != null)
						{
							win.setEnableLegendPanel(false);
						}
						State = MapWindowState.MapControl;
					}
					break;
				case MapWindowState.ResetPosition:
					// MoveTime counts down here; resetMapPosition sets it to 0.5 when the level is
					// unchanged, or leaves it at 0 so the first update snaps. Until then the view
					// moves 30 percent of the way to the player on each update.
					MoveTime -= Application.ElapsedSecond;
					if (MoveTime <= 0)
					{
						MapScrollPosition = PlayerPosition;
						LastMoveVec = vec2.Zero;
						MoveTime = 0f;
						LastMoveSpeed = 0f;
						MoveStartFlag = false;
						State = MapWindowState.MapControl;
					}
					else
					{
						MapScrollPosition = vector.lerp(MapScrollPosition, PlayerPosition, 0.3f);
					}
					CheckMapMovePosition();
					break;
				default:
					break;
			}
		}

		List<MapSheetData> getOpenedLevelList(int cate)
		{
			// A level is opened if its map item is owned or one of its rooms has been entered.
			var openList = new List<MapSheetData>();
			var maps = getCategoryMaps(cate);
			foreach (var i in maps)
			{
				if (hasMapItem(i.MapType) || isMapEntered(i.MapSheetName))
				{
					openList.Add(i);
				}
			}
			return openList;
		}

		bool hasMapItemFlag(int MapItemFlag)
		{
			// An unknown map type gives flag 0, which is never owned.
			return (MapFlags & MapItemFlag) > 0;
		}

		List<MapSheetData> getCategoryMaps(int category)
		{
			var list = new List<MapSheetData>();
			var mapList = _MapSheetSettings.getMapSheetDatas();
			foreach (var i in mapList)
			{
				if (i != null)
				{
					// This sheet is left out of every category list, and so out of level changes
					// and floor lists.
					if (i.MapSheetName == "Chapter3_2_Main1FE")
					{
						continue; //挿絵べっとを使わないので除外
					}
					if (i.Category == ((MapCategoryDef)category).ToString("G"))
					{
						list.Add(i);
					}
				}
			}
			return list;
		}

		bool isMapEntered(string MapSheetName)
		{
			// The text before the first underscore is the chapter. For example, sheet
			// "Chapter3_2_Main1F" and room "Chapter3_007" both give "Chapter3", and "007" parses
			// to room 7, which IsCollect then checks against the sheet.
			var sheetNameSplited = MapSheetName.Split('_');
			if (sheetNameSplited.Length < 2)
			{
				return false;
			}
			foreach (var id in EnabledRoomIds)
			{
				var idSplited = id.Split('_');
				if (idSplited.Length < 2)
				{
					return false;
				}
				if (sheetNameSplited[0] == idSplited[0])
				{
					uint roomID = 0;
					if ((uint.TryParse(idSplited[1], out roomID)))
					{
						if (_MapSheetSettings.IsCollect(MapSheetName, roomID))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		int getMapItemFlag(string MapType)
		{
			// Bits follow list position: the first name is 1, the second 2, the third 4. A name
			// not in the list gives 0.
			var mapList = _MapTypeSettings.getMapTypeNames();
			var flagNum = 1;
			foreach (var i in mapList)
			{
				if (i == MapType)
				{
					return flagNum;
				}
				flagNum *= 2;
			}
			return 0;
		}


		public string ChapterStrConv(string ChapterStr = "")
		{
			// An empty argument means the current chapter. Names not in the table are returned
			// unchanged.
			if (ChapterStr == "")
			{
				ChapterStr = DranodexUtil.getCurrentChapterName();
			}

			var ConvTbl = new Dictionary<string, string>(){
				{"FF000", "Chapter1"},
				{"FF030", "Chapter3"},
				{"FF040", "Chapter3"},
				{"FF050", "Chapter4"},
				{"Chapter123", "Chapter1"},
				{"Chapter324", "Chapter4"},
				{"Title", "Chapter1"},
				{"BirthdayStage1", "Chapter1"},
				{"BirthdayStage2", "Chapter3"},
				{"BirthdayStage3", "Chapter4"},
				{"BirthdayStage4", "Chapter3"},
			};

			foreach (KeyValuePair<string, string> item in ConvTbl)
			{
				if (ChapterStr == item.Key)
				{
					return item.Value;
				}
			}
			return ChapterStr;
		}

		/// <summary>
		/// 現在いるルームIDを解除リストに登録
		/// </summary>
		/// <param name="RoomId"></param>
		void checkRoomEnable(uint RoomId)
		{
			// Rooms are not recorded while a scene is loading.
			if (GameManager.Instance.IsSceneLoading)
			{
				return;
			}
			if (RoomId == 0)
			{
				RoomId = getRoomID();
			}
			if (RoomId > 0)
			{
				string ZoneID = GUIUtil.strPadding(RoomId.ToString(), 3, "0");
				string chapter = ChapterStrConv("");
				string NewRoomID = chapter + "_" + ZoneID;
				// A room is recorded only once. Entering room 450 in a chapter that maps to
				// Chapter3, or room 1022 in one that maps to Chapter4, also grants the named map
				// item.
				if (!EnabledRoomIds.Contains(NewRoomID))
				{
					debug.traceLine("新しい部屋解放:" + NewRoomID);
					EnabledRoomIds.Add(NewRoomID);
					if (NewRoomID == "Chapter3_450")
					{//3-5Mapの部屋を踏んだ
						debug.traceLine("3-5Mapをゲットしました。");
						setMapFlag("Chapter3_5Map");
					}
					else if (NewRoomID == "Chapter4_1022")
					{//4-3Mapの部屋を踏んだ
						debug.traceLine("4-3Mapをゲットしました。");
						setMapFlag("Chapter4_3Map");
					}
				}
			}
		}

		void chkItemRoomId()
		{
			foreach (var data in MapObjectDataList.Values)
			{
				// Objects without a room get one from their position, so ones registered before
				// their floor could be found are filled in on a later pass.
				if (data.RoomID <= 0)
				{
					data.RoomID = DranodexUtil.getFloorUniqueId(data.Position);
				}
			}
		}

		public void setMapFlag(string MapItemName)
		{
			if (MapItemName == "")
			{
				return;
			}
			int mapItemFlag = getMapItemFlag(MapItemName);
			// Adding only when the bit is clear makes the sum act as a bitwise OR. An unknown name
			// adds 0.
			if (!hasMapItemFlag(mapItemFlag))
			{
				MapFlags += mapItemFlag;
			}

		}
		public void setMapFlag(int num)
		{
			// Replaces the whole mask; negative values are ignored.
			if(num >= 0)
				MapFlags = num;
		}

		/// <summary>
		/// ドアデータをアセット上で抜き取る。
		/// </summary>
		/// <param name="Gameobj"></param>
		/// <returns></returns>
		public MapDoorData getDoorDataFromGameobject(GameObject Gameobj)
		{
			return _MapDoorSettings.getDoorDataFromGameobject(Gameobj);
		}

		/// <summary>
		/// 該当の部屋が解放されてるか
		/// </summary>
		/// <param name="RoomName"></param>
		/// <returns></returns>
		public bool isRoomEnable(string RoomName)
		{
			// Builds the same chapter_padded-ID key as checkRoomEnable, so a name must pad to the
			// same digits the room was recorded with.
			RoomName = GUIUtil.strPadding(RoomName, 3, "0");
			var chapter = ChapterStrConv("");
			var RoomID = chapter + "_" + RoomName;
			return RoomName != "" && EnabledRoomIds.Contains(RoomID);
		}

		public bool isDoorEnable(string DoorID)
		{
			var data = _MapDoorSettings.getDoorData(DoorID);
			if (data == null)
			{
				return false;
			}

			// A door counts as known when the room on either side of it has been entered.
			return isRoomEnable(data.FloorID1.ToString()) || isRoomEnable(data.FloorID2.ToString());
		}

		public void addMapDoor(MapObjectDoorData Data)
		{
			lock (MapDoorDataList)
			{
				// The first data for a door is kept; ChangeDoorState updates its State afterwards.
				if (!MapDoorDataList.ContainsKey(Data.DoorID))
				{
					MapDoorDataList.Add(Data.DoorID, Data);
				}
			}
		}
		public void addMapObject(MapObjectData Data)
		{
			lock (MapObjectDataList)
			{
				if (!MapObjectDataList.ContainsKey(Data.SaveGUID.ToString()))
				{
					MapObjectDataList.Add(Data.SaveGUID.ToString(), Data);
				}
			}
		}
		public void ChangeDoorState(MapObjectDoorData Data)
		{
			lock (MapDoorDataList)
			{
				if (!MapDoorDataList.ContainsKey(Data.DoorID))
				{
					MapDoorDataList.Add(Data.DoorID, Data);
				}
				else
				{
					MapDoorDataList[Data.DoorID].State = Data.State;
				}
			}
		}
		public void ChangeObjectState(Guid SaveGUID, MapObjectState Flag)
		{
			lock (MapObjectDataList)
			{
				// Unknown GUIDs are ignored; the object must be added through addMapObject first.
				if (MapObjectDataList.ContainsKey(SaveGUID.ToString()))
				{
					MapObjectDataList[SaveGUID.ToString()].Enable = Flag == MapObjectState.Enable;
				}
			}
		}

		public MapExObjectData getMapExObjectData(string ExObjectId)
		{
			// Linear search returning the first entry with the ID, or null.
			var maps = _MapExObjectSettings.getMapExObjectDatas();
			lock (maps)
			{
				foreach (var i in maps)
				{
					if (i.ExObjectId == ExObjectId)
					{
						return i;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// すでに削除されているっぽいマップが残っているので削除。
		/// </summary>
		public void clearMainHandles()
		{
			// Iterates over copies so that entries can be removed from the live collections inside
			// the loops.
			foreach (var handle in new List<MenuHandle>(MenuHandleMain))
			{
				var sheet = handle.getMenu<MapSheet>();
				if (sheet == null)
				{
					MenuHandleMain.Remove(handle);
				}
			}
			foreach (var pair in new List<KeyValuePair<string, MapSheet>>(MapSheetList))
			{
				if (pair.Value == null || pair.Value.GameObject == null)
				{
					MapSheetList.Remove(pair.Key);
				}
			}
			_MapZoneRoomIDs.Clear();
		}

		public void addMapSheetList(string AssetName, MapSheet Sheet)
		{
			lock (MapSheetList)
			{
				// A sheet registered again under the same name replaces the earlier one.
				if (MapSheetList.ContainsKey(AssetName))
				{
					MapSheetList.Remove(AssetName);
				}
				MapSheetList.Add(AssetName, Sheet);
			}
		}

		public void addMainManuHandle(MenuHandle Handle)
		{
			lock (MenuHandleMain)
			{
				// A handle added again is moved to the end, so each handle appears once.
				if (MenuHandleMain.Contains(Handle))
				{
					MenuHandleMain.Remove(Handle);
				}
				MenuHandleMain.Add(Handle);
			}
		}

		void PropagationMainState(float time, bool noFadeOut = false)
		{
			foreach (var menu in MenuHandleMain)
			{
				var map = menu.getMenu<MapSheet>();
				if (map != null)
				{
					// Forwards the 0.2-second time and the fade flag to every live sheet.
					map.updateMain(time, noFadeOut);
				}
			}
		}

		void PropagationPosition(float moveSpeed)
		{
			// The scroll position is updated and clamped first, so sheets read the new value when
			// they reposition.
			CheckMapMovePosition(moveSpeed);
			foreach (var menu in MenuHandleMain)
			{
				var map = menu.getMenu<MapSheet>();
				if (map != null)
				{
					map.setMapPosition(false);
				}
			}
		}

		void CheckMapMovePosition(float moveSpeed = 0)
		{
			// With the negative speed from updateMapWindowState, x moves with the stick and y
			// against it.
			float moveX = LastMoveVec.x * -(float)moveSpeed;
			float moveY = LastMoveVec.y * (float)moveSpeed;
			MapScrollPosition += new vec3((float)moveX, (float)moveY, 0);
			//grid data check
			var maps = _MapSheetSettings.getMapSheetDatas();
			//大きいスクロール制御データを探す
			int scrollDataId = 0;
			// The bounds come from the largest numeric MapScrollDataId among sheets the player has
			// entered; IDs that do not parse are skipped. With entered sheets having IDs 2 and 5,
			// data 5 is used. ID 0 means no clamping.
			int loopDataId = 0;
			foreach (var md in maps)
			{
				if (
						int.TryParse(md.MapScrollDataId, out loopDataId) &&
						isMapEntered(md.MapSheetName) &&
						loopDataId > scrollDataId
					)
				{
					scrollDataId = loopDataId;
				}
			}

			var mapScrollData = _MapScrollSettings.getMapScrollData(scrollDataId);
			if (!ScrollFreeFlag)
			{
				if (mapScrollData != null && scrollDataId != 0)
				{
					if (MapScrollPosition.x < mapScrollData.leftTop.x)
					{
						MapScrollPosition.x = mapScrollData.leftTop.x;
					}
					if (MapScrollPosition.y < mapScrollData.leftTop.y)
					{
						MapScrollPosition.y = mapScrollData.leftTop.y;
					}
					if (MapScrollPosition.x > mapScrollData.rightBottom.x)
					{
						MapScrollPosition.x = mapScrollData.rightBottom.x;
					}
					if (MapScrollPosition.y > mapScrollData.rightBottom.y)
					{
						MapScrollPosition.y = mapScrollData.rightBottom.y;
					}
				}
			}
		}

		void resetMapPosition()
		{
			// Stops any glide. When viewing another level, the view jumps to the player, the
			// primary level is restored without fade-out and the names are redrawn. Otherwise a
			// 0.5-second ease back is started in the ResetPosition state.
			LastMoveSpeed = 0f;
			MoveTime = 0f;
			LastMoveVec = vec2.Zero;
			MoveStartFlag = false;
			if (CurrentLevel != PrimaryLevel)
			{
				MapScrollPosition = PlayerPosition;
				CheckMapMovePosition();
				CurrentLevel = PrimaryLevel;
				PropagationMainState(0.2f, true);
				var openList = getOpenedLevelList(PrimaryCategory);
				var data = getMapDataFromCategoryAndLevel(PrimaryCategory, PrimaryLevel);
				if (data != null)
				{
					changeMapName(data, openList);
				}
			}
			else
			{
				MoveTime = 0.5f;
			}
		}
	}
}
