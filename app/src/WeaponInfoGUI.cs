/*
 * Shows the held weapon's loaded and stocked ammo and its bullet mode on the HUD. setWeapon stores
 * the weapon and item, picks the InfoSetting whose Type matches the item's WeaponInfoType,
 * rebuilds the GUI element caches from that setting's paths, and refreshes the display. While
 * open, onOpenUpdate refreshes the counts and the per-type sub-mode panels each frame and runs a
 * display timer that requests close when it expires. Counts use -1 for unknown, shown as "??", and
 * int.MaxValue for unlimited ammo, shown as the infinity message. A second panel shows another
 * bullet type the gun holds when that type has rounds loaded or in stock.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.gui;

namespace app
{
    public class WeaponInfoGUI : MenuBase
    {
        /// <summary>
        /// 武器情報設定
        /// </summary>
        [DataMember, Description("武器情報設定")]
        private List<InfoSetting> _Settings = new List<InfoSetting>();

        /// <summary>
        /// 表示時間(1f = 1秒)
        /// </summary>
        [DataMember, Description("表示時間(1f = 1秒)")]
        private float _DispTime = 30f;

        /// <summary>
        /// Created in onStart from the fixed path "c_type"; changeWeaponInfoType writes to its
        /// Element, so setWeapon relies on onStart having run.
        /// </summary>
        private GUIElementCache<via.gui.Panel> _WeaponTypePanel;

        /// <summary>
        /// This and the caches below are rebuilt by setupWeaponInfo from the current setting's
        /// paths; each is null when its path is empty or no setting matches.
        /// </summary>
        private GUIElementCache<via.gui.Panel> _WeaponRootPanel;
        private GUIElementCache<via.gui.Text> _LoadNumText;
        private GUIElementCache<via.gui.Text> _StackNumText;
        private GUIElementCache<via.gui.Panel> _SubModePanel;

        private GUIElementCache<via.gui.Panel> _SubBulletWeaponRootPanel;
        private GUIElementCache<via.gui.Text> _SubBulletLoadNumText;
        private GUIElementCache<via.gui.Text> _SubBulletStackNumText;
        private GUIElementCache<via.gui.Panel> _SubBulletSubModePanel;

        /// <summary>
        /// Selects the per-type sub-mode update and whether the timer may close the menu.
        /// </summary>
        private WeaponInfoType _NowWeaponInfoType;

        /// <summary>
        /// Null when no setting matches the current type or the match has Type Nothing.
        /// </summary>
        private InfoSetting _NowInfoSetting;

        private Item _ItemBehavior;

        private Weapon _WeaponBehavior;

        /// <summary>
        /// Seconds left before auto-close; only resetRemainDispTimer refills it, so setWeapon alone
        /// does not restart the timer.
        /// </summary>
        private float _DispTimeCounter;

        protected override bool IsOptionHUDOff
        {
            get
            {
                return true;
            }
        }

        protected override bool IsDipHUDOff
        {
            get
            {
                return true;
            }
        }

        public void setWeapon(Weapon weapon, Item item)
        {
            _ItemBehavior = item;
            _WeaponBehavior = weapon;

            // item must be non-null here; a null ItemData maps to Nothing.
            var newInfoType = getWeaponInfoType(item.ItemData);

            // The type change runs first so the element caches exist before updateGUIElement
            // writes the counts into them.
            changeWeaponInfoType(newInfoType);

            updateGUIElement();
        }

        public void resetRemainDispTimer()
        {
            // With the default _DispTime of 30, the menu stays about 30 seconds before auto-close.
            _DispTimeCounter = _DispTime;
        }

        protected override void onStart()
        {
            setSegment(GUISegmentOrder.WeaponInfo);

            _WeaponTypePanel = new GUIElementCache<via.gui.Panel>("c_type", GUIControl);
        }

        protected override void onOpen()
        {

        }

        protected override void onClose()
        {

        }

        protected override void onClosed()
        {
        }

        protected override void onOpenUpdate()
        {
            // Counts are written before the per-type panels; the sub-bullet mode update only acts
            // when the sub panel is not in DISABLE.
            updateGUIElement();

            updateEachWeapon(_NowWeaponInfoType);

            // Only the chain saw type skips the countdown. Close is requested once the counter
            // drops below zero, so a value of exactly 0 does not close yet.
            if (isAutoClose())
            {
                _DispTimeCounter -= via.Application.ElapsedSecond;

                if (_DispTimeCounter < 0.0f)
                {
                    // 時間到、読み込む表示を閉じる。
                    RequestClose = true;
                }
            }
        }

        private void changeWeaponInfoType(WeaponInfoType type)
        {
            // 今補助情報を出しているものはすべて消す
            if (_SubBulletWeaponRootPanel != null && _SubBulletWeaponRootPanel.Element != null && _SubBulletWeaponRootPanel.Element.PlayState != "DISABLE")
            {
                // The old sub-bullet panel is hidden before setupWeaponInfo replaces the cache,
                // since after that the old element is no longer referenced.
                _SubBulletWeaponRootPanel.Element.PlayState = "DISABLE";
            }

            _NowWeaponInfoType = type;

            // 現在の武器種別の情報を再登録する
            setupWeaponInfo(_NowWeaponInfoType);

            // 武器種の情報を出す
            if (_NowInfoSetting != null)
            {
                // Plays the setting's TypeStateName on the "c_type" panel; "NOTHING" is used when
                // no setting applies.
                _WeaponTypePanel.Element.PlayState = _NowInfoSetting.TypeStateName;
            }
            else
            {
                _WeaponTypePanel.Element.PlayState = "NOTHING";
            }

            // 現在の武器の情報を書き換える
            updateEachWeapon(_NowWeaponInfoType);
        }

        private void updateGUIElement()
        {
            // -1 means unknown and is rendered as "??" by updateInfo.
            int maxLoad = -1;
            int nowLoad = -1;
            int nowStack = -1;

            // gun is non-null only when the current weapon is a WeaponGun.
            var gun = _WeaponBehavior ? _WeaponBehavior as WeaponGun : null;

            if (_WeaponBehavior != null && gun != null)
            {
                nowLoad = gun.loadNum;
                maxLoad = gun.maxLoadNum;
            }

            var inv = Inventory.getActivePlayerInventory();

            // unlimited状態かどうか
            var unlimited = false;

            if (inv != null && _WeaponBehavior != null)
            {
                unlimited = inv.hasUnlimitedAmmo();

                if (gun != null)
                {
                    // Unlimited ammo is reported as int.MaxValue, which updateInfo turns into the
                    // infinity message.
                    nowStack = unlimited ? int.MaxValue : inv.getTotalStackNum(gun.bulletItemDataID, false);
                }
                else
                {
                    // For non-gun weapons, only the chain saw fills the stack field, using
                    // engineCondition cast to int; other types keep -1.
                    switch (_NowWeaponInfoType)
                    {
                        case WeaponInfoType.ChainSaw:
                            var chainSaw = _WeaponBehavior as WeaponChainSaw;
                            if (chainSaw != null)
                            {
                                nowStack = (int)chainSaw.engineCondition;
                            }
                            break;
                    }
                }
            }

            // Runs even with no weapon, which shows "??" and plays DEFAULT on the root panel.
            updateInfo(_WeaponRootPanel, _LoadNumText, _StackNumText, nowLoad, nowStack, maxLoad);

            var subNowLoad = -1;
            var subNowStack = -1;
            var subMaxLoad = -1;

            // 2種類目の弾
            bool sub_active;
            if (gun)
            {
                // The sub-bullet max load reuses the gun's main maxLoadNum.
                var subBulletInfo = getSubBulletInfo(gun);
                if (subBulletInfo != null)
                {
                    subMaxLoad = gun.maxLoadNum;
                    subNowLoad = subBulletInfo.loadNum;

                    if (inv)
                    {
                        subNowStack = unlimited ? int.MaxValue : inv.getTotalStackNum(subBulletInfo.bulletItemDataID, false);
                    }
                    else
                    {
                        subNowStack = -1;
                    }

                    // どちらも - 表示でない場合
                    // つまり及を所有している場合は表示する
                    if (subNowLoad > 0 || subNowStack > 0)
                    {
                        sub_active = true;
                    }
                    else
                    {
                        sub_active = false;
                    }
                }
                else
                {
                    sub_active = false;
                }
            }
            else
            {
                sub_active = false;
            }

            // 表示
            if (sub_active)
            {
                updateInfo(_SubBulletWeaponRootPanel, _SubBulletLoadNumText, _SubBulletStackNumText, subNowLoad, subNowStack, subMaxLoad);
            }
            else if (_SubBulletWeaponRootPanel != null && _SubBulletWeaponRootPanel.Element != null && _SubBulletWeaponRootPanel.Element.PlayState != "DISABLE")
            {
                _SubBulletWeaponRootPanel.Element.PlayState = "DISABLE";
            }
        }

        // 現在のリロードモードでの弾以外の弾を取得
        private WeaponGun.BulletInfo getSubBulletInfo(WeaponGun gun)
        {
            if (gun == null)
            {
                return null;
            }

            // Returns the first entry whose bullet ID differs from the reload bullet; null when
            // every entry matches it.
            foreach (var info in gun.bulletInfoList)
            {
                // リロードモードで使用している弾でない場合
                if (info.bulletItemDataID != gun.bulletItemDataID)
                {
                    return info;
                }
            }

            // なし
            return null;
        }

        /// <summary>
        /// Each element is optional and skipped when its cache or Element is null. The root panel
        /// state follows loadNum: 0 gives EMPTY, a value equal to maxLoadNum gives FULL, and
        /// anything else, including -1, gives DEFAULT. With max 10, 10 gives FULL and 3 gives
        /// DEFAULT; 0 is checked first, so a max of 0 still gives EMPTY.
        /// </summary>
        private void updateInfo(GUIElementCache<via.gui.Panel> weaponRootPanel, GUIElementCache<via.gui.Text> loadNumText, GUIElementCache<via.gui.Text> stackNumText, int loadNum, int stackNum, int maxLoadNum)
        {
            if (loadNumText != null && loadNumText.Element != null)
            {
                if (loadNum != -1)
                {
                    loadNumText.Element.Message = loadNum.ToString();
                }
                else
                {
                    loadNumText.Element.Message = "??";
                }
            }

            if (stackNumText != null && stackNumText.Element != null)
            {
                // The infinity case switches to a message ID and the PanelNumber font; every other
                // value sets the font back to Number.
                if (stackNum == int.MaxValue)
                {
                    stackNumText.Element.MessageId = MsgID.Com_Infinity;
                    stackNumText.Element.FontSlot = FontSlot.PanelNumber;
                }
                else
                {
                    if (stackNum != -1)
                    {
                        stackNumText.Element.Message = stackNum.ToString();
                    }
                    else
                    {
                        stackNumText.Element.Message = "??";
                    }
                    stackNumText.Element.FontSlot = FontSlot.Number;
                }
            }

            if (weaponRootPanel != null && weaponRootPanel.Element != null)
            {
                if (loadNum != -1)
                {
                    string state;
                    if (loadNum == 0)
                    {
                        state = "EMPTY";
                    }
                    else if (loadNum == maxLoadNum)
                    {
                        state = "FULL";
                    }
                    else
                    {
                        state = "DEFAULT";
                    }

                    weaponRootPanel.Element.PlayState = state;
                }
                else
                {
                    weaponRootPanel.Element.PlayState = "DEFAULT";
                }
            }
        }

        private void setupWeaponInfo(WeaponInfoType wepInfoType)
        {
            // Infoと合致するデータを持つ設定を取得する
            InfoSetting targetSetting = null;
            // The first setting with a matching Type wins, and later duplicates are ignored.
            foreach (var setting in _Settings)
            {
                if (setting.Type == wepInfoType)
                {
                    targetSetting = setting;
                    break;
                }
            }

            // A setting whose Type is Nothing is treated like no match, and every element cache is
            // cleared.
            if (targetSetting == null || targetSetting.Type == WeaponInfoType.Nothing)
            {
                _NowInfoSetting = null;
                _WeaponRootPanel = null;
                _LoadNumText = null;
                _StackNumText = null;
                _SubModePanel = null;
                _SubBulletWeaponRootPanel = null;
                _SubBulletLoadNumText = null;
                _SubBulletStackNumText = null;
                _SubBulletSubModePanel = null;
                return;
            }

            _NowInfoSetting = targetSetting;

            _WeaponRootPanel = createGuiElemChache<via.gui.Panel>(targetSetting.WeaponRootPanelPath, GUIControl);
            _SubBulletWeaponRootPanel = createGuiElemChache<via.gui.Panel>(targetSetting.SubBulletWeaponRootPanelPath, GUIControl);

            _LoadNumText = createGuiElemChache<via.gui.Text>(targetSetting.LoadNumTextPath, GUIControl);
            _StackNumText = createGuiElemChache<via.gui.Text>(targetSetting.StackNumTextPath, GUIControl);
            _SubModePanel = createGuiElemChache<via.gui.Panel>(targetSetting.SubModePanelPath, GUIControl);

            _SubBulletLoadNumText = createGuiElemChache<via.gui.Text>(targetSetting.SubBulletLoadNumTextPath, GUIControl);
            _SubBulletStackNumText = createGuiElemChache<via.gui.Text>(targetSetting.SubBulletStackNumTextPath, GUIControl);
            _SubBulletSubModePanel = createGuiElemChache<via.gui.Panel>(targetSetting.SubBulletSubModePanelPath, GUIControl);
        }

        private GUIElementCache<T> createGuiElemChache<T>(string path, GUIController guiCtrl) where T : PlayObject
        {
            // An empty or null path yields a null cache, which callers treat as an absent element.
            if (String.IsNullOrEmpty(path))
            {
                return null;
            }

            return new GUIElementCache<T>(path, guiCtrl);
        }

        private WeaponInfoType getWeaponInfoType(ItemData itemData)
        {
            // itemData.WeaponSetting is read directly, so only a null itemData falls back to
            // Nothing.
            return itemData != null ? itemData.WeaponSetting.WeaponInfoType : WeaponInfoType.Nothing;
        }

        private void updateEachWeapon(WeaponInfoType wepInfoType)
        {
            switch (wepInfoType)
            {
                case WeaponInfoType.Gun:
                    updateGunCommon();
                    break;

                case WeaponInfoType.GrenadeLauncher:
                    updateGrenadeLauncher();
                    break;

                case WeaponInfoType.CircularSaw:
                    updateCircularSaw();
                    break;

                case WeaponInfoType.ChainSaw:
                    updateChainSaw();
                    break;

                // Burner has no sub-mode panel update.
                case WeaponInfoType.Burner:
                    break;

                default:
                    // 何もしない
                    break;
            }
        }

        private void updateGunCommon()
        {
            // Each per-type update repeats the type check, so calling it for another type does
            // nothing.
            if (_NowWeaponInfoType != WeaponInfoType.Gun)
            {
                return;
            }

            var gun = _WeaponBehavior as WeaponGun;

            if (_SubModePanel != null && _SubModePanel.Element != null)
            {
                if (gun == null)
                {
                    // A null gun returns here, before the sub-bullet section, but only when the
                    // sub-mode panel exists.
                    return;
                }

                // リロード用の弾から種別判定
                var bulletId = gun.bulletItemDataID;

                string subModeState;
                switch (bulletId)
                {
                    // Only "HandgunBulletL" maps to HARD; every other reload bullet ID maps to
                    // DEFAULT.
                    case "HandgunBulletL":
                        subModeState = "HARD";
                        break;

                    default:
                        subModeState = "DEFAULT";
                        break;
                }

                if (_SubModePanel.Element.PlayState != subModeState)
                {
                    _SubModePanel.Element.PlayState = subModeState;
                }
            }

            // 別種の弾
            if (_SubBulletWeaponRootPanel != null && _SubBulletWeaponRootPanel.Element != null && _SubBulletWeaponRootPanel.Element.PlayState != "DISABLE")
            {
                var subBulletInfo = getSubBulletInfo(gun);
                if (subBulletInfo != null)
                {
                    // 装弾データから、リロードモードで使用していない弾のIDから種別判定
                    string subBulletType = subBulletInfo.bulletItemDataID == "HandgunBulletL" ? "HARD" : "DEFAULT";

                    _SubBulletSubModePanel.Element.PlayState = subBulletType;
                }
            }
        }

        private void updateGrenadeLauncher()
        {
            if (_NowWeaponInfoType != WeaponInfoType.GrenadeLauncher)
            {
                return;
            }

            var gun = _WeaponBehavior as WeaponGun;

            if (_SubModePanel != null && _SubModePanel.Element != null)
            {
                if (gun == null)
                {
                    return;
                }

                string state = getGrenadeBulletStateName(gun.bulletItemDataID);

                _SubModePanel.Element.PlayState = state;
            }

            // 別種の弾
            if (_SubBulletWeaponRootPanel != null && _SubBulletWeaponRootPanel.Element != null && _SubBulletWeaponRootPanel.Element.PlayState != "DISABLE")
            {
                // gun can be null here when the sub-mode panel is absent; getSubBulletInfo then
                // returns null and nothing is played.
                var subBulletInfo = getSubBulletInfo(gun);
                if (subBulletInfo != null)
                {
                    string subState = getGrenadeBulletStateName(subBulletInfo.bulletItemDataID);
                    _SubBulletSubModePanel.Element.PlayState = subState;
                }
            }
        }

        private void updateCircularSaw()
        {
            if (_NowWeaponInfoType != WeaponInfoType.CircularSaw)
            {
                return;
            }

            var cutter = _WeaponBehavior as WpCircularSaw;
            if (cutter == null)
            {
                return;
            }

            if (_SubModePanel != null && _SubModePanel.Element != null)
            {
                // Circular saw and chain saw always play DEFAULT on the sub-mode panel when their
                // weapon cast succeeds.
                _SubModePanel.Element.PlayState = "DEFAULT";
            }
        }

        private void updateChainSaw()
        {
            if (_NowWeaponInfoType != WeaponInfoType.ChainSaw)
            {
                return;
            }

            var chainSaw = _WeaponBehavior as WeaponChainSaw;
            if (chainSaw == null)
            {
                return;
            }

            if (_SubModePanel != null && _SubModePanel.Element != null)
            {
                _SubModePanel.Element.PlayState = "DEFAULT";
            }
        }

        private bool isAutoClose()
        {
            // Only the chain saw stays open indefinitely; every other type, including Nothing,
            // auto-closes.
            switch (_NowWeaponInfoType)
            {
                case WeaponInfoType.ChainSaw:
                    return false;

                default:
                    return true;
            }
        }

        private string getGrenadeBulletStateName(string bulletItemDataId)
        {
            switch (bulletItemDataId)
            {
                case "FlameBulletS":
                    return "FIRE0";

                case "FlameBulletL":
                    return "FIRE1";

                case "AcidBulletS":
                    return "ACID0";

                case "AcidBulletL":
                    return "ACID1";

                // Unknown bullet IDs fall back to FIRE0, the same state as FlameBulletS.
                default:
                    return "FIRE0";
            }
        }

        [Serializable, DynamicDisplayName("Comment")]
        class InfoSetting
        {
            public WeaponInfoType Type;
            public string Comment = "";

            /// <summary>
            /// Play state applied to the "c_type" panel when this setting is active.
            /// </summary>
            public string TypeStateName = "";

            /// <summary>
            /// Each path below is resolved through GUIControl by setupWeaponInfo; an empty string
            /// leaves that element absent.
            /// </summary>
            public string WeaponRootPanelPath = "";
            public string LoadNumTextPath = "";
            public string StackNumTextPath = "";
            public string SubModePanelPath = "";

            public string SubBulletWeaponRootPanelPath = "";
            public string SubBulletLoadNumTextPath = "";
            public string SubBulletStackNumTextPath = "";
            public string SubBulletSubModePanelPath = "";
        }
    }
}
