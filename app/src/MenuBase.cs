/*
 * Base behaviour that runs a GUI menu's open and close lifecycle for its subclasses. The sealed
 * awake and start build the GUI controller, disable it and optionally open it. open enables the
 * GUI, turns on update and drawing, fades the view in and calls onOpen; close fades it out and
 * calls onClose. The closing step, closed, runs when the view reports its DISABLE state, or on
 * destroy, and switches everything off. lateUpdate handles requested closes, the open-update
 * delay, the auto-close timer and HUD-option syncing.
 */
namespace app
{
using System;
    using System.Collections.Generic;
    using via.gui;

    [via.attribute.MenuCategoryAttribute("Behavior/UI/")]
    public class MenuBase : via.Behavior
    {
        /// <summary>
        /// Created in setup during awake. open, fadein and getGUIElement use it directly, so they
        /// need awake to have run first.
        /// </summary>
        protected GUIController GUIControl;
        
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("start時にopenさせる。シーンにメニューのGameObjectを直配置してる時のみに使用する事。")]
        private bool IsOpenWhenStart;
        
        private bool _RequestClose;
        
        public System.Boolean RequestClose
        {
            get
            {
                return _RequestClose;
            }
            set
            {
                _RequestClose = value;
            }
        }
        
        [via.attribute.DataMemberAttribute]
        private System.String PanelElementPath;
        
        [via.attribute.HideAttribute]
        public via.gui.Panel PanelElement;
        
        public System.Boolean IsEnableKeyInput
        {
            get;
            set;
        }
        
        public System.Boolean IsOpen
        {
            get
            {
                return _IsOpen;
            }
        }
        
        public System.Boolean IsClosed
        {
            get;
            private set;
        }
        
        /// <summary>
        /// The play state that autoDispEnd applies to the view after closing; an empty string skips
        /// it.
        /// </summary>
        [via.attribute.HideAttribute]
        public System.String DispEndPlayState;
        
        public MenuHandle MenuHandle
        {
            get
            {
                return this._MenuHandle;
            }
            set
            {
                this._MenuHandle = value;
            }
        }
        
        [via.attribute.HideAttribute]
        public System.Boolean IsUseDispTimer;
        
        [via.attribute.HideAttribute]
        public System.Single DispTimer;
        
        /// <summary>
        /// Subclasses return true to follow the menu manager's HUD display option. lateUpdate then
        /// keeps the GUI's enabled state in sync, and switchEnableGUIBehavior refuses to enable the
        /// GUI while the option is off.
        /// </summary>
        protected virtual System.Boolean IsOptionHUDOff
        {
            get
            {
                return false;
            }
        }
        
