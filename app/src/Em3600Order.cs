/*
 * Order component for this enemy. It caches the think and action controllers on awake. When an
 * order set of this enemy's type arrives, it keeps that set so the getters can hand out its
 * goto-search and sneak parameters. A state set resets thinking through the base, notifies the
 * action controller, and for this enemy's state type re-initializes resistance, records the state
 * and restarts thinking for the BattleStart and OmakeMode states. Appearing sets the leg state and
 * requests action code 0. Order and state requests run under LockObj.
 */
using System;
using System.Xml.Schema;
using via;
using via.attribute;
using app;
using app.AI;
using app.Command;
using app.Em3600;

namespace app
{
	[MenuCategoryAttribute("Behavior/Enemy/Em3600/")]
	public class Em3600Order : EnemyOrder, IEm3600Order
	{
		//外見型、Fsmセットを切り替えることなく出現型間で遷移(Bossでは二足4足、個別ではMoveを二足に)
		[System.SerializableAttribute]
		public class Appear
		{
			public enum Type
			{
				TwoLegIdle = 0,
				FourLegIdle,
			}
		}

		/// <summary>
		/// Filled from components on the same game object in doAwake; later methods use them
		/// without null checks.
		/// </summary>
		private Em3600Think MyThink;
		private Em3600ActionController MyAction;

		/// <summary>
		/// Last order set of this enemy's type. Order sets of another type leave it unchanged.
		/// </summary>
		private Em3600.Em3600ThinkOrderSet MyOrderSet;


		protected override void doAwake()
		{
			base.doAwake();
			MyThink = GameObject.getComponent<Em3600Think>();
			MyAction = GameObject.getComponent<Em3600ActionController>();
		}

		public override AI.AIThinkOrderSetBase.Handle requestThinkOrder(AI.AIThinkOrderSet orderSet)
		{
			lock(LockObj)
			{
				//応答形をキャスト変換

				var extendedOrderSet = orderSet as Em3600ThinkOrderSet;
				if (extendedOrderSet != null)
				{
					// Every case is empty, so only the assignment below has an effect.
					switch (extendedOrderSet.ThinkOrder)
					{
					case Em3600.ThinkOrder.None:

						break;
					case Em3600.ThinkOrder.PLSearchGoTo:

						break;
					case Em3600.ThinkOrder.SneakSet:

						break;
					}
					MyOrderSet = extendedOrderSet;
				}
				switch (orderSet.CommonOrder)
				{
					case CommonThinkOrder.None:

						break;
					case CommonThinkOrder.Wait:

						break;
					case CommonThinkOrder.Goto:

						break;
				}
				return base.requestThinkOrder(orderSet);
			}
		}

		public override void setThinkState(AIThinkStateSet stateSet)
		{
			lock (LockObj)
			{
				//思考のリセットも実行。
				base.setThinkState(stateSet);
				// The action controller is notified of every state set, even one not of this
				// enemy's type.
				MyAction.onSetThinkStateSet(stateSet);
				var extendedStateSet = stateSet as Em3600ThinkStateSet;
				if (extendedStateSet != null)
				{
					MyAction.ResistInit();

					switch (extendedStateSet.ThinkState)
					{
					case Em3600.ThinkState.None:
						// For None the state is recorded without a restart.
						MyThink.currentThinkState = Em3600.ThinkState.None;
						break;
					case Em3600.ThinkState.BattleStart:
						MyThink.currentThinkState = Em3600.ThinkState.BattleStart;
						MyThink.restart();
						break;
					case Em3600.ThinkState.OmakeMode:
						MyThink.currentThinkState = Em3600.ThinkState.OmakeMode;
						MyThink.restart();
						break;
					}
				}
				switch (stateSet.CommonState)
				{
					case CommonThinkState.None:
					break;
				}
			}
		}

		protected override void onAppear(AIThinkAppearSet appearSet)
		{
			base.onAppear(appearSet);
			// The action request is the same for both types; only the recorded leg state differs.
			// Any other value does nothing.
			var setType = this.getAppearType<Appear.Type>(appearSet);
			switch(setType)
			{
				case Appear.Type.TwoLegIdle:
				MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
				this.CommandAction.requestCommandAction(new ActionCode(0));
				break;
				case Appear.Type.FourLegIdle:
				MyThink.currentLegState = Em3600Think.LegState.FourLeg;
				this.CommandAction.requestCommandAction(new ActionCode(0));
				break;
			}

		}

		public override void onActivate(bool isUpdate, bool isDraw)
		{
			base.onActivate(isUpdate, isDraw);
		}

		public AIThinkGotoOrderSetParam getPLSearchGotoParam()
		{
			// Returns null until an order set of this enemy's type has been received.
			if (MyOrderSet != null)
			{
				return MyOrderSet.PLSearchGotoParam;
			}

			return null;
		}

		public SneakPointSetParam getSneakPointParam()
		{
			if (MyOrderSet != null)
			{
				return MyOrderSet.SneakPointParam;
			}
			return null;
		}
	}
}
