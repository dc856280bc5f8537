/*
 * Menu dialog that a caller configures with a message and selectable panels, opens, and then polls
 * with updateDialog once per frame. updateDialog returns the cursor index on Decide and
 * ResultCancel on Cancel when cancelling is enabled. Otherwise it moves the cursor with timed key
 * repeat, restyles the panels and returns ResultNone. createYesNoDialog lays out a two-button
 * cutin on this instance, while the static factories create a new instance with only the message
 * and any selections set.
 */
using via.gui;
using System;
using System.Collections.Generic;
using app.Command;
using app;

namespace app
{
public class PopupDialog : MenuBase
{
    /// <summary>
    /// updateDialog sentinels; being negative, they cannot equal a cursor index.
    /// </summary>
    public static readonly int ResultNone = -1;
    public static readonly int ResultCancel = -2;

    public enum Result
    {
        None    = 0,
        Yes     = 1,
        No      = 2,
    }

	private bool _IsOpenDialog = false;
	/// <summary>
	/// Guards openDialog against opening twice; closeDialog clears it before calling close.
	/// </summary>
	public bool IsOpenDialog
	{
		get
		{
			return _IsOpenDialog;
		}
		protected set
		{
			_IsOpenDialog = value;
		}
	}

	private System.Guid _MessageMsgID;
	public System.Guid MessageMsgID
	{
		protected get
		{
			return _MessageMsgID;
		}
		set
		{
			_MessageMsgID = value;
		}
	}
    public bool IsEnableCancelButton = true;

    private class SelectElem
    {
        public Panel PanelElem;
        public string ElemPath = "";
        public SelectElem( string elemPath )
        {
            ElemPath = elemPath;
        }
    }
    
    private int _CursorIndex = 0;
    /// <summary>
    /// Wraps around: past the last selection gives 0, and below 0 gives the last. With 2
    /// selections, 2 becomes 0 and -1 becomes 1. With none, values from 0 up become 0 and negative
    /// ones become -1.
    /// </summary>
    public int CursorIndex
    {
		  get     
		  {
		      return _CursorIndex;
		  }
		  set
		  {
		      _CursorIndex = value;
		      if ( _CursorIndex >= _SelectElementMsgIDList.Count )
		      {
		          _CursorIndex = 0;
		      }
		      else if ( _CursorIndex < 0 )
		      {
		          _CursorIndex = _SelectElementMsgIDList.Count - 1;
		      }
		   }
   }
    private List<SelectElem> _SelectElementMsgIDList = new List<SelectElem>();
    	public GUIController getGUIControl()
	{
	    return GUIControl;
	}

	/// <summary>
	/// btn0 gets the Decide label and btn1 the Cancel label, so index 0 is the affirmative choice;
	/// isDefaultSelect_No starts the cursor on 1.
	/// </summary>
	public void createYesNoDialog(System.Guid messageID, bool isOpening, bool isDefaultSelect_No)
	{
        MessageMsgID = messageID;
        
        setSegment(GUISegmentOrder.Cutin);
        
		PanelElement.PlayState = "cutin0";
		Text elemText = initTextElement("c_cutin/cutin0/m_text");
		elemText.MessageId = MessageMsgID;
		elemText = initTextElement("c_cutin/cutin0/btn0/m_name");
		elemText.MessageId = MsgID.Com_Decide;
		elemText = initTextElement("c_cutin/cutin0/btn1/m_name");
		elemText.MessageId = MsgID.Com_Cancel;
        
        // Selections are registered before CursorIndex is assigned, because the setter wraps
        // against their count.
        resetSelectElement();
        addSelectElement("c_cutin/cutin0/btn0");
        addSelectElement("c_cutin/cutin0/btn1");
        foreach( SelectElem select in _SelectElementMsgIDList)
        {
            select.PanelElem = initPanelElement(select.ElemPath);
            setPlayStatePanel(select.PanelElem, "DEFAULT");
        }
        
        if (isDefaultSelect_No)
		    CursorIndex = 1;
        else
            CursorIndex = 0;
		if (isOpening)
		{
		    openDialog();
		}
	}
	/// <summary>
	/// A single selection means the cursor never moves, and Decide returns 0.
	/// </summary>
	public static PopupDialog createNoticeDialog(System.Guid messageID, bool isOpening)
	{
	    PopupDialog popup = new PopupDialog();
		popup.MessageMsgID = messageID;
		popup.resetSelectElement();
		popup.addSelectElement( "KeyHelp_Close");
		if (isOpening)
		{
		    popup.openDialog();
		}
		return popup;
    } 
    /// <summary>
    /// Registers no selections, so Decide returns whatever CursorIndex holds, 0 on a new instance.
    /// </summary>
    public static PopupDialog createNoInputDialog(System.Guid messageID, bool isOpening)
	{
	    PopupDialog popup = new PopupDialog();
		popup.MessageMsgID = messageID;
		if (isOpening)
		{
		    popup.openDialog();
		}
		return popup;
    } 
    
    
    //クリック対象のエレメントを追加します。YES NOのようなメニューを作りたいとき
    public void addSelectElement(string elemPath)
    {
        _SelectElementMsgIDList.Add( new SelectElem(elemPath));
    }
    //クリック対象をクリアします。タスク名更新機能など、メニューが動的に変わる機能で必要かも
    public void resetSelectElement()
    {
        _SelectElementMsgIDList.Clear();
    }
    public void openDialog()
    {
		if( IsOpenDialog)
		{
		    return;
		}
        open();
        IsOpenDialog = true;
    }
    