        protected virtual System.Boolean IsDipHUDOff
        {
            get
            {
                return false;
            }
        }
        
        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("3DVR時に非表示にする？")]
        private System.Boolean IsHideWhen3DVrMode;
        
        private MenuHandle _MenuHandle;
        
        private System.Boolean _IsFinishedSetup;
        
        private System.Boolean _IsOpen;
        
        /// <summary>
        /// Used only as the lock object that open and close share.
        /// </summary>
        private List<via.GameObject> _GameObjList;
        
        /// <summary>
        /// Seconds after open before onOpenUpdate starts being called; open sets it to 0.2.
        /// </summary>
        private System.Single _OpenUpdateWaitCount;
        
        private System.Boolean _IsEnableClosedTimer;
        
        private System.Single _ClosedTimer;
        
        private VrGui _VrGuiBehavior;
        
        public VrGui VrGuiBehavior
        {
            get
            {
                return _VrGuiBehavior;
            }
        }
        
        protected System.Boolean NoFadeInWhenAlreadyOpen
        {
            get;
            set;
        }
        
        public System.Boolean IsFinishedSetup
        {
            get
            {
                return _IsFinishedSetup;
            }
            private set
            {
                _IsFinishedSetup = value;
            }
        }
        
        public void setSegment(GUISegmentOrder segmentOrder)
        {
        // The enum value is passed through Int32 before it becomes the component's UInt32 segment.
        GUIControl.Component.Segment = (System.UInt32)((System.Int32)segmentOrder);
        }
        
        public void open()
        {
        lock (_GameObjList)
        {
            RequestClose = false;
            switchEnableGUIBehavior(GUIControl, true);
            resetAutoClose();
            via.gui.GUISystem.refreshText();
            GameObject.UpdateSelf = true;
            // Menus flagged to hide in 3D VR mode are opened with drawing off, but they still
            // update.
            if (IsHideWhen3DVrMode && VrGui.is3DVrMode())
            {
                GameObject.DrawSelf = false;
            }
            else
            {
                GameObject.DrawSelf = true;
            }
            _IsOpen = true;
            IsEnableKeyInput = true;
            IsClosed = false;
            _IsEnableClosedTimer = false;
            _ClosedTimer = 0;
            _OpenUpdateWaitCount = 0.2f;
            // fadein is forced unless a subclass set NoFadeInWhenAlreadyOpen; in that case a view
            // that is already open is not restarted.
            fadein(!NoFadeInWhenAlreadyOpen);
            onOpen();
            if (_VrGuiBehavior)
            {
                _VrGuiBehavior.notifyMenuOpen();
            }
        }
        }
        
        public void close()
        {
        lock (_GameObjList)
        {
            RequestClose = false;
            _IsOpen = false;
            // Closing only starts the view's fade-out. IsClosed stays false and drawing stays on
            // until closed runs on the DISABLE state.
            fadeout();
            onClose();
            if (_VrGuiBehavior)
            {
                _VrGuiBehavior.notifyMenuClose();
            }
            _ClosedTimer = 0;
        }
        }
        
        public void autoClose(System.Single time)
        {
        // lateUpdate counts this timer down, and a later open clears it through resetAutoClose.
        IsUseDispTimer = true;
        DispTimer = time;
        }
        
        public void setDraw(System.Boolean isDraw)
        {
            if (IsHideWhen3DVrMode && VrGui.is3DVrMode())
            {
                isDraw = false;
            }
        GameObject.DrawSelf = isDraw;
        }
        
        public sealed override void awake()
        {
            base.awake();
            _VrGuiBehavior = GameObject.getComponent<VrGui>();
        // IsClosed starts true, so a menu that is never opened reads as closed.
        IsClosed = true;
        // setup runs before onAwake, so subclass onAwake code can already use GUIControl and
        // getGUIElement.
        setup();
        onAwake();
        }
        
        public sealed override void start()
        {
            base.start();
            onStart();
            if (IsOpenWhenStart)
            {
                open();
            }
            // IsFinishedSetup turns true only after onStart and any automatic open have finished.
            IsFinishedSetup = true;
        }
        
        public sealed override void lateUpdate()
        {
            base.lateUpdate();
            if (IsOptionHUDOff)
            {
                updateOptionDisplayHUD();
            }

            if (_IsOpen)
            {
                // A close request is handled here, on the next late update rather than when it was
                // set, and it takes the place of that frame's onOpenUpdate.
                if (_RequestClose)
                {
                    close();
                }
                else
                {
                    if (_OpenUpdateWaitCount <= 0)
                    {
                        onOpenUpdate();
                    }
                    else
                    {
                        _OpenUpdateWaitCount -= via.Application.ElapsedSecond;
                    }
                }
            }

            // Example: autoClose(3) sets DispTimer to 3. After about 3 s of frames the timer
            // disarms and raises RequestClose, which the open branch above turns into close on the
            // following frame.
            if (IsUseDispTimer)
            {
                DispTimer -= via.Application.ElapsedSecond;
                if (DispTimer <= 0)
                {
                    IsUseDispTimer = false;
                    RequestClose = true;
                }
            }

            if (!_IsOpen && _IsEnableClosedTimer)
            {
                _ClosedTimer -= via.Application.ElapsedSecond;
                if (_ClosedTimer <= 0)
                {
                    closed();
                }
            }
            onLateUpdate();
        }
        
        public override void onDestroy()
        {
            if (IsOpen)
            {
                // closed is called directly rather than waiting for the view's DISABLE state, so
                // onClosed still runs during destruction.
                close();
                closed();
            }
        }
        
        public virtual void onDisableMessage()
        {
            if (IsOpen)
            {
                // Unlike onDestroy, this only starts the close and leaves closed to the view's
                // state callback.
                close();   
            }
        }
        
        protected virtual void onAwake()
        {
        }
        
        protected virtual void onStart()
        {
        }
        
        protected virtual void onOpen()
        {
        }
        
        protected virtual void onClose()
        {
        }
        
        protected virtual void onClosed()
        {
        }
        
        protected virtual void onOpenUpdate()
        {
        }
        
        protected virtual void onLateUpdate()
        {
        }
        
        private void setup()
        {
            if (GUIControl == null)
            {
                GUIControl = new GUIController(GameObject);
            }
            if (GUIControl != null)
            {
                if (PanelElement == null)
                {
                    if (!string.IsNullOrEmpty(PanelElementPath))
                    {
                        PanelElement = getGUIElement<via.gui.Panel>(PanelElementPath);
                    }
                }
                // The GUI starts disabled, and the StateFinished handler is attached once here so
                // that closed can follow each fade-out.
                switchEnableGUIBehavior(GUIControl, false);
                GUIControl.Component.View.StateFinished += stateFinished;
            }
        }
        
        private void closed()
        {
            // This is the final step of a close. Besides calling onClosed, it disables the GUI and
            // stops the object's update and drawing, which open restores.
            IsClosed = true;
            _IsEnableClosedTimer = false;
            _ClosedTimer = 0;
            onClosed();
            switchEnableGUIBehavior(GUIControl, false);
            GameObject.UpdateSelf = false;
            GameObject.DrawSelf = false;
        }
        
        protected void switchEnableGUIBehavior(GUIController guiCtrl, System.Boolean isEnable)
        {
            if (guiCtrl == null)
            {
                return;
            }
            // When the subclass follows the HUD option and that option is off, any request to
            // enable becomes a disable.
            if (IsOptionHUDOff && !SingletonBehavior<MenuManager>.Instance.isOptionDisplayHUD)
            {
                isEnable = false;
            }
        guiCtrl.Component.Enabled = isEnable;
        }
        
        private void fadein(System.Boolean isForceOpen = true)
        {
            // With isForceOpen false, an already open view is left as it is; otherwise open is
            // called on the view again.
            if (!isForceOpen && GUIControl.Component.View.Open)
            {
                return;
            }
        GUIControl.Component.View.open();
        }
        
        private void fadeout()
        {
            if (GUIControl && GUIControl.Component && GUIControl.Component.View)
            {
                GUIControl.Component.View.close();   
            }
        }
        
        private void stateFinished(via.gui.Control control)
        {
            // Only state changes of the view itself count, and only the DISABLE play state
            // finishes the close.
            if (GUIControl.Component.View == control)
            {
                if (!string.IsNullOrEmpty(control.PlayState))
                {
                    if (control.PlayState == "DISABLE")
                    {
                        closed();
                    }
                }
            }
        }
        
        private void resetAutoClose()
        {
        IsUseDispTimer = false;
        DispTimer = 0;
        }
        
        private void autoDispEnd()
        {
            close();
            if (DispEndPlayState != "" && GUIControl.Component.View != null)
            {
                GUIControl.Component.View.PlayState = DispEndPlayState;
            }
        }
        
        protected void pauseGame(System.Boolean isPause)
        {
            if (isPause)
            {
                GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
            }
            else
            {
                GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
            }
        }
        
        public void setPlayerOperatableFlag(System.Boolean flag, System.String key = "")
        {
            key = getGuideKey(key);
            SingletonBehavior<MenuManager>.Instance.setPlayerOperatableFlag(flag, key);
        }
        
        public void setCameraOperatableFlag(System.Boolean flag, System.String key = "")
        {
            key = getGuideKey(key);
            SingletonBehavior<MenuManager>.Instance.setCameraOperatableFlag(flag, key);
        }
        
        protected void startGuideIcon(GuideIcon.SettingData setting, System.String key = "")
        {
            System.Int32 index, callIconIndex;
        getGuideVrTrackParamIndex(out index, out callIconIndex);
        key = getGuideKey(key);
        setting.VrTrackParamIndex = index;
        setting.CallIconVrTrackParamIndex = callIconIndex;
        SingletonBehavior<MenuManager>.Instance.openGuideIcon(setting, key);
        }
        
        protected void endGuideIcon(System.String key = "")
        {
        key = getGuideKey(key);
        SingletonBehavior<MenuManager>.Instance.closeGuideIcon(key);
        }
        
        
        private System.String getGuideKey(System.String key)
        {
            // An empty or whitespace key falls back to the GameObject name, so by default every
            // call from one menu uses the same key.
            if (string.IsNullOrWhiteSpace(key))
            {
                return GameObject.Name;
            }
            return key;
        }
        
        private void getGuideVrTrackParamIndex(out System.Int32 guideIndex, out System.Int32 guideCallIconIndex)
        {
        // Both indexes default to 0 when there is no VR behaviour or no active tracking parameter.
        guideIndex = 0;
        guideCallIconIndex = 0;
            if (_VrGuiBehavior != null)
            {
                var trackParam = _VrGuiBehavior.getActiveTrackingParam();
                if (trackParam != null)
                {
                    guideIndex = trackParam.GuideTrackParamIndex;
                    guideCallIconIndex = trackParam.GuideCallIconTrackParamIndex;
                }
            }
        }
        
        private void updateOptionDisplayHUD()
        {
            if (GUIControl == null)
            {
                return;
            }
            // Acts only when the GUI's enabled state differs from the HUD option. It then enables
            // the GUI only if the option is on and the menu is open.
            if (GUIControl.Component.Enabled != SingletonBehavior<MenuManager>.Instance.isOptionDisplayHUD)
            {
                switchEnableGUIBehavior(GUIControl, SingletonBehavior<MenuManager>.Instance.isOptionDisplayHUD && IsOpen);
            }
        }
        
        public via.gui.Panel initPanelElement(System.String panelPath)
        {
            return getGUIElement<via.gui.Panel>(panelPath);
        }
        
        public via.gui.Text initTextElement(System.String textPath)
        {
            return getGUIElement<via.gui.Text>(textPath);
        }
        
        public via.gui.Rect initRectElement(System.String rectPath)
        {
            return getGUIElement<via.gui.Rect>(rectPath);
        }
        
        
        protected T getGUIElement<T>(System.String path) where T : via.gui.PlayObject
        {
            var play = GUIControl.getObject<T>(path);
            return play;
        }
        
        public void setPlayStatePanel(System.String playstate)
        {
    setPlayStatePanel(PanelElement, playstate);
        }
        
        protected void setPlayStatePanel(via.gui.Panel panelElem, System.String playstate, System.Boolean resetframe = false)
        {
            // With resetframe true, playback restarts from frame 0; a null panel is ignored.
            if (panelElem != null)
            {
                panelElem.PlayState = playstate;
                if (resetframe)
                {
                    panelElem.PlayFrame = 0;
                }
                panelElem.Play = true;
            }
        }
        
        
        protected System.String getPlayStatePanel(via.gui.Panel panelElem)
        {
            if (panelElem != null)
            {
                return panelElem.PlayState;
            }
            // A null panel yields an empty string rather than null.
            return String.Empty;
        }
        
        protected System.Int32 getCutinVrTrackParamIndex()
        {
            // Falls back to index 0 when there is no VR behaviour or no active tracking parameter.
            if (VrGuiBehavior == null)
            {
                return 0;
            }
            var trackParam = VrGuiBehavior.getActiveTrackingParam();
            if (trackParam == null)
            {
                return 0;
            }
            return trackParam.CutinTrackParamIndex;
        }

        public MenuBase()
        {
            // DispTimer starts at 1 s, but it counts down only once autoClose or the
            // IsUseDispTimer flag arms it.
            this.DispTimer=1f;
            this.PanelElementPath="";
            this._GameObjList=new System.Collections.Generic.List<via.GameObject>();
        }
        
    }
}
