/*
 * Builds and tracks a queue of cut-in dialogs. check opens every cut-in at once, first the reward
 * lists from RewardManager in batches, then a step that may put an item into the item box and show
 * a cut-in, gated by game state and two user-data flags, and reports whether anything was queued.
 * update, called repeatedly, walks the queue in order, runs each closed cut-in's callback and
 * drops it, and stops at the first one still open; isFlowEnd reports an empty queue.
 */
using System.Collections.Generic;
using System;
using via;
using via.gui;

namespace app
{
	public class StoreItemBoxController
	{
		/// <summary>
		/// Category and track index are stored first because every open call made during the checks
		/// reads them.
		/// </summary>
		public bool check( CutinMenu.Category category, int vrTrackParamIndex )
		{
			_Category = category;
			_VrTrackParamIndex = vrTrackParamIndex;

			checkReward();
			checkMiaItem();

			return _CutinList.Count > 0;
		}
		public void update()
		{
			var	deleteList = new List<KeyValuePair<app.cutin.CutinHandle1Button,Action>>();
			foreach( var pair in _CutinList )
			{
				// The entries processed before the open cut-in are removed so their callbacks run
				// only once; if the first is open nothing is removed.
				if( pair.Key.MenuHandle.isClosed() == false )
				{
					_CutinList.RemoveRange( 0, deleteList.Count );
					return;
				}

				if( pair.Value != null ){ pair.Value(); }
				deleteList.Add(pair);
			}

			// Reaching here means every cut-in was closed and handled.
			_CutinList.Clear();
		}
		public bool isFlowEnd()
		{
			return _CutinList.Count == 0;
		}

		private bool canGetReward()
		{
			if( SingletonBehavior<GameManager>.Instance.isMainGame() == false ){ return false; }

			return true;
		}
		private void checkReward()
		{
			if( canGetReward() == false ){ return; }

			var rewardDataList = SingletonBehavior<RewardManager>.Instance.storeReward();
			if( rewardDataList == null ){ return; }

			var header = message.get( MsgID.Cutin_Result_12 ) + "\n\n";
			var body = "";

			int i = 0;
			foreach (var rewardData in rewardDataList)
			{
				if( i > 0 ){ body += "\n"; }
				body += rewardData.getRewardString();
				i ++;
				// Seven rewards become three cut-ins with 3, 3 and 1 lines, each starting with the
				// same header.
				if( i >= _DisplayItemNum )
				{
					_CutinList.Add( new KeyValuePair<app.cutin.CutinHandle1Button,Action>( SingletonBehavior<MenuManager>.Instance.openCutinOK( MsgID.Cutin_Result_01, header+body, _Category, _VrTrackParamIndex ), null ) );
					body = "";
					i = 0;
				}
			}
			// Flushes the last partial batch; a null or empty list opens nothing.
			if( i > 0 )
			{
				_CutinList.Add( new KeyValuePair<app.cutin.CutinHandle1Button,Action>( SingletonBehavior<MenuManager>.Instance.openCutinOK( MsgID.Cutin_Result_01, header+body, _Category, _VrTrackParamIndex ), null ) );
			}

		}
		private void checkMiaItem()
		{
			// Granting runs before the display check, since a successful grant sets the flag that
			// isShowCutinGetMiaItem reads.
			if( canGetMiaItem() )
			{
				tryGetMiaItem();
			}

			if( isShowCutinGetMiaItem() )
			{
				app.cutin.CutinHandle1Button handle;
				handle = SingletonBehavior<MenuManager>.Instance.openCutinTextClose(
						MsgID.Cutin_Result_14,
						true,
						true,
						_Category,
						_VrTrackParamIndex,
						true,
						app.cutin.CutinProc1Button.StateType.Normal
					);

				_CutinList.Add(
					new KeyValuePair<app.cutin.CutinHandle1Button,Action>(
						handle, () => { 
							// Clearing the check flag after the cut-in closes keeps it from
							// showing again on later checks.
							var checkFlag = getMiaItemFlag("CheckedMiaItemGet");
							checkFlag.Bool = false;
						}
					)
				);
			}
		}

		private via.userdata.Variable getMiaItemFlag( string variableName )
		{
			return getVariable( "c04_2_Flag", variableName );
		}
		private bool canGetMiaItem()
		{
			if( canGetMiaItemGameFlow() == false ){ return false; }

			var getFlag = getMiaItemFlag("MiaItemGet");
			// A missing flag or one already set means the item is not granted.
			if( getFlag == null || getFlag.Bool ){ return false; }

			var player = GameManager.getPlayer();
			if( player == null ){ return false; }
			var playInventory = player.getComponent<Inventory>();
			if( playInventory == null ){ return false; }
			var itemBoxData = SingletonBehavior<SaveDataManager>.Instance.getPlayerInventorySaveData( PlayerID.Pl1000 );
			if( itemBoxData == null ){ return false; }

			return playInventory.canAddItemIntoItemBox( itemBoxData, canAddMiaItem );
		}

		private bool canAddMiaItem( string itemDataID )
		{
			// Excludes this one ID from what the item box may receive.
			if( itemDataID == "EvelynRadarMia" ){ return false; }
			return true;
		}
		private bool tryGetMiaItem()
		{
			var player = GameManager.getPlayer();
			if( player == null ){ return false; }
			var playInventory = player.getComponent<Inventory>();
			if( playInventory == null ){ return false; }
			var itemBoxData = SingletonBehavior<SaveDataManager>.Instance.getPlayerInventorySaveData( PlayerID.Pl1000 );
			if( itemBoxData == null ){ return false; }

			if( playInventory.tryAddItemIntoItemBox( itemBoxData, canAddMiaItem ) == false )
			{
				return false;
			}

			// Both flags are set only after the add succeeds.
			var getFlag = getMiaItemFlag("MiaItemGet");
			getFlag.Bool = true;
			var checkFlag = getMiaItemFlag("CheckedMiaItemGet");
			checkFlag.Bool = true;


			return true;
		}
		private bool isShowCutinGetMiaItem()
		{
			if( canGetMiaItemGameFlow() == false ){ return false; }

			var checkFlag = getMiaItemFlag("CheckedMiaItemGet");
			return checkFlag.Bool ;
		}

		private bool canGetMiaItemGameFlow()
		{
			if( SingletonBehavior<GameManager>.Instance.isMainGame() == false ){ return false; }

			var currentFlow = SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow;

			return ( currentFlow == GameFlowFsmManager.GameFlowKindEnum.C04_2_Main
				|| currentFlow == GameFlowFsmManager.GameFlowKindEnum.C04_3_Main
				) && false;
		}
		private via.userdata.Variable getVariable( string name, string variableName )
		{
			var userVariables = via.userdata.GlobalUserData.VariablesHub.findUserVariables( name );
			// Returns null when either the variable set or the variable is missing.
			if( userVariables == null ){ return null; }
			var variable = userVariables.findVariable( variableName );
			if( variable == null ){ return null; }

			return variable;
		}

		/// <summary>
		/// Most reward lines per cut-in.
		/// </summary>
		private static readonly int _DisplayItemNum = 3;
		private CutinMenu.Category _Category;
		private int _VrTrackParamIndex;

		private List<KeyValuePair<app.cutin.CutinHandle1Button,Action>>	_CutinList = new List<KeyValuePair<app.cutin.CutinHandle1Button,Action>>();
	}
}
