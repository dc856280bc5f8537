/*
 * Shows combination recipes in two phases run by a ProcStepHelper. In the News phase, the recipes
 * released by one enable flag are shown one at a time in a result panel. In the Dictionary phase,
 * every recipe whose enable flag is set appears in a scroll list with a detail pane.
 * setReleaseRecipe chooses the starting content before opening; when it leaves no released list,
 * the News step forwards straight to Dictionary. Each step rebuilds _RecipeList with
 * setRecipeList, rebinds the detail widgets under its own panel path with setRecipeElement, and
 * then fills them through setItemData. Player and camera operation are switched off in onOpen and
 * switched back on in onClose.
 */
using via.gui;
using System;
using System.Collections.Generic;
using app.Command;
using app;

namespace app
{
public class PharmacyDictionary : MenuBase, ITabMenu
{
    /// <summary>
    /// Step ids registered with _Step in onOpen; onClosed checks which one was active when the menu
    /// closed.
    /// </summary>
    private enum Step
    {
        News,
        Dictionary,
    }

    private enum PageMoveTo
    {
        Prev = -1,
        Next = 1,
    }

    /// <summary>
    /// Display data for one enabled recipe, built in setRecipeList. It holds message ids for the
    /// names and description, icon frame numbers used as PlayFrame on icon panels, held counts of
    /// both sources, and the slot size of the second source item.
    /// </summary>
    private class RecipeParam
    {
        public System.Guid ResultName;
        public System.Guid ResultManual;
        public float ResultIcon;
        public System.Guid SourceName1;
        public float SourceIcon1;
        public int stack1;
        public System.Guid SourceName2;
        public float SourceIcon2;
        public int stack2;
        public Item.ItemSlotSize slotSize;
    }
    /// <summary>
    /// Recipes for the current step. Index i matches ListIndex i of a scroll row in Dictionary, and
    /// the counter _NewRecipeCnt in News. It is cleared and rebuilt on each step change.
    /// </summary>
    private List<RecipeParam> _RecipeList = new List<RecipeParam>();
    private List<RecipeParam> _DictRecipeList = new List<RecipeParam>();
    
	GUIController _GUICtrl;
	private GUIElementCache<Panel>     _resultPanel;
	private GUIElementCache<Panel>     _dictionaryPanel;
	private GUIElementCache<Text>       _ElemName0;
    private GUIElementCache<Panel>      _ElemPanel1;
    private GUIElementCache<Panel>      _ElemPanel2;
    private GUIElementCache<Text>       _ElemName1;
	private GUIElementCache<Text>       _ElemName2;
	private GUIElementCache<Text> 		_ElemExp;
	private GUIElementCache<Panel>      _ElemIcon0;
	private GUIElementCache<Panel>      _ElemIcon1;
	private GUIElementCache<Panel>      _ElemIcon2;
    private GUIElementCache<Panel> _ElemNeedSlotIcon;
	/// <summary>
	/// Index of the next released recipe to show in News; reset to 0 in onOpen and advanced by
	/// setNewItemData.
	/// </summary>
	private int _NewRecipeCnt = 0;
	/// <summary>
	/// Updates since the step began. Both update handlers ignore close input until it exceeds 1, so
	/// each screen stays up for at least two updates.
	/// </summary>
	private int _DisableCloseFrameCnt = 0;
	
    	private GUIElementCache<ScrollList> _List;
	/// <summary>
	/// Last scroll list index written to the detail pane; updateStepDictionary refreshes only when
	/// SelectedIndex differs from it.
	/// </summary>
	private int _DictSelectIndex = 0;

	/// <summary>
	/// Recipes unlocked by one flag, set through setReleaseRecipe. Null makes the News step hand
	/// over to Dictionary at once.
	/// </summary>
	private List<ItemCombineData.Data> _ReleaseRecipe;

	/// <summary>
	/// Creates the GUIController that every GUIElementCache here resolves paths through, and lists
	/// one StepParam per step.
	/// </summary>
	protected override void onStart()
	{
        _GUICtrl = new GUIController( this.GameObject );
        
        _StepParam.Clear();
        _StepParam.Add(new StepParam(Step.News));
        _StepParam.Add(new StepParam(Step.Dictionary));
    }
    
