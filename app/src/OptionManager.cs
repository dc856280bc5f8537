/*
 * Holds the option menu's runtime settings and drives the change of message language through a
 * per-frame step machine. The machine starts at FirstFontLoad and waits until system save data
 * exists. It then calls loadFont, which may fade the screen out before loadFontInternal swaps the
 * fonts. Next it polls in the load step until GUISystem reports the font loaded, and loadEnd fades
 * back in. The class also keeps registered option lists and save items for default and change
 * checks, maps gamma levels to renderer gamma, and remaps pad buttons and sticks per the control
 * swap settings.
 */
using via;
using System.Collections.Generic;
using via.gui;
using via.render;
using via.attribute;
using app;
using System;
using debug = via.debug;

namespace app {
public class OptionManager : SingletonBehavior<OptionManager>
{
	private MenuHandle          _Handle;
	/// <summary>
	/// The setter takes effect only while the backing field is still -1, so the first assignment
	/// wins and later ones are ignored.
	/// </summary>
	public int ProjectLanguage {
		get { return _projectLanguage; }
		set { if(_projectLanguage==-1){ _projectLanguage = value; } }
	}

	/// <summary>
	/// 中央(0～10の5)のガンマ値
	/// </summary>
	[DataMember, Description("中央(0～10の5)のガンマ値")]
	public float GammaValCenter = 0.85f;

	/// <summary>
	/// Levels run from 0 to 10, and level 5 is the centre that getGammaValue maps to
	/// GammaValCenter.
	/// </summary>
	public const int GammaLvNum = 11;

	/// <summary>
	/// 明るさ最大/最小にした時のガンマ値の中央の値からの変化量。
	/// </summary>
	[DataMember, Description("明るさ最大/最小にした時のガンマ値の中央の値からの変化量。")]
	public float GammaValAmountChange = 0.65f;

	private List<OptionList> OptionSettingList = new List<OptionList>();

	private List<OptionSaveDataItem> _saveItemList = new List<OptionSaveDataItem>();
	private List<int> _saveBeforeValueList = new List<int>();

	/// <summary>
	/// Starting with an empty handler lets loadFontInternal raise the event without a null check.
	/// </summary>
	public event Action OnMessageLanguageChanged = () => { };

	private int _projectLanguage = -1; //プロジェクトの言語
	private List<CaptionLanguage> CaptionLanguageList = new List<CaptionLanguage>();

	public class ControlSwitchParam
	{
		public bool IsSwitchLR12 = false;       //L12 / R12 のボタンを入れ替えた
		public bool IsSwitchLR   = false;       //L  / R    のボタンを入れ替えた
		public bool IsSwitchLRStick = false;    //左右のスティック入力を入れ替えた
		public bool IsSwitchL3R3 = false; //L3 / R3 のボタンを入れ替えた

		/// <summary>
		/// Copies field values, so later changes to the caller's object do not reach the manager's
		/// instance.
		/// </summary>
		public void copy(ControlSwitchParam param){
			this.IsSwitchLR12 = param.IsSwitchLR12;
			this.IsSwitchLR = param.IsSwitchLR;
			this.IsSwitchLRStick = param.IsSwitchLRStick;
			this.IsSwitchL3R3 = param.IsSwitchL3R3;
		}
	}
	ControlSwitchParam CtrlSwitchParam = new ControlSwitchParam();

    protected override void doAwake(){
		base.doAwake();
		_Step = loadStep.FirstFontLoad;
	}

	protected override void doUpdate(){
        base.doUpdate();
        // The unload and Default steps have no case, so nothing is polled while a fade-out is
        // pending or after loading ends.
        switch(_Step){
        case loadStep.FirstFontLoad:
        	waitFirstFontLoad();
        	break;
		case loadStep.load:
			checkFontLoad();
			break;
        }
    }

    public void setHandle(MenuHandle Handle)
	{
		_Handle = Handle;
	}
    public void changeStep(int stepNum)
	{
		OptionMenu option = _Handle.getMenu<OptionMenu>();
		if(option == null)
			return;

		ProcStepHelper step = option.getStep();
		if( step == null )
		{
			return;
		}

		step.changeStep(stepNum);
	}

	public void applySystemData()
	{
		// Only finishApplying clears this flag.
		_isApplying = true;

		SaveDataManager manager = SaveDataManager.Instance;
		SystemData systemData = manager._SystemSaveData;
		systemData.applyAllItem();
	}

