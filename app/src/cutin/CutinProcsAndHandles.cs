/*
 * Defines cut-in procedures for a one-button message, a two-way choice and a message with no
 * input, each paired with a handle that exposes the result to the caller. A proc's setupHandle
 * must run before setup, because setup reaches the menu through the handle's MenuHandle. setup
 * fills the text elements of one cutin layout, selects it as the panel's play state and shows or
 * hides the background. update is polled and returns true once input ends the cut-in, after
 * writing the result into the handle.
 */
using System;
using via.gui;

namespace app.cutin {
	//=============================================================================
	// ▽ δ{^ΐ~j[
	//=============================================================================
	public class CutinProc1Button : CutinProcBase {
		/// <summary>
		/// ReNet selects the cutin10 layout and ignores any title; Normal picks cutin2 or cutin1
		/// depending on whether a title is set.
		/// </summary>
		public enum StateType {
			Normal,		// !j[(à)
			ReNet,		// VcbnèA
		}

		CutinHandle1Button _Handle;
		public CutinHandle1Button setupHandle(MenuHandle menuHandle) {
			_Handle = new CutinHandle1Button(menuHandle, this);
			return _Handle;
		}

		/// <summary>
		/// The shorter constructors chain to the message-ID one with an empty title, so they always
		/// get the title-less layout; the shortest also uses Com_Close for the button.
		/// </summary>
		System.Guid _TitleMsgID;
		System.Guid _MsgID;
		string _Msg;
		System.Guid _ButtonMsgID = via.gui.MsgID.Com_Close;
		bool _HideBg = true;
		bool _IsEnableCancelButton = true;
		StateType _StateType;

		//---------------------------------------------------------
		// τb¨
		//---------------------------------------------------------
		public CutinProc1Button(CutinMenu.Category category, int vrTrackParamIndex, System.Guid titleMsgID, System.Guid msgID, System.Guid buttonMsgID, bool hideBg, bool isEnableCancelButton, StateType stateType)
				: base(category, vrTrackParamIndex) {
			_TitleMsgID = titleMsgID;
			_MsgID = msgID;
			_ButtonMsgID = buttonMsgID;
			_HideBg = hideBg;
			_IsEnableCancelButton = isEnableCancelButton;
			_StateType = stateType;
		}
		// Φ^b¨
		public CutinProc1Button(CutinMenu.Category category, int vrTrackParamIndex, System.Guid titleMsgID, string msg, System.Guid buttonMsgID, bool hideBg, bool isEnableCancelButton, StateType stateType)
				: base(category, vrTrackParamIndex) {
			// _MsgID is forced empty so setMessage falls back to the raw string.
			_TitleMsgID = titleMsgID;
			_MsgID = System.Guid.Empty;
			_Msg = msg;
			_ButtonMsgID = buttonMsgID;
			_HideBg = hideBg;
			_IsEnableCancelButton = isEnableCancelButton;
			_StateType = stateType;
		}
		// ^Cgbn둉èţb¨
		public CutinProc1Button(CutinMenu.Category category, int vrTrackParamIndex, System.Guid msgID, System.Guid buttonMsgID, bool hideBg, bool isEnableCancelButton, StateType stateType)
				: this(category, vrTrackParamIndex, Guid.Empty, msgID, buttonMsgID, hideBg, isEnableCancelButton, stateType) {
		}
		// ^Cgbns
		public CutinProc1Button(CutinMenu.Category category, int vrTrackParamIndex, System.Guid msgID, bool hideBg, bool isEnableCancelButton, StateType stateType)
				: this(category, vrTrackParamIndex, Guid.Empty, msgID, via.gui.MsgID.Com_Close, hideBg, isEnableCancelButton, stateType) {
		}

		//---------------------------------------------------------
		// Zbgbv
		//---------------------------------------------------------
		public override void setup(GUIController guiControl) {
			// base.setup runs first; the layout's text elements are then filled before its play
			// state is selected.
			base.setup(guiControl);

			MenuBase menu = _Handle.MenuHandle.getMenu();
			Text textElem;

			// oüÏ¦
			if( _StateType == StateType.ReNet ) {
				// [è³VcbnèA
				textElem = menu.initTextElement("c_cutin/cutin10/m_text");
				setMessage(textElem);
				textElem = menu.initTextElement("c_cutin/cutin10/btn0/m_name");
				textElem.MessageId = _ButtonMsgID;
				menu.PanelElement.PlayState = "cutin10";
			}else{
				// ^Cg¢
				if( _TitleMsgID != System.Guid.Empty ) {
					textElem = menu.initTextElement("c_cutin/cutin2/m_title");
					textElem.MessageId = _TitleMsgID;
					textElem = menu.initTextElement("c_cutin/cutin2/m_text");
					setMessage(textElem);
					textElem = menu.initTextElement("c_cutin/cutin2/btn0/m_name");
					textElem.MessageId = _ButtonMsgID;
					menu.PanelElement.PlayState = "cutin2";
				}
				// ^Cg³
				else {
					textElem = menu.initTextElement("c_cutin/cutin1/m_text");
					setMessage(textElem);
					textElem = menu.initTextElement("c_cutin/cutin1/btn0/m_name");
					textElem.MessageId = _ButtonMsgID;
					menu.PanelElement.PlayState = "cutin1";
				}
			}

			var bgScreenCache = new GUIElementCache<Rect>("c_cutin/bg_screen", guiControl);
			// Visibility is the inverse of _HideBg, whose field default of true is overwritten by
			// every constructor.
			bgScreenCache.Element.Visible = !_HideBg;
		}

