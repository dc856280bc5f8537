/*
 * Shows the loading tip supplied by TipsManager, with a page counter and left and right arrows
 * when more than one tip is available. onOpen loads the current tip and picks the left or right
 * layout from PosState. On each update, Right or Left asks the manager for the next or previous
 * tip, redraws it and plays that arrow's DECIDE animation. Input is ignored until the finish
 * callback sees the DECIDE state and clears IsArrowAnim. PanelState members are passed to panels
 * through ToString, so their names must match the state names in the GUI data.
 */
using via.gui;
using via.attribute;

namespace app
{
	public	class	TipsGUI	:	MenuBase
	{
		// 表示位置
		public enum TipsPosState
		{
			Left,
			Right,
		};

		// 表示状態
		public enum PanelState
		{
			DEFAULT = 0,
			DECIDE = 1,
			DISABLE = 2,
		};

		// 表示位置 文字列配列
		public static readonly string[] TipsPosStateNames =
		{
			"LEFT",
			"RIGHT",
		};

		// プロパティ： 表示位置
		public TipsPosState PosState { get; set; }

		// プライベート：画面描画変数
		private Panel					_MainPanel;
		private Text					_TitleText;
		private Text					_DescriptionText;
		private Panel					PagerPanel;
		private Text					PagerText;
		private Panel					ArrowLeft;
		private Panel					ArrowRight;
		/// <summary>
		/// True from an arrow press until that arrow's DECIDE animation finishes; blocks further
		/// paging in the meantime.
		/// </summary>
		private bool					IsArrowAnim;
		/// <summary>
		/// Copy of the manager's tip count, refreshed whenever a non-null tip is shown; paging
		/// needs more than one.
		/// </summary>
		private int						ShowTipsCount;

		//Path
		public static readonly string MainControlPath = "/main";
		public static readonly string TipsControlPath = MainControlPath + "/c_tips";
		public static readonly string TipsTitlePath = TipsControlPath + "/m_title";
		public static readonly string TipsDescriptionPath = TipsControlPath + "/m_desc";
		public static readonly string PagerControlPath = TipsControlPath + "/pager";
		public static readonly string PagerTextPath = PagerControlPath + "/m_page";
		public static readonly string ArrowLeftControlPath = TipsControlPath + "/page_arrow_left";
		public static readonly string ArrowRightControlPath = TipsControlPath + "/page_arrow_right";

		protected override void onStart()
		{
			base.onStart();

			_MainPanel = getGUIElement<Panel>(MainControlPath);
			_TitleText = getGUIElement<Text>(TipsTitlePath);
			_DescriptionText = getGUIElement<Text>(TipsDescriptionPath);
			PagerPanel = getGUIElement<Panel>(PagerControlPath);
			PagerText = getGUIElement<Text>(PagerTextPath);
			ArrowLeft = getGUIElement<Panel>(ArrowLeftControlPath);
			ArrowRight = getGUIElement<Panel>(ArrowRightControlPath);
			// Both arrows share one finish handler, which reacts only to the DECIDE state.
			ArrowLeft.StateFinished = arrowAnimationFinished;
			ArrowRight.StateFinished = arrowAnimationFinished;
		}

		protected override void onOpen()
		{
			setSegment(GUISegmentOrder.LoadingIcon);

			// Without a TipsManager, the tip text and layout are left as they were.
			if(SingletonBehavior<TipsManager>.Instance != null)
			{
				setTipsMessage(SingletonBehavior<TipsManager>.Instance.getTipsData());
				setupPosState();
			}
			// Cleared on each open so paging is not blocked by an arrow animation that was still
			// playing when the menu last closed.
			IsArrowAnim = false;
		}

		protected override void onClose()
		{
			if(SingletonBehavior<TipsManager>.Instance != null)
			{
				hideTips();
			}
		}

		protected override void onOpenUpdate()
		{
			if(IsArrowAnim)
			{
				return;
			}
			// For story tips the manager reports a count of 1, so paging only happens for restart
			// tips.
			if( (SingletonBehavior<TipsManager>.Instance != null) && (ShowTipsCount > 1) )
			{
				if(SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Right, true))//次のTIPSを見たい
				{
					setTipsMessage(SingletonBehavior<TipsManager>.Instance.getNextTipsData());
					ArrowRight.PlayState = PanelState.DECIDE.ToString();
					ArrowRight.PlayFrame = 0.0f;
					IsArrowAnim = true;
				}else
				if(SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Left, true))//前のTIPSを見たい
				{
					setTipsMessage(SingletonBehavior<TipsManager>.Instance.getPrevTipsData());
					ArrowLeft.PlayState = PanelState.DECIDE.ToString();
					ArrowLeft.PlayFrame = 0.0f;
					IsArrowAnim = true;
				}
			}
		}

		private void setTipsMessage(TipsData data)
		{
			if(data == null)
			{
				// A null tip hides both texts but leaves the pager, the arrows and ShowTipsCount
				// untouched.
				_TitleText.Visible = false;
				_DescriptionText.Visible = false;
				return;
			}
			_TitleText.Visible = true;
			_DescriptionText.Visible = true;
			_TitleText.MessageId = data.TitleMessageId;
			_DescriptionText.MessageId = data.DescriptionMessageId;

			// ページ数
			ShowTipsCount = SingletonBehavior<TipsManager>.Instance.currentTipsCount;
			// The manager's index is 0-based, so index 1 of 5 is shown as page 2 of 5 through the
			// Com_Rate format.
			int current = SingletonBehavior<TipsManager>.Instance.currentTipsIndex + 1;

			if(ShowTipsCount <= 1)
			{
				PagerPanel.PlayState = PanelState.DISABLE.ToString();
				ArrowLeft.PlayState = PanelState.DISABLE.ToString();
				ArrowRight.PlayState = PanelState.DISABLE.ToString();
			}
			else
			{
				PagerPanel.PlayState = PanelState.DEFAULT.ToString();
				ArrowLeft.PlayState = PanelState.DEFAULT.ToString();
				ArrowRight.PlayState = PanelState.DEFAULT.ToString();
				PagerText.Message = string.Format(message.get(MsgID.Com_Rate), current, ShowTipsCount);
			}
		}

		// 表示位置設定
		private void setupPosState()
		{
			// PosState indexes the names array, so Left selects "LEFT" and Right selects "RIGHT";
			// the enum order must match the array order.
			_MainPanel.PlayState = TipsPosStateNames[(int)PosState];
		}

		// TIPS非表示
		private void hideTips()
		{
		}

		// アニメーション終了調査
		private void arrowAnimationFinished(Control control)
		{
			// Finishing any other state, such as DEFAULT or DISABLE, leaves the flag set.
			if(control.PlayState == PanelState.DECIDE.ToString())
			{
				IsArrowAnim = false;
			}
		}
	}
}