	public void addOptionSettingList(OptionList optionList)
	{
		if( !OptionSettingList.Contains( optionList ) )
		{
			OptionSettingList.Add( optionList );
		}
	}
	public void clearOptionSettingList()
	{
		OptionSettingList.Clear();
	}

	public void applyDefaultOnEnableItems()
	{
		foreach( OptionList optionList in OptionSettingList )
		{
			foreach( OptionListItem item in optionList.Items )
			{
				// Disabled items keep their current value, and only enabled ones are reset.
				if( !item.IsDisable ){ item._saveDataItem.setDefault(); }
			}
		}
	}
	public bool isOptionListItemDisable( OptionSaveDataItem item )
	{
		foreach( OptionList optionList in OptionSettingList )
		{
			foreach( OptionListItem savedItem in optionList.Items )
			{
				// Matches by reference and returns the first hit; an item in no registered list
				// counts as enabled.
				if( savedItem._saveDataItem == item )
				{
					return savedItem.IsDisable;
				}
			}
		}
		return false;
	}

	public void addSaveItemList(OptionSaveDataItem item)
	{
		if( !_saveItemList.Contains( item ) )
		{
			_saveItemList.Add( item );
		}
	}
	public void clearSaveItemList()
	{
		_saveItemList.Clear();
	}
	public void setBeforeValue()
	{
		foreach( OptionSaveDataItem item in _saveItemList )
		{
			// Each item takes a snapshot that isChangeValue later compares against, so call this
			// when the menu opens.
			item.storeBeforeValue();
		}
	}
	public List<OptionSaveDataItem> getSaveItemList()
	{
		return _saveItemList;
	}

	public void updateSaveItemList(SystemData _saveData)
	{
		// Clearing comes first, so null save data leaves the list empty rather than stale.
		_saveItemList.Clear();
		if( _saveData == null ){ return; }

		_saveData.setItemListLanguage();
		_saveData.setItemListDisplay();
		_saveData.setItemListControl();
		_saveData.setItemListGraphics();
		_saveData.setItemListAudio();
	}


	public void updateRefreshrate(int value)
	{
		via.debug.traceLine("updateRefreshrate");
		if( _Handle == null ){ return; }
		OptionMenu log = _Handle.getMenu<OptionMenu>();
		log.updateRefreshrate(value);
	}


	public void updateCameraRotType(int value)
	{
		if(_Handle==null){ return; }
		OptionMenu log = _Handle.getMenu<OptionMenu>();
		log.updateRotationSpeedItem((PlayerCamera.RotationType)value);
	}

	public void updateVrFilterTypeEnable(bool Enable)
	{
		if(_Handle==null){ return; }
		OptionMenu log = _Handle.getMenu<OptionMenu>();
		log.updateVrFilterTypeEnable(Enable);
	}


	public static bool isPlatformPC()
	{
		string name = via.Application.OperatingSystemDesc;
		return name.StartsWith("Windows");
	}

	public static bool isPlatformPS4()
	{
		string name = via.Application.OperatingSystemDesc;
		return name.StartsWith("PlayStation 4");
	}
	public static bool isPlatformXBOXONE()
	{
		string name = via.Application.OperatingSystemDesc;
		return name.StartsWith("Xbox One");
	}

    public void loadFont(int language, bool isFirstLoad = false) {

        // A first load always proceeds, even when the stored language equals the current one, so
        // the initial font is loaded.
        if (!isFirstLoad && GUISystem.MessageLanguage == (Language)language) {
            // すでに設定中のものと同じ場合はロードしない
            return;
        }
        // Set here and cleared only in fadeEnd, which keeps isApplying true through the whole
        // unload, load and fade cycle.
        _isApplyingFont = true;
        _prevLanguage = GUISystem.MessageLanguage;
        _currentLanguage = (Language)language;
        debug.infoLine("OptionManager: change font from " + _prevLanguage + " to " + _currentLanguage);
        if (IsFadeOutOnLangChange) {
            BlackOutManager.Instance.setupFadeSegment(GUISegmentOrder.Cutin);
            BlackOutManager.Instance.setupFadeTime(0.25f);
            // Runs the swap when the fade-out completes; fontUnloadStart unsubscribes itself so it
            // fires only once.
            BlackOutManager.Instance.FadeEndAction += fontUnloadStart;
            BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.None);
        } else {
            loadFontInternal();
        }
    }

