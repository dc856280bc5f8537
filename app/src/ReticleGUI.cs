/*
 * Drives a weapon reticle GUI. Callers pick the weapon by item data ID, then report hold, fire and
 * targeting changes; each report sets a play state on the active weapon's panel and, in 3D VR
 * mode, moves the reticle along the camera's view ray. Serialized per-weapon entries link a
 * reticle type to a state name, an element path and a display setting index. onStart builds their
 * panel caches, and onOpen resets the active weapon to none. _NeutralStateName is shared by the
 * notify methods, applyIdleReticle and updateVr: "DISABLE" marks the idle reticle and stops VR
 * placement.
 */
using System;
using System.Collections.Generic;
using via;	
using via.attribute;
using via.gui;
using app;
using app.vr;
using debug = via.debug;

namespace app
{

[UpdateOrderAttribute(20)]
public class ReticleGUI : MenuBase
{
    protected override bool IsDipHUDOff { get { return true; } }

    // 武器タイプ
    public enum WeaponTypeDef
    {
        HandGun
      , MachineGun
      , ShotGun
      , LiquidBomb
      , Burner
    }


    /// <summary>
    /// VR：武器毎のレティクルの情報
    /// </summary>
    [Serializable()]
    [DynamicDisplayName("Name")]
    class WeaponTypeData
    {
        [Description( "武器タイプ" ) ]
        public WeaponTypeDef WeaponType = WeaponTypeDef.HandGun;		                    //!< 武器のタイプ
        /// <summary>
        /// Computed from WeaponType and not serialized; the class's DynamicDisplayName attribute
        /// refers to this property by name.
        /// </summary>
        [IgnoreDataMember, Browsable(false)]
        public string        Name { get { return WeaponType.ToString(); } }
        [Description( "ステート名" ) ]
        public string StateName = "";                                                       //!< GUI共通エレメントのステート名
        [Description( "武器のGUIエレメントのパス" ) ]
        public string ElementPath = "";                                                     //!< 武器のGUIエレメントのパス
        [Description( "表示設定インデックス" ) ]
        public int DisplaySettingIndex;                                                     //!< 表示設定インデックス
        /// <summary>
        /// Created in onStart only when ElementPath is non-empty; while it is null, every notify
        /// method and applyIdleReticle return early.
        /// </summary>
        [Hide]
        public GUIElementCache<Panel> PanelElement;                                         //!< ElementPath設定下武器のGUIエレメント
    };
    /// <summary>
    /// findWeaponTypeData returns the first entry whose WeaponType matches, so a later entry with
    /// the same type is never chosen.
    /// </summary>
    [DataMember]
    [Description("武器ごとの設定")]
    List<WeaponTypeData>		 _WeaponTypeDatas       = new List<WeaponTypeData>();		//!< 武器ごとの情報設定

    /// <summary>
    /// VR：位置決定の設定
    /// </summary>
    [Serializable()]
    [DynamicDisplayName("Name")]
    class DisplaySetting
    {
        [DataMember]
        public string _Name = "";

        [IgnoreDataMember, Browsable(false)]
        public string   Name { get { return _Name; } }

        [Description( "VR時の非構え時のレティクルの最大距離" )]
        public float VrDefaultMaxDistance = 3.0f;                                           //!< VR時の非構え時のレティクルの最大距離
        [Description( "VR時の発砲時のレティクルの最大距離" )]
        public float VrFireMaxDistance = 3.0f;                                              //!< VR時の発砲時のレティクルの最大距離
        [Description( "VR時の構え時のレティクルの最大距離" )]
        public float VrHoldMaxDistance = 500.0f;                                            //!< VR時の構え時のレティクルの最大距離

        /// <summary>
        /// Keyed by the panel's current play state: "FIRING" and "HOLD" have their own limits, and
        /// every other state (DEFAULT, CASUAL, RESTRICT, DISABLE) uses the default one. With the
        /// defaults, holding reaches 500 and firing reaches 3.
        /// </summary>
        public float getMaxDistance(string stateName) {
            switch (stateName)
            {
            case "FIRING":
                return VrFireMaxDistance;
            case "HOLD":
                return VrHoldMaxDistance;
            default:
                return VrDefaultMaxDistance; 
            }
        }
    };
    [DataMember]
    [Description( "表示設定" ) ]
    List<DisplaySetting>		 _DisplaySettings       = new List<DisplaySetting>();		//!< 表示設定たち