    /// <summary>
    /// Offers the tab once any combine data entry's enable flag reads true from the FSM global
    /// bools; an empty data list returns false.
    /// </summary>
    public bool isCanSwitch()
    {
        List<ItemCombineData.Data> datas = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getDatas();
        foreach ( ItemCombineData.Data currData in datas )
        {
            
            if( GameManager.getFsmGlobalBoolValueId( currData.EnableFlag ) )
            {
                return true;
            }
        }
        return false;
    }
    
    public bool isCanSwitch2Anoter()
    {
        return true;
    }

    public bool isCanParentClose()
    {
        return true;
    }

    /// <summary>
    /// Guid.Empty clears the pending list so the next open shows only the dictionary. Any other
    /// flag loads the recipes tied to it for the News step.
    /// </summary>
    public void setReleaseRecipe(System.Guid EnableFlag)
    {
		if (EnableFlag!=System.Guid.Empty)
			_ReleaseRecipe = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getDatasFromEnableFlag( EnableFlag );
		else _ReleaseRecipe = null;
    }

	protected override void onOpen()
	{
        setSegment(GUISegmentOrder.PharmacyDictionary);
        
        // Clearing first keeps repeated opens from registering both step ids again.
        _Step.clearElement();
        _Step.addElement(new ProcStepHelper.Element((int)Step.News,
                    new ProcStepHelper.Element.ChangeStepHandler(changeStepNews),
                    new ProcStepHelper.Element.UpdateStepHandler(updateStepNews)));
        _Step.addElement(new ProcStepHelper.Element((int)Step.Dictionary,
                    new ProcStepHelper.Element.ChangeStepHandler(changeStepDictionary),
                    new ProcStepHelper.Element.UpdateStepHandler(updateStepDictionary)));
		
		_resultPanel = new GUIElementCache< Panel >( "c_result",  _GUICtrl );
		_dictionaryPanel = new GUIElementCache< Panel >( "c_dictionary",  _GUICtrl );
        // StatePattern 1 selects the dictionary panel's layout for Japanese messages; every other
        // language uses 0.
        _dictionaryPanel.Element.StatePattern = (GUISystem.MessageLanguage == via.Language.JPN) ? 1u : 0u;
        _List = new GUIElementCache<ScrollList>( "/c_dictionary/scrolllist",_GUICtrl );
        if( _List == null )
        {
            return;
        }
        _List.Element.SelectedIndex = 0;
        // Cursor moves in the list play the cursor sound through selectionChangedEvent.
        _List.Element.SelectionChanged = selectionChangedEvent;
		_NewRecipeCnt = 0;

        setPlayerOperatableFlag(false, "PharmacyDictionary");
        setCameraOperatableFlag(false, "PharmacyDictionary");

		// Tracking parameter 0 while released recipes are pending, 1 for the plain dictionary.
		if (VrGuiBehavior != null)
			VrGuiBehavior.setActiveTrackingParam( (_ReleaseRecipe != null)?0:1 );

        // Opening always enters News; changeStepNews itself forwards to Dictionary when
        // _ReleaseRecipe is null.
        _Step.changeStep((int)Step.News);
	}
    
	protected override void onClose()
	{
        _List.Element.Interactive = false;
        endGuideIcon("");

        setPlayerOperatableFlag(true, "PharmacyDictionary");
        setCameraOperatableFlag(true, "PharmacyDictionary");
	}

	protected override void onClosed()
	{
		// Closing from News means the release announcement was shown. The tutorial manager then
		// counts one recipe gained and is asked to show the combine tutorial; closing from
		// Dictionary does neither.
		if (_Step.getStep()==(int)Step.News)
		{
			via.debug.traceLine("UITutorialManager.Instance.addGetRecipeCount();");
			SingletonBehavior<UITutorialManager>.Instance.addGetRecipeCount(1);
            SingletonBehavior<UITutorialManager>.Instance.dispTutorialCombineItem(null);
		}
	}
	
	
	/// <summary>
	/// Name of the scroll item at SelectedIndex, or an empty string when the list element is not
	/// resolved.
	/// </summary>
	private string getMainSelectItemName()
	{
        if( (object)_List.Element == null )
        {
            return "";
        }
		return _List.Element.Items[ _List.Element.SelectedIndex ].Name;
	}

	
	