    public void fontUnloadStart() {
        if (BlackOutManager.Instance != null) {
            BlackOutManager.Instance.FadeEndAction -= fontUnloadStart;
        }
        loadFontInternal();
    }

    public void waitFirstFontLoad() {
        if (SaveDataManager.Instance == null) {
            return;
        }
        if (SaveDataManager.Instance._SystemSaveData == null) {
            return;
        }
        // Runs every frame until both the save manager and its system data exist, and only then
        // moves the step forward.
        int lang = SaveDataManager.Instance._SystemSaveData.Lang_Caption.getValue();
        // Leaving FirstFontLoad first stops doUpdate from starting a second load on the next
        // frame.
        _Step = loadStep.unload;
        loadFont(lang, true);
    }

    public void checkFontLoad()
	{
		// Polled each frame from doUpdate while the step is load.
		if( GUISystem.isLoadedFont( GUISystem.MessageLanguage ) )
		{
        	loadEnd();
        }
    }

    public void loadEnd() {
        GUISystem.refreshText();
        // Returning to Default stops the polling before the fade-in is requested.
        _Step = loadStep.Default;
        BlackOutManager.Instance.setupFadeSegment(GUISegmentOrder.Cutin);
        BlackOutManager.Instance.setupFadeTime(0.25f);
        BlackOutManager.Instance.FadeEndAction += fadeEnd;
        // A fade-in is requested even when loadFont skipped the fade-out.
        BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.None);

		if (_Handle == null) {
			// Gui Demo で Option Menu を使っていないので toolを使っている時は通らない
			return;
		}