	/// <summary>
	/// Lower clamp bound for the placement distance in updateTrackingParam.
	/// </summary>
	[Description("VR時のレティクルの最少距離")]
    public float VrMinDistance                          = 0.01f;                        //!< VR時のレティクルの最少距離
    /// <summary>
    /// Distance at which the reticle has scale 1; the scale is distance divided by this, so with
    /// 2.0 a reticle at 4 units is drawn at twice its size.
    /// </summary>
    [DataMember]
    [Description("VR時のレティクルの基準距離")]
    float 		 _VrDistanceRate			            = 2.0f;			                //!< VR時のレティクルの基準距離
    /// <summary>
    /// Subtracted from the searched distance so the reticle sits slightly on the camera side of the
    /// hit point.
    /// </summary>
    [DataMember]
    [Description("VR時のレティクルの着弾点から離す距離")]
    float		 _VrReticleDispPosOfstDist				= 0.1f;							//!< VR時のレティクルの着弾点から離す距離


    //! 描画状態
    public enum DisplayState
    {
      NoHold
    , CasualHold
    , Hold
    , Firing
    , TargetEnable
    }

    public enum HitSituation
    {
       NoHit        //!< 未着弾
     , Improper     //!< 不適正着弾
     , Hit         //!< 着弾あり
    }

    /// <summary>
    /// State the panel returns to when targeting becomes possible again. "DISABLE" also makes
    /// updateVr return early.
    /// </summary>
    private string _NeutralStateName = "DEFAULT";		//!< 中立なレティクルの状態
    private bool   _IsTargetEnable = true;              //!< 照準を定められる状態か

    private string _ItemDataID = "";                    //!< この UI で表示している武器アイテムの ItemData.ID
    private OptionMenu.ReticleDisplay ReticleDisplay = OptionMenu.ReticleDisplay.AimDisplay;
    private WeaponTypeData _ActiveWeaponTypeData = null;

    private GUIElementCache<Panel> TypeElement;
    private GUIElementCache<Panel> ColorElement;
    /// <summary>
    /// ColorElement is the root "main" element; it carries the color state and the visibility set
    /// by applyIdleReticle.
    /// </summary>
    private GUIElementCache<Panel> HitElement;

    OptionMenu.ReticleColor ReticleColor;


    //========================================
    // 外部からの要求
    //========================================

    // 武器を外部セット
    public void setWeaponItemID(string itemDataID)
	{
        // Resetting to "DEFAULT" lets updateVr run again even if the previous weapon was idle. If
        // the lookup fails, null is passed on and the type element shows "DOT".
        _NeutralStateName = "DEFAULT";		
        _ItemDataID = itemDataID;

        // 武器データの取得
        WeaponTypeData wtypeData = findWeaponTypeData(_ItemDataID);
        setWeaponTypeData(wtypeData);
    }

    // 発砲した
    public void notifyFiring()
    {
        if (_ActiveWeaponTypeData != null && _ActiveWeaponTypeData.PanelElement != null)
        {
            // Passing through DEFAULT before FIRING makes each shot a state change, even when the
            // panel is already in FIRING. _NeutralStateName is left as it was.
            _ActiveWeaponTypeData.PanelElement.Element.PlayState = "DEFAULT";
            _ActiveWeaponTypeData.PanelElement.Element.PlayState = "FIRING";
        }

        updateVr();
    }

	// 構えていない
	public void	notifyNoHold()
	{
        if (_ActiveWeaponTypeData == null || _ActiveWeaponTypeData.PanelElement == null)
        {
            return;
        }

        via.gui.Panel targetPanel = _ActiveWeaponTypeData.PanelElement.Element;

        // An already disabled panel returns without calling updateVr.
        if (targetPanel.PlayState == "DISABLE")
        {
            return;
        }

        // The neutral state becomes "DISABLE" even when AlwaysDisplay shows "CASUAL". This keeps
        // updateVr idle and lets applyIdleReticle switch between the two later.
        _NeutralStateName = "DISABLE";
        targetPanel.PlayState = (ReticleDisplay == OptionMenu.ReticleDisplay.AlwaysDisplay) ? "CASUAL" : _NeutralStateName;

        // _NeutralStateName is now "DISABLE", so this call returns immediately and the reticle is
        // not placed.
        updateVr();
    }

    // 構えてはいるが照準はあわせていない状態
    public void notifyCasualHold()
    {
        if (_ActiveWeaponTypeData == null || _ActiveWeaponTypeData.PanelElement == null)
        {
            return;
        }

        via.gui.Panel targetPanel = _ActiveWeaponTypeData.PanelElement.Element;

        // Returns only when both the panel and the neutral state are CASUAL. Under AlwaysDisplay,
        // notifyNoHold leaves the panel in CASUAL with neutral "DISABLE", so this call still
        // switches the neutral state and turns VR placement back on.
        if (targetPanel.PlayState == "CASUAL" && _NeutralStateName == "CASUAL")
        {
            return;
        }

        _NeutralStateName = "CASUAL";
        targetPanel.PlayState = _NeutralStateName;

        updateVr();
    }