	protected void changeStepNews(int breforeStep)
	{
		if (_ReleaseRecipe==null)
		{
			_Step.changeStep((int)Step.Dictionary);
			return;
		}
		
        // A new list holding the released recipes is handed to setRecipeList, which keeps only
        // entries whose flag is set.
        List<ItemCombineData.Data> datas = new List<ItemCombineData.Data>();
		datas.AddRange(_ReleaseRecipe);
        // The dictionary list is hidden and takes no input while the result panel plays.
        _List.Element.Interactive = false;
        _List.Element.Visible = false;
        setRecipeList(datas);
        // Binds the detail widgets before setNewItemData writes the first released recipe into
        // them.
        setRecipeElement();
        _resultPanel.Element.PlayState = "FADE_IN";
        _dictionaryPanel.Element.PlayState = "DISABLE";
        _DisableCloseFrameCnt = 0;
		// Shows recipe 0 and moves _NewRecipeCnt to 1. When no released flag is set, setItemData
		// returns early and the widgets stay as bound.
		setNewItemData();

        GuideIcon.SettingData setting = new GuideIcon.SettingData();
        setting.GuideID = "guide0";
        startGuideIcon(setting);
	}
	
	protected void updateStepNews()
	{
        //最低2Frameゲージを表示しておく
        if( _DisableCloseFrameCnt > 1 )
        {
 
            //ボタンを押したらアニメ終了
            if( _resultPanel.Element.PlayState != "FADE_OUT")
            {
                if( app.MenuManager.Instance.Command.isSatisfy(UICommandID.Cancel, true) ||
                    app.MenuManager.Instance.Command.isSatisfy(UICommandID.Decide, true) )
                {
                    _resultPanel.Element.PlayState = "FADE_OUT";
                }
            }

            //アニメが終わったら、次のアニメか、規定数なら終了
            if( _resultPanel.Element.PlayState == "FADE_OUT" && 
                _resultPanel.Element.StateFinishFrame == _resultPanel.Element.PlayFrame)
            {
                // Worked example with three enabled released recipes: after the first fade-out,
                // _NewRecipeCnt is 1, so recipe 1 fades in, then recipe 2. After the third
                // fade-out, 3 is not below 3, so close is requested.
                if( _RecipeList.Count > _NewRecipeCnt)
                {
                    setNewItemData();
                    _resultPanel.Element.PlayState = "FADE_IN";
                    // Rewinds the result panel to frame 0 so the fade-in for the next recipe plays
                    // from its start.
                    _resultPanel.Element.PlayFrame = 0.0f;
                }
                else
                {                   
                    RequestClose = true;
                    _List.Element.Interactive = false;
                }
                    
            }
        }
        else
        {
            // Counting happens only in this branch, so the counter stops at 2 once closing input
            // is accepted.
            _DisableCloseFrameCnt++;
        }
	}
	
	protected void changeStepDictionary(int breforeStep)
	{
        // Unlike News, the full combine data set is passed; setRecipeList drops the entries whose
        // flag is not set.
        List<ItemCombineData.Data> datas = SingletonBehavior<ItemManager>.Instance.ItemCombineData.getDatas();
        setRecipeList(datas);
        setRecipeElement();
        _resultPanel.Element.PlayState = "DISABLE";
        _dictionaryPanel.Element.PlayState = "FADE_IN";
        _DisableCloseFrameCnt = 0;
        
		// Selection and cursor go back to the top so that _DictSelectIndex 0 matches the detail
		// shown first.
		_List.Element.SelectedIndex = _List.Element.CursorIndex = 0;
        setRecipeElementListView();
       	_DictSelectIndex = 0;
		// With no enabled recipe, the detail pane is blanked instead of filled.
		if( _RecipeList.Count > 0)
        {
		    setItemData(_DictSelectIndex);
        }
		else setBlankItemData();
		_List.Element.Interactive = true;
		_List.Element.Visible = true;

        GuideIcon.SettingData setting = new GuideIcon.SettingData();
        setting.GuideID = "guide5";
        startGuideIcon(setting);
	}