        OptionMenu option = _Handle.getMenu<OptionMenu>();
        option.notifyFontLoadEnd();
    }

    public void fadeEnd() {
        if (BlackOutManager.Instance != null) {
            BlackOutManager.Instance.FadeEndAction -= fadeEnd;
        }
        _isApplyingFont = false;
    }

    public void startApplying() {
        _isApplying = true;
    }

    public void finishApplying() {
        _isApplying = false;
    }

    public bool isApplying() {
        return (_isApplying || _isApplyingFont);
    }

    public void setGammaLv( int gammaLv ) 
    {
        Renderer.Gamma = getGammaValue( gammaLv );
    }

    private float getGammaValue( int gammaLv )
    {
        // Gives (11-1)/2 = 5.
        int GAMMA_LEVEL_CENTER = (GammaLvNum-1) / 2;

        int gammaGap = gammaLv - GAMMA_LEVEL_CENTER;
        if( gammaGap == 0 )
        {
            return GammaValCenter;
        }
        
        // The level's distance from the centre as a fraction of 5. Level 10 gives 1.0, level 0
        // gives -1.0, and level 7 gives 0.4.
        float unitRate = (gammaGap / (float)GAMMA_LEVEL_CENTER);

        //ガンマ値＝中央のガンマ値－変化量＊変化率
        float gammaVal = (GammaValCenter - (GammaValAmountChange * unitRate));
        return gammaVal;
    }

    public void changeVRMode() {
        if (_Handle == null) {
            return;
        }
        OptionMenu option = _Handle.getMenu<OptionMenu>();
        // Offers the opposite of the current state: VrOff while VR is enabled, otherwise VrOn.
        if (vr.VrManager.IsEnableVRWithInstanceCheck)
        {
            option.changeStep(OptionMenu.Step.VrOff);
        }
        else
        {
            option.changeStep(OptionMenu.Step.VrOn);
        }
    }

    public bool isChangeValue()
    {
        foreach( OptionSaveDataItem item in _saveItemList )
        {
            // Returns true at the first item whose value differs from the snapshot from
            // setBeforeValue; an empty list gives false.
            if( item.getValue() != item.getBeforeValue() ) { return true; }
        }
        return false;
    }

    public void setControlSwitchParam(ControlSwitchParam param){
        // A null argument leaves the current swap settings unchanged.
        if(param==null){ return; }
    	CtrlSwitchParam.copy( param );
    }

    public Command.StickType getSwitchStick(Command.StickType stick){
        // Only Left and Right are swapped, and any other stick type passes through.
        if(CtrlSwitchParam!=null && CtrlSwitchParam.IsSwitchLRStick){
            if(stick == Command.StickType.Left){ stick=Command.StickType.Right; }
            else if(stick == Command.StickType.Right){ stick=Command.StickType.Left; }
        }
        return stick;
    }

    public Pad.Button getSwitchButton(Pad.Button button) {
        if(CtrlSwitchParam!=null){
            Pad.Button tempType = button;
            // Swaps are applied in sequence on the same value, so they compose. With both
            // IsSwitchLR12 and IsSwitchLR set, LeftTriggerTop becomes LeftTriggerBottom and then
            // RightTriggerBottom.
            if( CtrlSwitchParam.IsSwitchLR12 ) {
                if(tempType == Pad.Button.LeftTriggerTop){ tempType = Pad.Button.LeftTriggerBottom; }
                else if(tempType == Pad.Button.LeftTriggerBottom){ tempType = Pad.Button.LeftTriggerTop; }
                else if(tempType == Pad.Button.RightTriggerTop){ tempType = Pad.Button.RightTriggerBottom; }
                else if(tempType == Pad.Button.RightTriggerBottom){ tempType = Pad.Button.RightTriggerTop; }
            }
            if( CtrlSwitchParam.IsSwitchLR ) {
                if(tempType == Pad.Button.LeftTriggerTop){ tempType = Pad.Button.RightTriggerTop; }
                else if(tempType == Pad.Button.LeftTriggerBottom){ tempType = Pad.Button.RightTriggerBottom; }
                else if(tempType == Pad.Button.RightTriggerTop){ tempType = Pad.Button.LeftTriggerTop; }
                else if(tempType == Pad.Button.RightTriggerBottom){ tempType = Pad.Button.LeftTriggerBottom; }
            }
            
            // Buttons named in no enabled swap come back unchanged.
            if( CtrlSwitchParam.IsSwitchL3R3 ) {
                if(tempType == Pad.Button.LeftStickPush){ tempType = Pad.Button.RightStickPush; }
                else if(tempType == Pad.Button.RightStickPush){ tempType = Pad.Button.LeftStickPush; }
            }
            return tempType;
        }
        return button;
    }

    public void createCaptionLanguageList()
    {
        // Clearing first lets repeated calls rebuild the list without duplicates.
        CaptionLanguageList.Clear();

        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_05, Language.JAPANESE));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_06, Language.ENGLISH));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_07, Language.FRENCH));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_08, Language.ITALIAN));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_09, Language.GERMAN));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_10, Language.SPANISH));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_11, Language.RUSSIAN));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_12, Language.POLISH));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_13, Language.PORTUGUESE));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_14, Language.KOREAN));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_15, Language.CHINESE_TRADITIONAL));
        CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_16, Language.MISC));   // 夜戸語
		CaptionLanguageList.Add(new CaptionLanguage( MsgID.Kitchen_Language_16_2, (Language)GammaLvNum)); // 夜戸語のcutin表示のためのフェイク
    }

    public List<CaptionLanguage> selectableCaptionLanguage { get { return CaptionLanguageList; } }

	public class CaptionLanguage {
		public Guid msgID;
		public Language lang;
		public CaptionLanguage( Guid id, Language language) {
			msgID = id;
			lang = language;
		}
	}

	/// <summary>
	/// The previous language's font is unloaded before the new one is requested, and the message
	/// language switches at once. Loading may still be in progress, which is why the step moves to
	/// load for checkFontLoad to poll.
	/// </summary>
	private void loadFontInternal() {
		GUISystem.unloadFont(_prevLanguage);
		GUISystem.loadFont(_currentLanguage);
        GUISystem.MessageLanguage = _currentLanguage;
		OnMessageLanguageChanged();
        _Step = loadStep.load;
    }
    /// <summary>
    /// When set to false, loadFont calls loadFontInternal directly instead of waiting for a
    /// fade-out.
    /// </summary>
    public bool isFadeOutOnLangChange { set { IsFadeOutOnLangChange = value; } }
    private bool IsFadeOutOnLangChange = true;

    private enum loadStep {
    	Default,
    	FirstFontLoad,
    	unload,
    	load,
    }
	/// <summary>
	/// Set to FirstFontLoad in doAwake, and read each frame by doUpdate.
	/// </summary>
	private loadStep _Step;

    public bool reloadFlag;

    /// <summary>
    /// Recorded in loadFont and read by loadFontInternal, so the two must stay paired across the
    /// fade-out delay.
    /// </summary>
    private Language _prevLanguage;
    private Language _currentLanguage;
	private bool _isApplying;
	private bool _isApplyingFont;
}

}