	// 構え
	public void notifyHold()
	{
        if (_ActiveWeaponTypeData == null || _ActiveWeaponTypeData.PanelElement == null)
        {
            return;
        }

        var targetPanel = _ActiveWeaponTypeData.PanelElement.Element;

        // Repeated hold reports return here without calling updateVr again.
        if (targetPanel.PlayState == "HOLD")
        {
            return;
        }

        _NeutralStateName = "HOLD";
        targetPanel.PlayState = _NeutralStateName;

        updateVr();
    }

    /// <summary>
    /// 照準可能通知
    /// </summary>
    /// <param name="isTargetEnable">true:照準可能</param>
    public void	notifyTargetEnable( bool isTargetEnable)
    {
        _IsTargetEnable = isTargetEnable;

        // Without an active weapon with a panel element there is no panel to set.
        via.gui.Panel targetPanel = (_ActiveWeaponTypeData != null && _ActiveWeaponTypeData.PanelElement != null) ? _ActiveWeaponTypeData.PanelElement.Element : null;

        if (targetPanel != null)
        {
            // While targeting is not possible the panel shows RESTRICT; when it becomes possible
            // again, the panel goes back to the last neutral state.
            string stateName = _IsTargetEnable ? _NeutralStateName : "RESTRICT";
            if (targetPanel.PlayState != stateName)
            {
                targetPanel.PlayState = stateName;
            }
        }

        updateVr();
    } 

    public void	applyReticleColor( OptionMenu.ReticleColor color )
    {
        ReticleColor = color;

        // White maps to "DEFAULT"; any other color uses its enum name in upper case, so a member
        // named Red would select "RED". ColorElement must already exist, which onStart ensures.
        switch (ReticleColor)
        {
        case OptionMenu.ReticleColor.White:
            ColorElement.Element.PlayState = "DEFAULT";
            break;
        default:
            ColorElement.Element.PlayState = ReticleColor.ToString().ToUpper();
            break;
        }
    }

    public void applyIdleReticle(OptionMenu.ReticleDisplay reticleDisplay)
    {
        // Stored before the null check, so the option still applies to later notifyNoHold calls
        // when no weapon is active.
        ReticleDisplay = reticleDisplay;

        if (_ActiveWeaponTypeData == null || _ActiveWeaponTypeData.PanelElement == null)
        {
            return;
        }

        var targetPanel = _ActiveWeaponTypeData.PanelElement.Element;

        switch (ReticleDisplay)
        {
        case OptionMenu.ReticleDisplay.Hide:
            // Hide affects the whole "main" element and leaves the weapon panel's state untouched.
            ColorElement.Element.Visible = false;
            break;

        default:
            ColorElement.Element.Visible = true;
            // Only an idle reticle follows the option: it shows CASUAL under AlwaysDisplay and
            // stays DISABLE otherwise.
            if (_NeutralStateName == "DISABLE")
            {
                targetPanel.PlayState = (ReticleDisplay == OptionMenu.ReticleDisplay.AlwaysDisplay) ? "CASUAL" : _NeutralStateName;
            }
            break;
        }
    }

    override protected void onStart() {
        //! GUIセグメント：武器の次に描画されるもの
        setSegment(GUISegmentOrder.WeaponInfo);

        // Fixed elements; the per-weapon caches below skip null entries and entries with an empty
        // path.
        TypeElement = new GUIElementCache<Panel>("main/w_reticle/c_type", GUIControl);
        ColorElement = new GUIElementCache<Panel>("main", GUIControl);
        HitElement = new GUIElementCache<Panel>("main/w_reticle/c_type/c_hit", GUIControl);

        foreach( WeaponTypeData wtypeData in _WeaponTypeDatas )
        {
            if (wtypeData != null && !string.IsNullOrEmpty(wtypeData.ElementPath))
            {
                wtypeData.PanelElement = new GUIElementCache<Panel>(wtypeData.ElementPath, GUIControl);
            }
        }
    }

	//////////////////////////////////////////
	/// メニューの開閉
	//////////////////////////////////////////
	override protected void onOpen()
    {
        // Re-applies the stored color on each open.
        applyReticleColor(ReticleColor);

        HitElement.Element.PlayState = "HIT";
        // いったん無効化
        setWeaponTypeData( null );
    }

