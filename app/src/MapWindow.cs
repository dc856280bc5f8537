/*
 * Map menu window whose behaviour on open depends on Mode, which must be set before opening. FRAME
 * looks up and caches the legend, loading, map name and floor display panels. BG only sets the
 * segment order, and MAPIMAGE does nothing. Public setters update legend items, the loading
 * indicator, the map name and the floor buttons. Switching to another sheet or closing the parent
 * is refused while MapManager.IsOpening. changeFloorDisp records CurrentFloorCount, which onClose
 * later uses to reset the same floor panels.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using debug = via.debug;

namespace app
{
	public class MapWindow : MenuBase,ITabMenu
	{
        private Panel _LegendPanel = null;
        private Panel _LoadingPanel = null;
        private Panel _FloorDispPanel = null;
        private Text _MapName = null;

        /// <summary>
        /// Number of floor panels filled by the last changeFloorDisp call; onClose walks exactly
        /// this many panels.
        /// </summary>
        private int CurrentFloorCount = 0;
        public MapManager.SheetMode Mode { get; set; }


        /// <summary>
        /// pos picks the legend slot panel "item"+pos, and a missing slot is ignored. A LegendType
        /// other than None is shown as a stopped animation frame equal to its enum value. None
        /// hides the slot. The slot text takes the message from MapManager.legendMessage and falls
        /// back to Guid.Empty when the legend has no entry.
        /// </summary>
        public void setLegend(MapManager.LegendType legend, int pos)
        {
            Panel itemRoot = getGUIElement<Panel>("/c_map/legend/legend_container/item"+ pos);
            if (itemRoot == null)
                return;

            if (legend != MapManager.LegendType.None)
            {
                itemRoot.Visible = true;
                // The enum value is cast to a frame index, so each LegendType must line up with a
                // frame of the item animation.
                itemRoot.PlayFrame = (float)legend;
                itemRoot.Play = false;
            }else
            {
                itemRoot.Visible = false;
            } 
            Text legendText = getGUIElement<Text>("/c_map/legend/legend_container/item" + pos + "/m_name");
            if (legendText == null)
                return;

            if (SingletonBehavior<MapManager>.Instance.legendMessage.TryGetValue(legend, out Guid msgId))
                legendText.MessageId = msgId;
            else
                legendText.MessageId = Guid.Empty;
        }

        //階層、Info2切り替え時に挙動を決定する
        public bool isCanSwitch()
        {
            return true;
        }
        //別シートへ切り替える時の挙動
        public bool isCanSwitch2Anoter()
        {
            return !SingletonBehavior<MapManager>.Instance.IsOpening;
        }

        //親ウインドウが閉じるか
        public bool isCanParentClose()
        {
            return !SingletonBehavior<MapManager>.Instance.IsOpening;
        }

        protected override void onStart()
        {
        }


        protected override void onOpen()
        {
            // Cleared on every open so that a RequestClose set earlier, for example by
            // MenuHandle.requestClose or MenuHolder.allMenuClose, does not close this new session.
            this.RequestClose = false;
            switch (Mode)
            {
                case MapManager.SheetMode.FRAME:
                    setSegment(GUISegmentOrder.TitleMenu);
                    // Unlike the other panels, the legend panel is fetched again on every FRAME
                    // open. It starts in the DISABLE state until setEnableLegendPanel(true) is
                    // called.
                    _LegendPanel = getGUIElement<Panel>("/c_map/legend");
                    setEnableLegendPanel(false);
                    if (_LoadingPanel == null)
                        _LoadingPanel = getGUIElement<Panel>("/c_map/loading/a_loading");
                    if (_MapName == null)
                        _MapName = getGUIElement<Text>("/c_map/c_map_name/map_name");
                    // The map name is taken from MapManager when the window opens; changeMapName
                    // can replace it later.
                    if (_MapName != null)
                        _MapName.MessageId = SingletonBehavior<MapManager>.Instance.getAreaNameMessageId();
                    if (_FloorDispPanel == null)
                        _FloorDispPanel = getGUIElement<Panel>("/c_map/floor_disp");
                    // Each FRAME open starts with the loading indicator hidden; enableLoading
                    // shows it.
                    disableLoading();
                    break;

                case MapManager.SheetMode.BG:
                    setSegment(GUISegmentOrder.MapBg);
                    break;

                case MapManager.SheetMode.MAPIMAGE:
                    break;
            }
        }
       
        protected override void onOpenUpdate()
        {
        }
        protected override void onClose()
        {
            base.onClose();

            // Panels floor0 to floor(CurrentFloorCount-1) go back to DEFAULT, which clears any
            // FOCUS or UNFOCUS state set by changeFloorDisp. If changeFloorDisp was never called,
            // the count is 0 and nothing runs.
            for (int i = (CurrentFloorCount-1); i >= 0; i-- )
            {
                Panel panel = getGUIElement<Panel>("/c_map/floor_disp/floor" + i.ToString());
                panel.Play = true;
                panel.PlayState = "DEFAULT";
            }
        }
        public void setEnableLegendPanel(bool enable)
        {
            if (_LegendPanel == null)
                return;

            // Only the state name changes; Play is left false, so the panel shows that state
            // without playing it.
            _LegendPanel.PlayState = (enable ? "DEFAULT" : "DISABLE");
            _LegendPanel.Play = false;
        }
        
        public void setPlayerControll(bool isEnable)
        {
            // Both flags use the "MapSheet" key, so the same key must be used to restore player
            // and camera control.
            setPlayerOperatableFlag(isEnable, "MapSheet");
            setCameraOperatableFlag(isEnable, "MapSheet");
        }
        
        public void setGuideIcon()
        {
            GuideIcon.SettingData data;
            {
                String chapter = DranodexUtil.getCurrentChapterName();
                // Chapter3 uses guide14, and every other chapter name uses guide13.
                if (chapter == "Chapter3")
                {
                    data = new GuideIcon.SettingData("guide14", Guid.Empty);
                }else
                {
                    data = new GuideIcon.SettingData("guide13", Guid.Empty);
                }
            }

            this.startGuideIcon(data, "Map");
            
        }
        public void disableGuideIcon(string key="")
        {
            this.endGuideIcon(key);
        }
        public void enableLoading()
        {
            if(_LoadingPanel != null)
                _LoadingPanel.Visible = true;
        }
        public void disableLoading()
        {
            if(_LoadingPanel != null)
                _LoadingPanel.Visible = false;
        }

        public void changeMapName(Guid Message)
        {
            // An empty message id is ignored, so the current map name stays on screen.
            if (_MapName == null || Message == Guid.Empty)
                return;
            _MapName.MessageId = Message;
        }
        /// <summary>
        /// Fills one floor panel per entry in FloorList. The lowest floor goes to floor0 because
        /// the list is sorted first, and the floor equal to MapManager.CurrentLevel is focused. An
        /// empty list only resets CurrentFloorCount to 0.
        /// </summary>
        public void changeFloorDisp(List<int> FloorList, bool useShipLevel = false)
        {
            debug.traceLine("changeFloorDisp:FloorList.Count:" + FloorList.Count.ToString());
            CurrentFloorCount = FloorList.Count;
            if (CurrentFloorCount <= 0)
                return;

            // Normal labels are read at index floor+5. Floor -2 gives Map_floor_000, floor 0 gives
            // Map_floor_002 and floor 3 gives Map_floor_005. Floors -5 to -3 use
            // Map_ship_Floor_006, so only floors -5 to 3 have a label.
            List<Guid> lvMessage = new List<Guid>() {MsgID.Map_ship_Floor_006, MsgID.Map_ship_Floor_006, MsgID.Map_ship_Floor_006,MsgID.Map_floor_000,MsgID.Map_floor_001,MsgID.Map_floor_002,MsgID.Map_floor_003,MsgID.Map_floor_004,MsgID.Map_floor_005};
            // Ship labels are read with the floor value as the index. Floor 0 gives
            // Map_ship_Floor_006 and floors 1 to 6 give Map_ship_Floor_000 to _005.
            List<Guid> shipLvMessage = new List<Guid>() { MsgID.Map_ship_Floor_006, MsgID.Map_ship_Floor_000, MsgID.Map_ship_Floor_001, MsgID.Map_ship_Floor_002, MsgID.Map_ship_Floor_003, MsgID.Map_ship_Floor_004, MsgID.Map_ship_Floor_005 };
            // Sorts the caller's list in place. For example, [2,0,1] becomes [0,1,2], so panel
            // floor0 shows floor 0.
            FloorList.Sort();
            
            // The floor selector appears only when there are two or more floors. Its state name
            // encodes the count: three floors give "type2".
            _FloorDispPanel.Visible = (CurrentFloorCount > 1);
            _FloorDispPanel.PlayState = "type"+(CurrentFloorCount-1).ToString();

            debug.traceLine("changeFloorDisp:_FloorDispPanel.PlayState:" + _FloorDispPanel.PlayState);
            for (int i = (CurrentFloorCount - 1); i >= 0; i--)
            {
                Panel panel = getGUIElement<Panel>("/c_map/floor_disp/floor"+ i.ToString());

                if (panel != null)
                {
                    
                    var nameText = getGUIElement<Text>("/c_map/floor_disp/floor" + i.ToString() + "/m_name");
                    if (useShipLevel)
                    {
                        nameText.MessageId = shipLvMessage[FloorList[i]];
                    }
                    else
                    {
                        nameText.MessageId = lvMessage[FloorList[i] + 5];
                    }

                    // Only the current level is focused. A panel left in SELECT is moved to
                    // UNFOCUS, and every other panel keeps its state.
                    if (FloorList[i] == SingletonBehavior<MapManager>.Instance.CurrentLevel)
                    {
                        debug.traceLine("changeFloorDisp:FOCUS:" + (FloorList[i]).ToString()+" i:"+i.ToString());
                        panel.Play = true;
                        panel.PlayState = "FOCUS";
                    }
                    else if (panel.PlayState == "SELECT")
                    {
                        panel.Play = true;
                        panel.PlayState = "UNFOCUS";
                    }
                }
            }
        }
	}
}