	protected void updateStepDictionary()
	{
        //最低2Frame表示してから、キャンセルで閉じる
        if( _DisableCloseFrameCnt++ > 1 && app.MenuManager.Instance.Command.isSatisfy(UICommandID.Cancel, true) )
        {
            // The counter in the condition above is post-incremented on every update, so Cancel is
            // honoured from the third update of this step: 0 and 1 fail the test, 2 passes.
            RequestClose = true;
            _List.Element.Interactive = false;
            return;
        }
	    // Row labels and details are rewritten only on updates where the selection moved.
	    if( _DictSelectIndex == _List.Element.SelectedIndex )
	    {
	        return;
        }
        // Relabels every visible row from its current ListIndex before the detail pane changes.
        setRecipeElementListView();
		_DictSelectIndex = _List.Element.SelectedIndex;
        // Rows past the last enabled recipe exist because ItemMax counts all data entries;
        // selecting one shows a blank detail.
        if( _DictSelectIndex < _RecipeList.Count )
        {
            setItemData( _DictSelectIndex );
        }
        else
        {
		    setBlankItemData();
        }
 	}
	
	protected override void onOpenUpdate()
	{
        _Step.update();
	}

	protected void setRecipeList( List<ItemCombineData.Data> datas)
	{
        // ItemMax is the larger of the list's current item count and the number of data entries,
        // enabled or not. For example, 8 items and 5 entries gives 8, while 3 items and 5 entries
        // gives 5.
        _List.Element.ItemMax = (uint)(( _List.Element.ItemCount > (uint)datas.Count )?(int)_List.Element.ItemCount: datas.Count);
        _RecipeList.Clear();

		foreach ( ItemCombineData.Data currData in datas )
		{
			//要リリースの場合
			if( GameManager.getFsmGlobalBoolValueId( currData.EnableFlag ) )
			{
				// Only flagged entries are appended, so _RecipeList indices run densely over
				// enabled recipes and can differ from positions in datas.
				RecipeParam newRecipe = new RecipeParam();

				ItemData itemData = SingletonBehavior<ItemManager>.Instance.findItemData( currData.ResultItemID );
				newRecipe.ResultName = itemData.NameMsg;
				newRecipe.ResultManual = itemData.ManualMsg;
				newRecipe.ResultIcon = itemData.UISetting.IconFrameNo;

				itemData = SingletonBehavior<ItemManager>.Instance.findItemData( currData.SrcItemID1 );
				newRecipe.SourceName1 = itemData.NameMsg;
				newRecipe.SourceIcon1 = itemData.UISetting.IconFrameNo;
				newRecipe.stack1 = getItemStackNum( currData.SrcItemID1 );

				itemData = SingletonBehavior<ItemManager>.Instance.findItemData( currData.SrcItemID2 );
				newRecipe.SourceName2 = itemData.NameMsg;
				newRecipe.SourceIcon2 = itemData.UISetting.IconFrameNo;
                newRecipe.stack2 = getItemStackNum( currData.SrcItemID2 );
				// itemData was last looked up for the second source, so slotSize is that item's
				// SlotSize.
				newRecipe.slotSize = itemData.SlotSize;

				_RecipeList.Add( newRecipe );
			}
		}
	}
	
	/// <summary>
	/// Held count of an item: stack sizes of matching inventory items plus Num of matching item-box
	/// entries. There is 0 without a player or Inventory component. For example, inventory stacks
	/// of 3 and 2 plus a box entry of 5 give 10.
	/// </summary>
	protected int getItemStackNum( string ItemId)
	{
        via.GameObject player = GameManager.getPlayer();
		if( player == null)
		{
			return 0;
		}
        
        Inventory inv = player.getComponent<Inventory>();
        if( inv == null )
        {
            return 0;
        }

		var InventryItems = inv.findItems( ItemId , true );
           var ItemBoxItems = inv.ItemBoxData.Items;
        
		int stackNum = getInventryItemsNum( InventryItems );
		stackNum += getItemBoxItemsNum( ItemBoxItems, ItemId );
		return stackNum;
	}

