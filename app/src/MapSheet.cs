/*
 * Draws one map sheet as a menu page and keeps it in step with MapManager's state. onStart
 * re-parents the scale panel, caches the GUI panels, sets up colour tweens for the map body and
 * the hit area, and registers the sheet with the manager. It also fetches this sheet's
 * MapSheetData by game object name. onOpen refreshes the player icon, mask geometry, scroll
 * position, rooms with their item icons, room names, doors, extra objects and background, and then
 * the floor fade. onOpenUpdate repeats the offset, player icon, tween, centre category and
 * position steps every frame. It also requests a close when the manager reports the map closed.
 * MapOffset, the mask size and position, and _HasMapItem are shared between these steps.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.hid;

namespace app {
	[UpdateOrder(10)]
	public class MapSheet : MenuBase {
		/// <summary>
		/// Segment numbers given to panels: active for the current floor's map body, inactive for
		/// other floors, and activeIcon for the current floor's door layer and the player icon.
		/// </summary>
		enum MapSegments {
			inactive = 34,
			active = 35,
			activeIcon = 36
		}

		/// <summary>
		/// World units are multiplied by -20 to place item icons, so a world x of 2.5 becomes -50
		/// before the offset is added.
		/// </summary>
		const float MapRealScale = 20f;
		const float MapScaleMax = 1.5f;
		const float MapScaleMin = 0.5f;

		const string _MapContainerPath = "/main/map_container";
		const string _ScaleContainerPath = "/main/map_container/map_scale_container";
		const string _MoveContainerPath = "/main/map_container/map_scale_container/map_move_container";

		Panel _MapScaleContainer;
		Panel _MapMoveContainer;
		Panel _MapDoorContainer;
		Panel _MapExObjectContainer;
		Panel _MapOutlineContainer;
		Panel _MapHitContainer;
		Panel _RoomNameContainer;
		Panel _Player;
		Panel _itemDef;
		vec2 LastMoveVec = vec2.Zero;
		/// <summary>
		/// Per-sheet offset taken from the manager's MapSheetData; it is re-read on every open and
		/// every open frame.
		/// </summary>
		public vec2 MapOffset { get; set; }
		GUITween<Panel> _MainTween;
		GUITween<Panel> _HitTween;

		/// <summary>
		/// Mask rectangle size and global position captured by setMaskSize; setMapPosition and
		/// setCenterCategory both work from the mask's centre.
		/// </summary>
		vec2 _MaskSize;
		vec3 _MaskPosition;
		vec3 _defaultPos = vec3.Zero;
		[DataMember]
		MapSheetData _MapData;
		/// <summary>
		/// Whether the manager reports a map item for this sheet's MapType; it gates the outline,
		/// the room names and the item icons.
		/// </summary>
		bool _HasMapItem;

		protected override void onStart() {
			var guiCtrl = new GUIController(GameObject);

			// The scale panel is moved under the map container first, because the lookups below
			// address it by its path under /main/map_container.
			var scalePanel = guiCtrl.getObject<Panel>("/main/map_scale_container");
			var mapPanel = guiCtrl.getObject<Panel>( _MapContainerPath );
			mapPanel.addChild(scalePanel);

			_MapScaleContainer = guiCtrl.tryGetObject<Panel>(_ScaleContainerPath);
			_MapHitContainer = guiCtrl.tryGetObject<Panel>("/main/map_container/map_scale_container/hit");
			_MapMoveContainer = guiCtrl.tryGetObject<Panel>(_MoveContainerPath);
			_RoomNameContainer = guiCtrl.tryGetObject<Panel>("/main/map_container/map_scale_container/map_move_container/name");
			_MapDoorContainer = guiCtrl.tryGetObject<Panel>("/main/map_container/map_scale_container/map_move_container/door");
			_MapExObjectContainer = guiCtrl.tryGetObject<Panel>("/main/map_container/map_scale_container/map_move_container/other");
			_MapOutlineContainer = guiCtrl.tryGetObject<Panel>("/main/map_container/map_scale_container/map_move_container/bg");

			//MapMoveContainerにTWEEN
			_MainTween = new GUITween<Panel>().init(ref _MapMoveContainer);
			_HitTween = new GUITween<Panel>().init(ref _MapHitContainer);

			//cmap_name非表示
			var cmapPanel = guiCtrl.tryGetObject<Panel>("/main/c_map_name");
			if (cmapPanel != null) {
				cmapPanel.Visible = false;
			}

			// The player icon is moved into the move container once, so it scrolls with the map;
			// setPlayerIcon places it in map coordinates.
			if ((_Player == null) && (_MapMoveContainer != null))
			{
				_Player = guiCtrl.getObject<Panel>("main/player");
				_MapMoveContainer.addChild(_Player);
				_Player.Segment = (via.gui.Segment)MapSegments.activeIcon;
			}

			//メニューハンドルを生成してマネージャーに登録しておく
			var trigger = new MenuHandle(this, true);
			MenuHandle = trigger;
			SingletonBehavior< MapManager>.Instance.addMainManuHandle(trigger);
			//MapSheetLIstに格納
			SingletonBehavior<MapManager>.Instance.addMapSheetList(GameObject.Name, this);
			// updateMain returns early when no MapSheetData matches this name.
			_MapData = SingletonBehavior<MapManager>.Instance.getMapDataFromAssetName(GameObject.Name);
		}


		protected override void onOpen() {
			MapOffset = SingletonBehavior<MapManager>.Instance.getMapDataFromAssetName(GameObject.Name).Offset;
			RequestClose = false;	// 開くたびに強制終了を回避
			setSegment(GUISegmentOrder.PharmacyDictionary);

			// Computed before the update calls below, which read it.
			_HasMapItem = SingletonBehavior<MapManager>.Instance.hasMapItem(_MapData.MapType);
			setPlayerIcon();
			// Must run before setMapPosition and setCenterCategory, because both use the mask
			// centre.
			setMaskSize();
			setMapPosition();
			HideItemSourceElement();
			// Also places item icons, because updateObjectState runs for each visible room.
			updateRoomState();
			updateRoomNameState();
			updateDoorState();
			updateExObjectState();
			updateBgState();
			updateMain();
			// Cleared so that setCenterCategory fades the hit highlight in again on the first
			// frame the category matches.
			_animFlag = false;
			Float4 PanelOuterColor = new Float4(0, 0, 0, 0);
			// The hit overlay starts transparent and hidden; setCenterCategory shows it and fades
			// it in.
			if ( _MapHitContainer != null) {
				_MapHitContainer.ColorScale = PanelOuterColor;
				_MapHitContainer.Visible = false;
				setCenterCategory();
			}

			if ( _MapMoveContainer != null) {
				_MapMoveContainer.ColorScale = PanelOuterColor;
			}
		}

		/// <summary>
		/// 上下階の表示/非表示処理
		/// </summary>
		/// <param name="time">time(sec)</param>
		public void updateMain(float time = 0f, bool noFadeOut = false) {
			// order is this sheet's level relative to the current level. With Order 1 and
			// CurrentLevel 2, order is -1, so the sheet shows at alpha 0.04 only if it is in the
			// current category. At 0 the sheet is opaque with active segments, and any other order
			// gives alpha 0. noFadeOut makes the alpha-0 case apply at once instead of over time.
			if (_MapData == null) { return; }
			Float4 color;
			int order = (_MapData.Order - SingletonBehavior<MapManager>.Instance.CurrentLevel);
			if (order == 0) {
				_MapDoorContainer.Segment = (via.gui.Segment)MapSegments.activeIcon;
				_MapMoveContainer.Segment = (via.gui.Segment)MapSegments.active;
				color = new Float4(1, 1, 1, 1);
			} else {
				_MapDoorContainer.Segment = (via.gui.Segment)MapSegments.inactive;
				_MapMoveContainer.Segment = (via.gui.Segment)MapSegments.inactive;
				if (order == -1 && isInCurrentCategory()) {
					color = new Float4(1, 1, 1, 0.04f);
				} else {
					color = new Float4(1, 1, 1, 0);
					if (noFadeOut) {
						time = 0;
					}
				}
			}
			_MainTween.colorTo(color, time, Easing.OutCubic, null);
		}

		private void updateBgState() {
			// The floor outline appears only when the map item is held.
			_MapOutlineContainer.Visible = _HasMapItem;
		}

		private void HideItemSourceElement() {
			// item_000 is the template that updateObjectState duplicates for each icon, so the
			// template itself stays hidden.
			_itemDef = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/item/item_000");
			if (_itemDef != null) {
				_itemDef.Visible = false;
			}
		}

		private void setMaskSize() {
			var guiCtrl = new GUIController(GameObject);
			var mask = guiCtrl.getObject<via.gui.Rect>("/main/map_container/rect_mask");
			_MaskSize.x = mask.Size.w;
			_MaskSize.y = mask.Size.h;
			_MaskPosition = mask.GlobalPosition;
		}

		private void setPlayerIcon() {
			if (_Player == null) {
				return;
			}
			// The player icon is shown only on the sheet whose asset name matches the map data for
			// the manager's primary category and level.
			var data = SingletonBehavior<MapManager>.Instance.getMapDataFromCategoryAndLevel(SingletonBehavior<MapManager>.Instance.PrimaryCategory,SingletonBehavior<MapManager>.Instance.PrimaryLevel);
			if (data != null && data.AssetName == GameObject.Name) {
				var pRot = SingletonBehavior<MapManager>.Instance.PlayerRotation;
				vec3 offset = new vec3(-MapOffset.x, -MapOffset.y, 0);
				// Subtracting the negated offset adds MapOffset: a player at (100,50,0) with
				// offset (20,-10) lands at (120,40,0).
				_Player.Position = SingletonBehavior<MapManager>.Instance.PlayerPosition - offset;
				// The player's y rotation in radians becomes a negated z angle in degrees, so -π/2
				// becomes 90.
				_Player.Rotation = new vec3(0, 0, pRot.y * (-180 / (float)Math.PI));
				_Player.Visible = true;
				SingletonBehavior<MapManager>.Instance.addLegend(app.MapManager.LegendType.Player);
			}
			else {
				_Player.Visible = false;
			}
		}

		/// <summary>
		/// 部屋の状態を適用させます
		/// </summary>
		protected void updateRoomState() {
			// Only direct Panel children with 8- or 9-character names count as rooms. Substring(5)
			// gives their last 3 or 4 characters as the room ID.
			for (var element = _MapMoveContainer.Child; element != null; element = element.Next) {
				if (element.GetType().ToString() != typeof(Panel).ToString()) {
					continue;
				}

				//更新対象のノード名
				if (element.Name.Length != 8 && element.Name.Length != 9) {
					continue;
				}

				
				var roomID = element.Name.Substring(5);
				// Item icons are refreshed only for rooms that are shown.
				if (SingletonBehavior<MapManager>.Instance.isRoomEnable(roomID) || SingletonBehavior<MapManager>.Instance.MapFullOpen) {
					element.Visible = true;

					updateObjectState(roomID);
				}
				else {
					element.Visible = false;
				}
			}
		}

		protected void updateRoomNameState() {
			if (_RoomNameContainer == null) {
				return;
			}
			for (var element = _RoomNameContainer.Child; element != null; element = element.Next) {
				if (element.GetType().ToString() != typeof(Panel).ToString()) {
					continue;
				}

				//更新対象のノード名
				if (element.Name.Length != 8 && element.Name.Length != 9) {
					continue;
				}

				// Names follow only the map item and full-open flags, not whether each room is
				// enabled.
				if (_HasMapItem || SingletonBehavior<MapManager>.Instance.MapFullOpen) {
					element.Visible = true;
				} else {
					element.Visible = false;
				}

				//取得済も未取得も全て名称を表示させる
				for (var c_element = ((Panel)element).Child; c_element != null; c_element = c_element.Next) {
					c_element.Visible = true;
				}

			}
		}

		protected void updateObjectState(string RoomID) {
			_itemDef = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/item/item_000");
			Panel item = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/item");

			// Without the icon template or a player camera, no icons are placed or updated.
			if (_itemDef == null) {
				return;

			}

			GameObject playerCamera = SingletonBehavior<MapManager>.Instance.getPlayerCamera();
			if (playerCamera == null) {
				return;
			}

			//取得済みのアイテムアイコンを追加
			foreach (var objectData in SingletonBehavior<MapManager>.Instance.MapObjectDataList.Values) {
				if (objectData == null) {
					continue;
				}
				
				// The object's room ID goes through GUIUtil.strPadding with width 3 and "0". It
				// matches when equal to the room key or when it contains it, so an object in room
				// 1203 also matches room key "203".
				var objectRoomKey = GUIUtil.strPadding((objectData.RoomID).ToString(), 3, "0");
				if (RoomID != objectRoomKey && objectRoomKey.IndexOf(RoomID) < 0) {
					continue;
				}

				//手動で開ける鍵箱はアイコン表示を制御
				if (objectData.MapObjectType == MapObject.MapObjectTypeDef.KeyPickBox.ToString() ||
					objectData.MapObjectType == MapObject.MapObjectTypeDef.SpareKey.ToString()) {
					// For a lock box whose Fsm state name contains "Open", any existing icon is
					// hidden and the object is skipped, so it adds no legend entry.
					var lockBoxMapObject = SingletonBehavior<MapManager>.Instance.getLockBoxMapObject(objectData);
					if (lockBoxMapObject != null) {
						var fsm = lockBoxMapObject.GameObject.getSameComponent<via.fsm.Fsm>();
						if (fsm != null) {
							string cState = fsm.getCurrentState();
							//開いているなら表示させない
							if (cState.Contains("Open")) {
								var keyName = objectData.SaveGUID.ToString();
								//生成されていない場合は処理なし
								if (GUIUtil.isChildExist(item, keyName)) {
									var g_item = (Panel)item.getObject(keyName);
									g_item.Visible = false;
								}
								continue;
							}
						}
					}

				}

				bool enable = objectData.Enable || SingletonBehavior<MapManager>.Instance.MapFullOpen;
				if (enable && _HasMapItem) {
					Panel g_item;
					var id = objectData.SaveGUID.ToString();
					// Icons are named by SaveGUID, so one is created per object from the template
					// and reused when the sheet reopens.
					if (GUIUtil.isChildExist(item, id) == false) {
						g_item = (Panel)_itemDef.duplicate(id) ;
						item.addChild(g_item);
					} else {
						g_item = (Panel)item.getObject(id);
					}

					// World x and z map to panel x and y. Position (2,0,-3) with offset (100,50)
					// gives (60,110).
					g_item.Position = new vec3(objectData.Position.x * -MapRealScale + MapOffset.x, objectData.Position.z * -MapRealScale + MapOffset.y, 0);

					// The icon is frozen on the frame for its type, and the same number is used as
					// the legend type.
					g_item.PlayFrame = objectData.MapItemFrameNo;
					g_item.Play = false;
					g_item.Visible = true;

					SingletonBehavior<MapManager>.Instance.addLegend((MapManager.LegendType)objectData.MapItemFrameNo);
				}
			}
		}

		protected void updateDoorState() {
			if (_MapDoorContainer == null) {
				return;
			}
			// Only Panel children with 7-character names are doors. Substring(1) gives a
			// 6-character floor ID.
			for (var element = _MapDoorContainer.Child; element != null; element = element.Next) {
				if (element.GetType().ToString() != typeof(Panel).ToString()) {
					continue;
				}

				//更新対象のノード名
				if (element.Name.Length != 7) {
					continue;
				}

				var doorState = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/door/" + element.Name + "/state");
				var keyPanel = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/door/" + element.Name + "/icn_item");

				var floorID = element.Name.Substring(1);
				if (SingletonBehavior<MapManager>.Instance.isDoorEnable(floorID) 
					|| SingletonBehavior<MapManager>.Instance.MapFullOpen) {
					MapObjectDoorData data;
					// A door with no recorded data falls back to a new MapObjectDoorData.
					if (!SingletonBehavior<MapManager>.Instance.MapDoorDataList.ContainsKey(floorID)) {
						data = new MapObjectDoorData();
					} else {
						data = SingletonBehavior<MapManager>.Instance.MapDoorDataList[floorID];
					}
					doorState.Visible = true;
					keyPanel.Visible = false;
					// The first matching check wins: DEFAULT, then UNLOCK, then a "Oneway" door
					// type. Only the remaining case shows LOCK and the key icon.
					if (data.State == MapDoor.DoorState.DEFAULT) {
						doorState.PlayState = "DEFAULT";
					} else if(data.State == MapDoor.DoorState.UNLOCK) {
						doorState.PlayState = "UNLOCK";
					}else if (data.MapDoorType=="Oneway") {
						doorState.PlayState = "ONEWAY";
					}
					else{
						doorState.PlayState = "LOCK";
						keyPanel.Visible = true;

					}
					// The key frame comes from the door type, or 0 when the type is not listed. A
					// legend entry is added only when the key icon is visible.
					if (SingletonBehavior<MapManager>.Instance.KeyIconFrameNum.ContainsKey(data.MapDoorType) == false) {
						keyPanel.PlayFrame = 0;
					} else {
						keyPanel.PlayFrame = SingletonBehavior<MapManager>.Instance.KeyIconFrameNum[data.MapDoorType];
						if (keyPanel.Visible) {
							SingletonBehavior<MapManager>.Instance.addLegend((MapManager.LegendType)keyPanel.PlayFrame);
						}
					}
					keyPanel.Play = false;
				} else {
					// Disabled doors are reset to hidden and DEFAULT with key frame 0.
					doorState.Visible = false;
					doorState.PlayState = "DEFAULT";
					keyPanel.PlayFrame = 0;
					keyPanel.Visible = false;
				}
			}
		}

		protected void updateExObjectState() {
			if (_MapExObjectContainer == null) {
				return;
			}
			// Extra objects are 7-character Panel children whose data is looked up by that name.
			// Unlike rooms, MapFullOpen does not reveal them here.
			for (var element = _MapExObjectContainer.Child; element != null; element = element.Next) {
				if (element.GetType().ToString() != typeof(Panel).ToString()) {
					continue;
				}

				//更新対象のノード名
				if (element.Name.Length != 7) {
					continue;
				}

				var objectElem = getGUIElement<Panel>("/main/map_container/map_scale_container/map_move_container/other/" + element.Name);
				if (objectElem == null) {
					continue;
				}

				var exObjectData = SingletonBehavior<MapManager>.Instance.getMapExObjectData(element.Name);
				if (exObjectData == null) {
					objectElem.Visible = false;
					continue;
				}

				//可変で増えていくことを想定し、FLOORデータ判定
				if (SingletonBehavior<MapManager>.Instance.isRoomEnable(exObjectData.FloorId1.ToString()) ||
					SingletonBehavior<MapManager>.Instance.isRoomEnable(exObjectData.FloorId2.ToString())) {

					objectElem.Visible = true;
					objectElem.Play = false;
					// The frame follows the control mode recorded for the object; with no record,
					// the default frame is used. An unmatched mode leaves the current frame.
					if (SingletonBehavior<MapManager>.Instance.MapExObjectDataList.ContainsKey(element.Name)) {
						switch (SingletonBehavior<MapManager>.Instance.MapExObjectDataList[element.Name]) {
							case fsm.MapExObject.ControlTypes.Default:
								objectElem.PlayFrame = exObjectData.DefaultFrame;
								break;
							case fsm.MapExObject.ControlTypes.Mode1:
								objectElem.PlayFrame = exObjectData.Mode1Frame;
								break;
							case fsm.MapExObject.ControlTypes.Mode2:
								objectElem.PlayFrame = exObjectData.Mode2Frame;
								break;
							default:
								break;
						}
					} else {
						objectElem.PlayFrame = exObjectData.DefaultFrame;
					}
				} else {
					objectElem.Visible = false;
					continue;
				}

			}
		}
		/// <summary>
		/// Both containers go fully transparent on close.
		/// </summary>
		protected override void onClose() {
			Float4 PanelOuterColor = new Float4(0, 0, 0, 0);
			if ( _MapHitContainer != null) {
				_MapHitContainer.ColorScale = PanelOuterColor;
			}
			
			if ( _MapMoveContainer != null) {
				_MapMoveContainer.ColorScale = PanelOuterColor;
			}
		}

		protected override void onClosed() {
		}


		protected override void onOpenUpdate() {
			MapOffset = SingletonBehavior<MapManager>.Instance.getMapDataFromAssetName(GameObject.Name).Offset;
			setPlayerIcon();
			_MainTween.update();
			_HitTween.update();

			//マップが閉じていたら、強制的に閉じる
			if (!SingletonBehavior<MapManager>.Instance.isOpen) {
				RequestClose = true;
			}
			if (_MapHitContainer != null) {
				setCenterCategory();
			}
			// Runs every frame, so the map follows MapManager.MapScrollPosition while open.
			setMapPosition();
		}

		/// <summary>
		/// True while the hit highlight is faded in, so each fade starts only once per change.
		/// </summary>
		bool _animFlag;
		/// <summary>
		/// Only sheets with Order 0 take part. A hit rectangle that strictly contains the mask
		/// centre adds this sheet's category to the manager. With a mask at x 0 and width 800 the
		/// centre is 400, so a panel at x 300 with width 200 qualifies.
		/// </summary>
		private void setCenterCategory() {
			if ( _MapData.Order != 0) {
				return;
			}

			for (var _element = _MapHitContainer.Child; _element != null; _element = _element.Next) {
				var _panel = getGUIElement<via.gui.Rect>("/main/map_container/map_scale_container/hit/" + _element.Name);
				if (_panel.GlobalPosition.x < _MaskPosition.x + _MaskSize.x / 2 && _panel.GlobalPosition.x + _panel.Size.w > _MaskPosition.x + _MaskSize.x / 2
					&& _panel.GlobalPosition.y < _MaskPosition.y + _MaskSize.y / 2 && _panel.GlobalPosition.y + _panel.Size.h > _MaskPosition.y + _MaskSize.y / 2) {
					int category = (int)Enum.Parse(typeof(MapManager.MapCategoryDef), _MapData.Category);
					SingletonBehavior< MapManager>.Instance.addCenterCategory(category);
				}

				// The highlight fades to alpha 0.2 over 0.3 s when the category becomes current,
				// and back to zero when it stops; the overlay stays visible at alpha 0.
				if (isInCurrentCategory()) {
					if (!_animFlag) {
						_animFlag = true;
						Float4 PanelOuterColor = new Float4(1, 1, 1, 0.2f);
						_HitTween.colorTo(PanelOuterColor, 0.3f, Easing.OutCubic, null);
						_MapHitContainer.Visible = true;
					}
				} else if (_animFlag) {
					_animFlag = false;
					Float4 PanelOuterColor = new Float4(0, 0, 0, 0);
					_HitTween.colorTo(PanelOuterColor, 0.3f, Easing.OutCubic, null);
				}
			}
		}

		private bool isInCurrentCategory() {
			// Compares this sheet's category string with the enum name of the manager's current
			// category.
			return _MapData.Category == ((MapManager.MapCategoryDef)SingletonBehavior<MapManager>.Instance.CurrentCategory).ToString();
		}

		public void setMapPosition(bool stickFlg = false) {
			// Places the map so that the scroll position sits at the mask centre. Offset (100,50),
			// mask (800,600) and scroll (30,20) give (270,230).
			vec3 f = new vec3(-MapOffset.x + _MaskSize.x / 2, -MapOffset.y + _MaskSize.y / 2, 0);
			_MapMoveContainer.Position = f - SingletonBehavior<MapManager>.Instance.MapScrollPosition;
			if (_MapHitContainer != null) {
				// The hit overlay is kept aligned with the map body.
				_MapHitContainer.Position = _MapMoveContainer.Position;
			}
		}

		//案内情報のアニメーション停止処理
		public void disableGuideIcon() {
			endGuideIcon("");
		}
		}

}