		//---------------------------------------------------------
		// XVÏ»
		//---------------------------------------------------------
		public override bool update() {
			// εè
			if( MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, (isVrCutin == false))
				|| ( _IsEnableCancelButton && MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, (isVrCutin == false))) ){
				// Decide always ends the cut-in, while Cancel ends it only when
				// _IsEnableCancelButton is set; both give the same Button result and decision
				// sound.
				MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Decision );
				_Handle.Result = CutinHandle1Button.ResultDef.Button;
				return true;
			}
			return false;
		}

		//---------------------------------------------------------
		// bZ[WÝč
		//---------------------------------------------------------
		void setMessage(Text textElem) {
			// A non-empty message ID takes precedence over the raw string; with an empty ID the
			// element gets _Msg as it stands, even if null.
			if( _MsgID != System.Guid.Empty ) {
				textElem.MessageId = _MsgID;
			}else{
				textElem.Message = _Msg;
			}
		}
	}

	public class CutinHandleBase {
		public MenuHandle MenuHandle { get; private set; }
		public CutinProcBase Proc { get; private set; }

		public CutinHandleBase(MenuHandle menuHandle, CutinProcBase proc) {
			MenuHandle = menuHandle;
			Proc = proc;
		}

		//---------------------------------------------------------
		// wiFÏX
		//---------------------------------------------------------
		public virtual void setBgColor(via.Color col) {
			// Does nothing without a menu handle or a bg_screen rect; otherwise it recolours the
			// background that setup may have hidden.
			if( MenuHandle != null ) {
				var color = MenuHandle.getMenu().initRectElement("c_cutin/bg_screen");
				if( color != null ) {
					color.Color = col;
				}
			}
		}
	}

	public class CutinHandle1Button : CutinHandleBase {
		public enum ResultDef {
			Button,	// !j[
		}

		public ResultDef Result { get; set; }

		public CutinHandle1Button(MenuHandle menuHandle, CutinProcBase proc)
				: base(menuHandle, proc) {
			// Button is the only result, so the value is the same whether or not input has ended
			// the cut-in.
			Result = ResultDef.Button;
		}
	}

	//=============================================================================
	// ▽ IτΏ2Εξbn
	//=============================================================================
	public class CutinProc2Choice : CutinProcBase {
		CutinHandle2Choice _Handle;
		public CutinHandle2Choice setupHandle(MenuHandle menuHandle) {
			_Handle = new CutinHandle2Choice(menuHandle, this);
			return _Handle;
		}

		/// <summary>
		/// Receives the decided row index and replaces the default decision sound when provided.
		/// </summary>
		public delegate void DecideSoundActionHandler(int selectedIndex);

		System.Guid _MsgID;
		System.Guid _Select1MsgID = via.gui.MsgID.Com_Decide;
		System.Guid _Select2MsgID = via.gui.MsgID.Com_Cancel;
		/// <summary>
		/// True makes row 0 the starting row at setup, false makes it row 1.
		/// </summary>
		bool _DefaultSelectYes = true;
		bool _HideBg = true;
		bool _IsEnableCancelButton = true;
		GUIElementCache<SimpleList> _List;
		DecideSoundActionHandler _DecideSoundAction;

		//---------------------------------------------------------
		// τb¨
		//---------------------------------------------------------
		public CutinProc2Choice(CutinMenu.Category category, int vrTrackParamIndex, System.Guid msgID, System.Guid select1MsgID, System.Guid select2MsgID, bool defaultSelectYes, bool hideBg, bool isEnableCancelButton, DecideSoundActionHandler decideSoundAction = null)
				: base(category, vrTrackParamIndex) {
			_MsgID = msgID;
			_Select1MsgID = select1MsgID;
			_Select2MsgID = select2MsgID;
			_DefaultSelectYes = defaultSelectYes;
			_HideBg = hideBg;
			_IsEnableCancelButton = isEnableCancelButton;
			_DecideSoundAction = decideSoundAction;
		}
		// ^Cgb3ošţb¨
		public CutinProc2Choice(CutinMenu.Category category, int vrTrackParamIndex, System.Guid msgID, bool defaultSelectYes, bool hideBg, bool isEnableCancelButton)
				: this(category, vrTrackParamIndex, msgID, via.gui.MsgID.Com_Decide, via.gui.MsgID.Com_Cancel, defaultSelectYes, hideBg, isEnableCancelButton) {
		}

		//---------------------------------------------------------
		// Zbgbv
		//---------------------------------------------------------
		public override void setup(GUIController guiControl) {
			base.setup(guiControl);

			_List = new GUIElementCache<SimpleList>("c_cutin/cutin0", guiControl);
			_List.Element.setSelectedIndexSkipFocus((uint)(_DefaultSelectYes ? 0 : 1));

			MenuBase menu = _Handle.MenuHandle.getMenu();
			var textElem = menu.initTextElement("c_cutin/cutin0/m_text");
			textElem.MessageId = _MsgID;
			textElem = menu.initTextElement("c_cutin/cutin0/btn0/m_name");
			textElem.MessageId = _Select1MsgID;
			textElem = menu.initTextElement("c_cutin/cutin0/btn1/m_name");
			textElem.MessageId = _Select2MsgID;
			menu.PanelElement.PlayState = "cutin0";

			var bgScreenCache = new GUIElementCache<Rect>("c_cutin/bg_screen", guiControl);
			bgScreenCache.Element.Visible = !_HideBg;
		}

		//---------------------------------------------------------
		// XVÏ»
		//---------------------------------------------------------
		public override bool update() {
			// Iðζè
			if( MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, (isVrCutin == false)) ) {
				// notifyDecide maps row 0 to Select1 and any other row to Select2, so deciding on
				// row 1 gives Select2.
				notifyDecide((int)_List.Element.SelectedIndex);
				if( _DecideSoundAction != null ) {
					_DecideSoundAction((int)_List.Element.SelectedIndex);
				}else{
					MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Decision );
				}
				return true;
			}
			// ΏΤζά½Νε½©»θ
			else if( _IsEnableCancelButton && MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, (isVrCutin == false)) ) {
				// Cancel counts as choosing the second option and plays the back sound instead of
				// the decision sound.
				_Handle.Result =CutinHandle2Choice.ResultDef.Select2 ;
				MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Back );
				return true;
			}
			return false;
		}

		void notifyDecide(int selectNo) {
			if( selectNo == 0 ) {
				_Handle.Result = CutinHandle2Choice.ResultDef.Select1;
			}else{
				_Handle.Result = CutinHandle2Choice.ResultDef.Select2;
			}
		}
	}

	public class CutinHandle2Choice : CutinHandleBase {
		public enum ResultDef {
			Select1,
			Select2,
		}

		public ResultDef Result { get; set; }

		public CutinHandle2Choice(MenuHandle menuHandle, CutinProcBase proc)
				: base(menuHandle, proc) {
			// Select1 is the default, so a handle read before any input reports the first option.
			Result = ResultDef.Select1;
		}
	}

	//=============================================================================
	// ▽ κΝΙξbn(i[ξΤTu?`E±[`Moj^ÆΕQp)
	//=============================================================================
	public class CutinProcNoInput : CutinProcBase {
		CutinHandleNoInput _Handle;
		public CutinHandleNoInput setupHandle(MenuHandle menuHandle) {
			_Handle = new CutinHandleNoInput(menuHandle, this);
			return _Handle;
		}

		System.Guid _MsgID;
		bool _HideBg = true;
		GUIElementCache<SimpleList> _List;

		//---------------------------------------------------------
		// τb¨
		//---------------------------------------------------------
		public CutinProcNoInput(CutinMenu.Category category, int vrTrackParamIndex, System.Guid msgID, bool hideBg)
				: base(category, vrTrackParamIndex) {
			_MsgID = msgID;
			_HideBg = hideBg;
		}
		//---------------------------------------------------------
		// Zbgbv
		//---------------------------------------------------------
		public override void setup(GUIController guiControl) {
			base.setup(guiControl);

			_List = new GUIElementCache<SimpleList>("c_cutin/cutin3", guiControl);

			MenuBase menu = _Handle.MenuHandle.getMenu();
			var textElem = menu.initTextElement("c_cutin/cutin3/m_text");
			textElem.MessageId = _MsgID;
			menu.PanelElement.PlayState = "cutin3";

			var bgScreenCache = new GUIElementCache<Rect>("c_cutin/bg_screen", guiControl);
			bgScreenCache.Element.Visible = !_HideBg;
		}
		//---------------------------------------------------------
		// XVÏ»
		//---------------------------------------------------------
		public override bool update() {
			// Never reports completion, so this cut-in is not ended by its own update.
			return false;
		}
	}
	public class CutinHandleNoInput : CutinHandleBase {
		public enum ResultDef {
			NoButton,
		}

		public ResultDef Result { get; set; }

		public CutinHandleNoInput(MenuHandle menuHandle, CutinProcBase proc)
				: base(menuHandle, proc) {
			// NoButton is the only result value this handle can hold.
			Result = ResultDef.NoButton;
		}
	}
}