	/// <summary>
	/// Sums getStackNum over the items findItems returned; a null list counts as 0.
	/// </summary>
	protected int getInventryItemsNum( List<Item> InventryItems)
	{
		if( InventryItems == null )
		{
			return 0;
		}
		int stackNum = 0;
		foreach( Item currItem in InventryItems)
		{
			stackNum += currItem.getStackNum();
		}
		return stackNum;
	}
	
	/// <summary>
	/// Matches box entries by ItemDataID equality, so several entries for one id add up; a null
	/// list gives 0.
	/// </summary>
	protected int getItemBoxItemsNum( List<ItemBoxData.ItemParam> ItemBoxItems, string ItemId)
	{
		if( ItemBoxItems == null )
		{
			return 0;
		}
		int stackNum = 0;
        
		foreach( ItemBoxData.ItemParam currItem in ItemBoxItems)
		{
			if ( currItem.ItemDataID == ItemId )
			{
				stackNum += currItem.Num;
			}
		}
		return stackNum;
	}

	/// <summary>
	/// Rebinds every detail widget under the panel of the active step, so the same setItemData code
	/// fills either the result panel or the dictionary frame. Any other step leaves the prefix
	/// empty.
	/// </summary>
	protected void setRecipeElement()
	{
		string prefix = "";
		switch( _Step.getStep() )
		{
			case (int)Step.News:
				prefix = "/c_result/result_info/";
				break;
			case (int)Step.Dictionary:
				prefix = "/c_dictionary/frame_info/";
				break;
		}
		_ElemName0 = new GUIElementCache<Text>( prefix + "exp/desc/m_name", _GUICtrl );
		_ElemPanel1 = new GUIElementCache<Panel>( prefix + "c_synthesis0", _GUICtrl );
		_ElemPanel2 = new GUIElementCache<Panel>( prefix + "c_synthesis1", _GUICtrl );
		_ElemName1 = new GUIElementCache<Text>( prefix + "c_synthesis0/m_item2", _GUICtrl );
		_ElemName2 = new GUIElementCache<Text>( prefix + "c_synthesis1/m_item2", _GUICtrl );
		_ElemIcon0 = new GUIElementCache<Panel>( prefix + "item_btn0/c_item", _GUICtrl );
		_ElemIcon1 = new GUIElementCache<Panel>( prefix + "c_synthesis0/item_btn1/c_item", _GUICtrl );
		_ElemIcon2 = new GUIElementCache<Panel>( prefix + "c_synthesis1/item_btn1/c_item", _GUICtrl );
		_ElemExp   = new GUIElementCache<Text>( prefix + "exp/desc/m_exp", _GUICtrl );
		_ElemNeedSlotIcon = new GUIElementCache<Panel>( prefix + "exp/desc/exp_slot", _GUICtrl );
	
		// Icon animations are stopped so the PlayFrame written by setItemData holds as a fixed
		// icon frame.
		_ElemIcon0.Element.Play = false;
		_ElemIcon1.Element.Play = false;
		_ElemIcon2.Element.Play = false;
	}
	
	/// <summary>
	/// Rows whose ListIndex has a recipe get its result name message id; the rest get an empty
	/// message.
	/// </summary>
	protected void setRecipeElementListView()
	{
        int cnt = 0;
		foreach (SelectItem item in _List.Element.Items)
		{
 		    Text elemName0 = _GUICtrl.getObject<Text>( item, "m_item0");
		    // Compares ListIndex with the recipe count before indexing by it.
		    if ( item.ListIndex < _RecipeList.Count )
		    {
		        elemName0.MessageId = _RecipeList[ item.ListIndex ].ResultName;
		    }
			else
			{
				elemName0.Message = "";
			}
			cnt++;
		}
	}