    public void closeDialog()
    {
        IsOpenDialog = false;
        close();
    }
    
    

    //コマンド押したか教えてくれる
    public int updateDialog()
    {
        if( !IsOpenDialog )
        {
            return ResultNone;
        }

		// Decide is tested before Cancel, so pressing both in one frame yields the cursor index.
		if( MenuManager.Instance.Command.isSatisfy(UICommandID.Decide, true))
		{
			return CursorIndex;
		}


		if( IsEnableCancelButton )
        {
			if( MenuManager.Instance.Command.isSatisfy(UICommandID.Cancel, true) )
			{ 
                return ResultCancel;
            }
        }
        
        // Cursor movement and highlighting run only on frames that produced no result.
        updateSelectElement();
        updateSelectElementText();
        
        return ResultNone;
    }
    //カーソル移動
    private void updateSelectElement()
    {
        //選択肢1つ以下の場合はスルー
        if( _SelectElementMsgIDList.Count <= 1 )
        {
            return;
        }
        
        // _DPadWait counts down by frame time. While it is positive, repeats are ignored, leaving
        // at least 0.4 seconds between moves; Down is checked before Up.
        if( _DPadWait > 0.0f )
        {
            _DPadWait -= via.Application.ElapsedSecond;
        }
        if( _DPadWait <= 0.0f )
        {
		    if( MenuManager.Instance.Command.isRepeat( UICommandID.Down, true ) )
            {
                CursorIndex += 1;
                _DPadWait = _DPadKeyRepeatWait;
            }
		    else if( MenuManager.Instance.Command.isRepeat( UICommandID.Up, true ) )
            {
                CursorIndex -= 1;
                _DPadWait = _DPadKeyRepeatWait;
            }
        }
    }
    
    
    //カーソルアクティブ状態更新
    private void updateSelectElementText()
    {
        foreach( SelectElem select in _SelectElementMsgIDList)
        {
            //カレントがカーソル対象なら
            if( _SelectElementMsgIDList.IndexOf(select) == CursorIndex)
            {
                setPlayStatePanel(select.PanelElem, "SELECT");
            }
            else
            {
                // A panel leaving SELECT shows UNFOCUS and keeps it until selected again; a panel
                // never selected stays DEFAULT.
                if( getPlayStatePanel(select.PanelElem) == "SELECT" ||
                    getPlayStatePanel(select.PanelElem) == "UNFOCUS")
                {
                    setPlayStatePanel(select.PanelElem, "UNFOCUS");
                }
                else
                {
                    setPlayStatePanel(select.PanelElem, "DEFAULT");
                }
                
            }
        }
    }

    //連続して呼ばないように制限
    private float _DPadWait = 0.0f;
	private float _DPadKeyRepeatWait = 0.400f;	// 十字キーのローピート間隔
}



}
