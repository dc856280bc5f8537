/*
 * Component that holds override actions in two fixed tables, one entry per Slot and one per Layer,
 * and runs them on every update. Push and pop calls fill and empty entries, terminating any active
 * previous occupant. update activates, processes or terminates each entry according to
 * IsCanOverrideAnimation, and removes entries whose action has ended. Subclasses set that
 * permission flag and may override restart and the bank and mask lookups.
 */
using via;
using via.attribute;

namespace app
{
	[UpdateOrder(-10)]
	public class OverrideActionController : DoomsBehavior
	{
		//==================================================================
		// フィールド
		//==================================================================
		// 上書きアクション
		OverrideAction[] BaseActions = new OverrideAction[System.Enum.GetNames(typeof(OverrideAction.Slot)).Length];
		OverrideAction[] BaseMultiActions = new OverrideAction[System.Enum.GetNames(typeof(OverrideAction.Layer)).Length];
		protected bool IsCanOverrideAnimation = false;			// 上書きアニメーションを認めるか
		
		
		
		// 参照クラス
		protected MotionManager MotionManager;
		
		
		
		//==================================================================
		// パブリックメソッド
		//==================================================================
		public virtual void restart()
		{
		}
		
		
		
		public void clear()
		{
			// アクションを削除する
			for(int i = 0; i < BaseActions.Length; i++)
			{
				if(BaseActions[i] != null)
				{
					// アクションが有効であれば削除する
					if(BaseActions[i].isActive == true)
					{
					    // Only active actions need terminate to stop playback; inactive ones are
					    // just released.
					    BaseActions[i].terminate();
					}

				    BaseActions[i] = null;
				}
			}
		}

		
		public void clearMulti()
		{
			// アクションを削除する
			for(int i = 0; i < BaseMultiActions.Length; i++)
			{
				if(BaseMultiActions[i] != null)
				{
					// アクションが有効であれば削除する
					if(BaseMultiActions[i].isActive == true)
					{
					    BaseMultiActions[i].terminate();
					}

				    BaseMultiActions[i] = null;
				}
			}
		}
		
		
		
		public void pushBaseAction(OverrideAction.Slot slot, OverrideAction action)
		{
			// An index past the table, possible only with a value outside the enum, is ignored.
			int slotIndex = (int)slot;
			
			if(slotIndex < BaseActions.Length)
			{
				// Actions are set up lazily on the first push, and again when re-pushed after ending.
				if(action.isSetuped == false || action.isActionEnd == true)
				{
					action.setup(GameObject);
				}

				// The slot has to be set before activation, because it decides the playback
				// priority.
				action.slot = slot;

				// 同一になった場合は上書く
				if(BaseActions[slotIndex] != null)
				{
					// The previous occupant is stopped if active and then replaced. The new action
					// is not activated here; the next update activates it while override animation
					// is allowed.
					if(BaseActions[slotIndex].isActive == true)
					{
						BaseActions[slotIndex].terminate();
					}
				}
				BaseActions[slotIndex] = action;
			}
		}

		
		
		public void popBaseAction(OverrideAction.Slot slot)
		{
			int slotIndex = (int)slot;
			
			if(slotIndex < BaseActions.Length)
			{
				if(BaseActions[slotIndex] != null)
				{
					if(BaseActions[slotIndex].isActive == true)
					{
				    	BaseActions[slotIndex].terminate();
					}
					BaseActions[slotIndex] = null;
				}
			}
		}
		
		public void popBaseAction(OverrideAction action)
		{
			if(action == null){ return; }
			
			// Matches by reference and pops the first slot holding the action. A null or absent
			// action does nothing.
			for(uint i = 0; i < BaseActions.Length ; ++i)
			{
				if(BaseActions[i] != null && BaseActions[i] == action)
				{
					popBaseAction((OverrideAction.Slot)i);
					return;
				}
			}
		}
		
		
		
		
		
		public void pushBaseMultiAction(OverrideAction.Layer layer, OverrideAction action)
		{
			int layerIndex = (int)layer;
			
			if(layerIndex < BaseMultiActions.Length)
			{
				// Same rules as pushBaseAction, keyed by layer instead of slot.
				if(action.isSetuped == false || action.isActionEnd == true)
				{
					action.setup(GameObject);
				}

				action.layer = layer;

				// 同一になった場合は上書く
				if(BaseMultiActions[layerIndex] != null)
				{
					if(BaseMultiActions[layerIndex].isActive == true)
					{
						BaseMultiActions[layerIndex].terminate();
					}
				}
				BaseMultiActions[layerIndex] = action;
			}
		}

		
		