    override protected void onOpenUpdate()
    {
        updateVr();
    }

    void updateVr()
    {
        if (!VrGui.is3DVrMode() || VrGuiBehavior == null || _NeutralStateName == "DISABLE")
        {
            return;
        }

        // パラメータ更新
        VrGuiBehavior.setActiveTrackingParam(1);
        updateTrackingParam(VrGuiBehavior.getActiveTrackingParam());
    }

    /// <summary>
    /// トラッキングの各パラメータ更新
    /// </summary>
    /// <param name="trackingParam"></param>
    void updateTrackingParam(VrGui.TrackingParam trackingParam)
    {
        if (trackingParam == null) { return; }

        // 構え方決定

        GameObject cameraParts = VrCameraService.Instance.BinocularEyes.Root;
        // A display setting is looked up only when the active weapon has a panel; otherwise the
        // reticle falls back to the origin with unit scale.
        DisplaySetting dispSetting = (_ActiveWeaponTypeData != null && _ActiveWeaponTypeData.PanelElement != null) ? getDisplaySetting(_ActiveWeaponTypeData.DisplaySettingIndex) : null;

        if (cameraParts == null || dispSetting == null)
        {
            trackingParam.TargetPosition = vec3.Zero;
            trackingParam.Scale = vec3.One;
            return;
        }

        vec3 rayOrigin = cameraParts.Transform.Position;
        // The view direction is the negative Z axis of the binocular camera root.
        vec3 rayDirection = -cameraParts.Transform.AxisZ;
        Panel panel = _ActiveWeaponTypeData.PanelElement.Element;
        // The limit follows the panel state, so notify methods set the state before they call
        // updateVr.
        float maxDistance = dispSetting.getMaxDistance(panel.PlayState);
        float distance = VrPositionSearch.searchDistance(rayOrigin, rayDirection, maxDistance);
        // 少し手前に表示する
        distance -= _VrReticleDispPosOfstDist;

        // Worked example while holding: the limit is 500 and the search gives 10, so 10 − 0.1 =
        // 9.9 and the scale is 9.9 / 2 = 4.95. A search result of 0.05 gives −0.05, which is
        // clamped up to 0.01.
        distance = math.clamp(distance, VrMinDistance, maxDistance);

        trackingParam.TargetPosition = rayOrigin + (rayDirection * distance);

        float scaleRate = distance / _VrDistanceRate;
        trackingParam.Scale = vec3.One * scaleRate;
    }

    // アイテムデータIDから武器データを検索
    WeaponTypeData findWeaponTypeData(string itemDataID)
    {
        // An empty ID is logged and yields null, so setWeaponItemID leaves no weapon active.
        if (string.IsNullOrEmpty(itemDataID))
        {
            debug.errorLine(GameObject, "アイテムデータIDが不正");
            return null;
        }

        ItemData itemData = ItemManager.Instance.findItemData(itemDataID);

        if (itemData == null)
        {
            debug.errorLine(GameObject, "アイテムデータ取得に失敗");
            return null;
        }

        foreach (WeaponTypeData wtypeData in _WeaponTypeDatas)
        {
            // Matched against the reticle type in the item's weapon setting; the first match wins.
            if (wtypeData.WeaponType == itemData.WeaponSetting.ReticleType)
            {
                return wtypeData;
            }
        }

        debug.errorLine(GameObject, "設定データに該当するものが無い");
        return null;
    }

    DisplaySetting getDisplaySetting(int index)
    {
        if (index < _DisplaySettings.Count)
        {
            return _DisplaySettings[index];
        }

        return null;
    }

    void setWeaponTypeData(WeaponTypeData setData)
    {
        // Compares references: selecting the same weapon again keeps its current panel state and
        // does not reset it to DEFAULT.
        if (_ActiveWeaponTypeData == setData)
        {
            return;
        }

        _ActiveWeaponTypeData = setData;

        if (_ActiveWeaponTypeData == null)
        {
            TypeElement.Element.PlayState = "DOT";
            return;
        }

        if (TypeElement.Element != null)
        {
            // The shared type element switches to the weapon's state name, and the weapon's own
            // panel restarts at DEFAULT. _NeutralStateName is not changed here.
            TypeElement.Element.PlayState = _ActiveWeaponTypeData.StateName;
        }

        if (_ActiveWeaponTypeData.PanelElement != null)
        {
            _ActiveWeaponTypeData.PanelElement.Element.PlayState = "DEFAULT";
        }
    }
}

}