	/// <summary>
	/// Writes recipe cnt into the bound widgets. An index at or past the recipe count returns
	/// without changes, leaving the previous content on screen.
	/// </summary>
	protected void setItemData(int cnt)
	{
		if( cnt >= _RecipeList.Count ) { return;}
		_ElemExp.Element.MessageId = _RecipeList[cnt].ResultManual;
		_ElemName0.Element.MessageId = _RecipeList[cnt].ResultName;
		_ElemName1.Element.MessageId = _RecipeList[cnt].SourceName1;
		_ElemName2.Element.MessageId = _RecipeList[cnt].SourceName2;
		_ElemIcon0.Element.PlayFrame = _RecipeList[cnt].ResultIcon;
		_ElemIcon1.Element.PlayFrame = _RecipeList[cnt].SourceIcon1;
		_ElemIcon2.Element.PlayFrame = _RecipeList[cnt].SourceIcon2;
		_ElemPanel1.Element.PlayState = "DEFAULT";
		_ElemPanel2.Element.PlayState = "DEFAULT";
        
        // Clears the count text inside both source panels, and sets each inner item button to its
        // panel's DEFAULT state.
        GUIElementCache<Text> elem1 = new GUIElementCache<Text>("m_btn_num", _GUICtrl, _ElemPanel1.Element);
        GUIElementCache<Text> elem2 = new GUIElementCache<Text>("m_btn_num", _GUICtrl, _ElemPanel2.Element);
        elem1.Element.Message = "";
        elem2.Element.Message = "";
        GUIElementCache<Panel> elemPanel1 = new GUIElementCache<Panel>( "item_btn1",  _GUICtrl, _ElemPanel1.Element);
        GUIElementCache<Panel> elemPanel2 = new GUIElementCache<Panel>( "item_btn1",  _GUICtrl, _ElemPanel2.Element);
        elemPanel1.Element.PlayState = _ElemPanel1.Element.PlayState;
        elemPanel2.Element.PlayState = _ElemPanel2.Element.PlayState;

		setSlotIcon( _RecipeList[cnt].slotSize );
	}

	/// <summary>
	/// Clears the texts and sets the icons to frame 0; source panels and the slot indicator keep
	/// their last state.
	/// </summary>
	protected void setBlankItemData()
	{
		_ElemExp.Element.Message = "";
		_ElemName0.Element.Message = "";
		_ElemName1.Element.Message = "";
		_ElemName2.Element.Message = "";
		_ElemIcon0.Element.PlayFrame = 0.0f;
		_ElemIcon1.Element.PlayFrame = 0.0f;
		_ElemIcon2.Element.PlayFrame = 0.0f;
	}

	/// <summary>
	/// Shows the News recipe at _NewRecipeCnt and then advances it, so the counter equals the
	/// number of recipes already shown.
	/// </summary>
	protected void setNewItemData()
	{
		setItemData( _NewRecipeCnt );
		_NewRecipeCnt++;
	}

    /// <summary>
    /// Hides the needed-slot indicator when its element resolved, and does nothing otherwise.
    /// </summary>
    private void setSlotIcon( Item.ItemSlotSize SlotSize)
    {
        if( (object)_ElemNeedSlotIcon.Element == null )
        {
            return;
        }
		_ElemNeedSlotIcon.Element.Visible = false;
    }
    
    /// <summary>
    /// Slot sizes Slot1 to Slot3 map to SIZE1 to SIZE3, and any other size maps to DEFAULT.
    /// </summary>
    private string getSlotIconStateName( Item.ItemSlotSize size)
    {
        switch(size)
        {
            case Item.ItemSlotSize.Slot1:
                return "SIZE1";
            case Item.ItemSlotSize.Slot2:
                return "SIZE2";
            case Item.ItemSlotSize.Slot3:
                return "SIZE3";
            default:
                return "DEFAULT";
        }
	}
	
	private void selectionChangedEvent()
	{
		MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Cursol );
	}
	/// <summary>
	/// Step machine that onOpenUpdate drives once per open frame; it dispatches to the update
	/// handler of the current step.
	/// </summary>
	private ProcStepHelper _Step = new ProcStepHelper();
    	private List<StepParam> _StepParam = new List<StepParam>();

    /// <summary>
    /// Pairs a Step value with its entry in _StepParam, filled in onStart.
    /// </summary>
    private class StepParam
    {
        public Step Step;
        
        public StepParam( Step step)
        {
            Step = step;
        }
    }
}



}