		public void popBaseMultiAction(OverrideAction.Layer layer)
		{
			int layerIndex = (int)layer;
			
			if(layerIndex < BaseMultiActions.Length)
			{
				if(BaseMultiActions[layerIndex] != null)
				{
					if(BaseMultiActions[layerIndex].isActive == true)
					{
				    	BaseMultiActions[layerIndex].terminate();
					}
					BaseMultiActions[layerIndex] = null;
				}
			}
		}
		
		public void popBaseMultiAction(OverrideAction action)
		{
			if(action == null){ return; }
			
			for(uint i = 0; i < BaseMultiActions.Length ; ++i)
			{
				if(BaseMultiActions[i] != null && BaseMultiActions[i] == action)
				{
					popBaseMultiAction((OverrideAction.Layer)i);
					return;
				}
			}
		}

		
		//==================================================================
		// オーバーライド
		//==================================================================
		public virtual uint getMotionBankID(OverrideAction.Slot slot) { return 0; }
		
		
		
		/// <summary>
		/// Both lookups return 0 here; the Em2000 subclass returns 5 and 2.
		/// </summary>
		public virtual uint getJointMaskID(OverrideAction.Slot slot) { return 0; }
		
		
		
		//==================================================================
		// 内部メソッド
		//==================================================================
		protected override void doAwake()
		{
			// Resolved here so that subclasses can register motion delegates with it.
			base.doAwake();
			
			// 参照解決
			MotionManager = GameObject.getComponent<MotionManager>();
		}
		
		
	
		public override void update()
		{
			// Slot actions are updated before layer actions on every frame.
			updateBaseAction();
			updateBaseMultiAction();
		}

		
		
		/// <summary>
		/// Scans from the last slot down, so the highest-index occupied slot is returned:
		/// HighAction before Tension. Returns null when all slots are empty.
		/// </summary>
		OverrideAction findNextBaseAction()
		{
			// 上書きアクション更新
			for(int i = (BaseActions.Length - 1); i >= 0; i--)
			{
				if(BaseActions[i] != null)
				{
					if(BaseActions[i] != null)
					{
						return BaseActions[i];
					}
				}
			}
			return null;
		}

		
		
		void updateBaseAction()
		{
			// 上書きアクション更新
			for(int i = 0; i < BaseActions.Length; i++)
			{
				if(BaseActions[i] != null)
				{
					// 終了処理
					if(BaseActions[i].isActionEnd == true)
					{
						// An ended action, whether it finished on its own or was terminated on an
						// earlier frame, is terminated once more and released before any other
						// step.
						BaseActions[i].terminate();

						BaseActions[i] = null;
						continue;
					}

					
					if(BaseActions[i].isActive == true)
					{
						// Permission is checked every frame: losing it ends the active action,
						// which is dropped on the next frame; an action pushed while permission is
						// off waits and starts once permission is given.
						if(IsCanOverrideAnimation == false)
						{
						   BaseActions[i].terminate();
						}
					}
					else
					{
						if(IsCanOverrideAnimation == true)
						{
							BaseActions[i].activate();
						}
					}

					// This is checked again after the switch above, so an action activated this
					// frame is processed in the same frame and one just terminated is not.
					if(BaseActions[i].isActive == true)
					{
						BaseActions[i].process();
					}
				}
			}
		}
		
		
		
		void updateBaseMultiAction()
		{
			// 上書きアクション更新
			for(int i = 0; i < BaseMultiActions.Length; i++)
			{
				if(BaseMultiActions[i] != null)
				{
					// 終了処理
					if(BaseMultiActions[i].isActionEnd == true)
					{
						BaseMultiActions[i].terminate();

						BaseMultiActions[i] = null;
						continue;
					}

					
					if(BaseMultiActions[i].isActive == true)
					{
						// The layer table follows the same permission rules as the slot table.
						if(IsCanOverrideAnimation == false)
						{
						   BaseMultiActions[i].terminate();
						}
					}
					else
					{
						if(IsCanOverrideAnimation == true)
						{
							BaseMultiActions[i].activate();
						}
					}

					if(BaseMultiActions[i].isActive == true)
					{
						BaseMultiActions[i].process();
					}
				}
			}
		}
	}
}
