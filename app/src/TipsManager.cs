/*
 * Chooses and serves the tips shown while loading. openTipsGUI records the chapter and a flow kind
 * and number, picks the group with the highest FlowNo not above that number, and builds the tip
 * list before opening TipsGUI. TipsGUI then pulls tips through getTipsData and the next and
 * previous getters. In the Title chapter only the first ID of the chosen story group is shown;
 * otherwise the restart group's flag-checked tips are cycled with a wrapping index. closeTipsGUI
 * closes the menu, clears every flag in TipsVariableDefine and advances the index, which carries
 * over while the same group stays selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via.attribute;

namespace app
{
	public class TipsManager : SingletonBehavior<TipsManager>
	{
		// プライベートデータ変数
		[DataMember]
		private TipsDataHolder TipsDataHolder = new TipsDataHolder();
		[DataMember]
		private TipsDataGroupHolder RestartTipsDataGroup = new TipsDataGroupHolder();
		[DataMember]
		private TipsDataGroupHolder StoryTipsDataGroup = new TipsDataGroupHolder();
		private TipsDataGroup CurrentRestartTipsDataGroup = null;
		private TipsDataGroup CurrentStoryTipsDataGroup = null;
		/// <summary>
		/// Number of tips for the current open: 1 for a story group with any ID, the filtered list
		/// size for restart tips, and 0 when no group fits.
		/// </summary>
		private int ShowTipsCount = 0;

		// 続きから TIPS
		private List<TipsDataControl> RestartTipsDataList = new List<TipsDataControl>();
		/// <summary>
		/// Position in RestartTipsDataList; it wraps in both directions and is reset to 0 only when
		/// the list is rebuilt.
		/// </summary>
		private int RestartTipsIndex = 0;
		public class TipsDataControl
		{
			TipsData Data;
			public TipsData data { get { return Data; } }
			/// <summary>
			/// Reads the FSM global bool for CheckFlag on every access, so the result reflects the
			/// flag at that moment.
			/// </summary>
			public bool isFlagEnabled
			{
				get
				{
					if(Data == null)
					{
						return false;
					}
					return GameManager.getFsmGlobalBoolValueId(Data.CheckFlag, null);
				}
			}
			public bool isCheckFlag
			{
				get{return ((Data==null) ? false : Data.IsCheckFlag);}
			}
			public TipsDataControl(TipsData tipsData)
			{
				Data = tipsData;
			}
		};

		// TIPS
		private List<TipsData> TipsDataList = new List<TipsData>();

		// プロパティ：ストーリー用のTIPSですか？
		public bool isStoryTips
		{
			get
			{
				// Story tips apply only when the chapter recorded at open is Title.
				return (OpenTipsChapter == GameManager.ChapterNo.Title);
			}
		}

		//プロパティ：表示されているTIPSの全数
		public int currentTipsCount { get { return ShowTipsCount; } }
		//プロパティ：表示されているTIPSのindex
		public int currentTipsIndex { get { return RestartTipsIndex; } }

		// ゲームフロー設定要求
		public void setCurrentGameFlow(int flowNo)
		{
			CurrentGameFlowNo = flowNo;
		}

		// ロード完了したゲームフロー設定要求
		public void setLoadEndGameFlow(GameFlowFsmManager.GameFlowKindEnum gameFlow, int flowNo)
		{
			LoadEndGameFlow = gameFlow;
			LoadEndGameFlowNo = flowNo;
		}

		// TIPS Open 要求
		public void openTipsGUI(TipsGUI.TipsPosState Pos = TipsGUI.TipsPosState.Right)
		{
			// 処理前に必ず処理されるゲームフロー情報設定
			OpenTipsChapter = SingletonBehavior<GameManager>.Instance.CurrentChapter;
			// The chapter is stored just above because isStoryTips reads it; story tips take the
			// flow saved by setLoadEndGameFlow, while restart tips take the live main flow with
			// the number from setCurrentGameFlow.
			if(isStoryTips)
			{
				OpenTipsGameFlow = LoadEndGameFlow;
				OpenTipsGameFlowNo = LoadEndGameFlowNo;
			}
			else
			{
				OpenTipsGameFlow = SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow;
				OpenTipsGameFlowNo = CurrentGameFlowNo;
			}

			setupTipsData();
			openTipsGUIInternal(Pos);
		}

		// TIPS Close 要求
		public void closeTipsGUI()
		{
			// The index advances after closing, so the next open with the same group begins on the
			// following tip; for example, index 2 of 3 wraps to 0.
			closeTipsGUIInternal();

			// システム情報破棄
			resetAllGlobalVariable();

			// インデックス インクリメント
			increaseRestartTipsIndex();
		}

		// TIPSが閉じましたか？
		public bool isTipsGUIClosed()
		{
			// Returns false before any open, so a caller waiting for closure does not treat a menu
			// that never opened as closed.
			if(TipsMenuHandler == null)
			{
				return false;
			}
			return TipsMenuHandler.isClosed();
		}

		// TIPS表示情報 取得
		public TipsData getTipsData()
		{
			return getTipsDataInternal();
		}

		// TIPS表示情報 取得( Next )
		public TipsData getNextTipsData()
		{
			// Advances before reading, so the returned tip becomes the new current one;
			// currentTipsIndex and closeTipsGUI share the same index.
			increaseRestartTipsIndex();
			return getTipsData();
		}

		// TIPS表示情報 取得( Prev )
		public TipsData getPrevTipsData()
		{
			decreaseRestartTipsIndex();
			return getTipsData();
		}

		// 情報キー設定
		public void setGlobalVariable(TipsVariableDefine.Tag tag)
		{
			GameManager.setFsmGlobalBoolValue(TipsVariableDefine.getString(tag), true);
		}

		// 情報破棄
		public void resetAllGlobalVariable()
		{
			foreach(var pair in TipsVariableDefine.Dic)
			{
				GameManager.setFsmGlobalBoolValue(pair.Value, false);
			}
		}

		// 初期化
		protected override void doAwake()
		{
			base.doAwake();

			// Copies the configured tips into a working list that later lookups search by TipsID.
			if(TipsDataHolder != null)
			{
				foreach(var data in TipsDataHolder.TipsDataList)
				{
					TipsDataList.Add(data);
				}
			}
		}

		// 更新
		protected override void doUpdate()
		{
			base.doUpdate();
		}

		// TIPS Open
		private void openTipsGUIInternal(TipsGUI.TipsPosState Pos = TipsGUI.TipsPosState.Right)
		{
			TipsMenuHandler = SingletonBehavior<MenuManager>.Instance.openTipsGUI(Pos);
		}

		// TIPS Close
		private void closeTipsGUIInternal()
		{
			SingletonBehavior<MenuManager>.Instance.closeTipsGUI();
		}

		// TIPS設定
		private void setupTipsData()
		{
			// Reset first so that every early return leaves a count of 0.
			ShowTipsCount = 0;

			// store info
			TipsDataGroup suitableTipsGroup = getSuitableTipsDataGroup();
			if(suitableTipsGroup == null)
			{
				via.debug.infoLine("TipsManager: Cannot find suitable Tips group");
				return;
			}

			// striry tips
			if(isStoryTips)
			{
				if(suitableTipsGroup.TipsId.Count <= 0)
				{
					return;
				}
				CurrentStoryTipsDataGroup = suitableTipsGroup;
				ShowTipsCount = 1;
				return;
			}

			// setup restart tips
			if( (CurrentRestartTipsDataGroup == null) || (suitableTipsGroup != CurrentRestartTipsDataGroup) )
			{
				// The list is rebuilt only when the selected group changes, so an open that picks
				// the same group keeps the old index and the old flag results.
				via.debug.infoLine("TipsManager: Set " + suitableTipsGroup.GroupName + " tips group");
				CurrentRestartTipsDataGroup = suitableTipsGroup;
				setupRestartTipsDataList();
			}
			ShowTipsCount = RestartTipsDataList.Count;
		}

		// TIPS情報取得
		private TipsData getTipsDataInternal()
		{
			// stry tips
			if(isStoryTips)
			{
				if((CurrentStoryTipsDataGroup == null) || (CurrentStoryTipsDataGroup.TipsId.Count <= 0))
				{
					return null;
				}
				// Only the group's first ID is used for story tips, and an ID with no matching tip
				// gives null.
				TipsData data = TipsDataList.Find(
						delegate(TipsData tips)
						{
							if(tips.TipsID == CurrentStoryTipsDataGroup.TipsId[0])
								return true;
							else
								return false;//何も無ければfalse
						}
				);
				if(data == null)
				{
					return null;
				}
				return data.duplicate();
			}

			// restart tips
			if(RestartTipsDataList.Count <= 0)
			{
				return null;
			}
			TipsDataControl control = getCurrentRestartTips();
			return control.data.duplicate();
		}

		// 適正なTIPS情報リストを調査（ゲームフロー番号比較）
		private TipsDataGroup getSuitableTipsDataGroup()
		{
			TipsDataGroup select = null;	// Chapter = OpenTipsGameFlow　&& FlowNo <= OpenTipsGameFlowNo の条件で調査する

			var tipsGroups = RestartTipsDataGroup.TipsDataGroupList;
			if(isStoryTips)
			{
				tipsGroups = StoryTipsDataGroup.TipsDataGroupList;
			}
			foreach(var group in tipsGroups)
			{
				// A group's Chapter is compared with the flow kind, not with the chapter number.
				if(group.Chapter != OpenTipsGameFlow)
				{
					continue;
				}
				if(group.FlowNo > OpenTipsGameFlowNo)
				{
					continue;
				}

				if(select == null)
				{
					select = group;
					continue;
				}
				// Among matching groups the highest FlowNo wins, and ties keep the earlier group.
				// Example: with groups at FlowNo 0, 3 and 7 and a flow number of 5, group 3 is
				// selected.
				if(group.FlowNo > select.FlowNo)
				{
					select = group;
				}
			}
			return select;
		}

		// 再スタート用TIPSリスト作成
		private void setupRestartTipsDataList()
		{
			RestartTipsDataList.Clear();

			// 全TIPS情報から、ID情報比較し表示TIPS情報を作成
			foreach(uint tipsId in CurrentRestartTipsDataGroup.TipsId)
			{
				// IDs with no matching tip are skipped, and tips with a flag check are kept only
				// if their flag is set at build time; the list follows the group's ID order.
				TipsData data = TipsDataList.Find(
						delegate(TipsData tips)
						{
							if(tips.TipsID == tipsId)
								return true;
							else
								return false;//何も無ければfalse
						}
				);
	
				if(data == null)
				{
					continue;
				}

				TipsDataControl control = new TipsDataControl(data);
				if(control.isCheckFlag)
				{// 情報存在チェックあり
					if(!control.isFlagEnabled)
					{
						continue;
					}
				}
				RestartTipsDataList.Add(control);
			}

			// Every newly built list starts at its first tip.
			RestartTipsIndex = 0;
		}

		// TIPS情報取得
		private TipsDataControl getCurrentRestartTips()
		{
			TipsDataControl control = RestartTipsDataList[RestartTipsIndex];

			return control;
		}

		// インデックス インクリメント
		private void increaseRestartTipsIndex()
		{
			// Wraps to 0 past the end; with an empty list the index also lands on 0.
			RestartTipsIndex ++;
			if(RestartTipsIndex >= RestartTipsDataList.Count)
			{
				RestartTipsIndex = 0;
			}
		}

		// インデックス デクリメント
		private void decreaseRestartTipsIndex()
		{
			// Wraps to the last tip below 0; with an empty list the index becomes -1.
			RestartTipsIndex --;
			if(RestartTipsIndex < 0)
			{
				RestartTipsIndex = RestartTipsDataList.Count - 1;
			}
		}

		// プライベート：TIPS 用メニューハンドル
		private MenuHandle TipsMenuHandler;
		/// <summary>
		/// Flow number last set by setCurrentGameFlow; restart tips use it.
		/// </summary>
		private int CurrentGameFlowNo = 0;
		/// <summary>
		/// Flow number and kind last set by setLoadEndGameFlow; story tips use them.
		/// </summary>
		private int LoadEndGameFlowNo = 0;
		private GameFlowFsmManager.GameFlowKindEnum LoadEndGameFlow = GameFlowFsmManager.GameFlowKindEnum.None;
		/// <summary>
		/// Values captured in openTipsGUI that group selection filters on.
		/// </summary>
		private int OpenTipsGameFlowNo = 0;
		private GameManager.ChapterNo OpenTipsChapter = GameManager.ChapterNo.NoChapter;
		private GameFlowFsmManager.GameFlowKindEnum OpenTipsGameFlow = GameFlowFsmManager.GameFlowKindEnum.None;
	}
}
