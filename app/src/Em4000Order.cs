/*
 * Passes Em4000 think-state and appear events on to the Em4000ActionController on the same object,
 * after the base order has handled them. It also names the current think state using the Em4000
 * state enum. OrderWork carries the fields of a warp order: a target point and two callbacks.
 */
using System;
using app.AI;
using app.Collision;
using app.Em4000;
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public class Em4000Order : EnemyOrder, IEm4000Order, IEnemyOrder, ICharacterOrder
	{
		public override void setThinkState(AIThinkStateSet thinkStateSet)
		{
			base.setThinkState(thinkStateSet);
			Em4000ActionController component = base.GameObject.getComponent<Em4000ActionController>();
			if (component != null)
			{
				// Skipped when the object has no Em4000ActionController.
				component.onSetThinkStateSet(thinkStateSet);
			}
		}

		/// <summary>
		/// The appear type goes over as its int value; for example, Mimicry2_Lying is passed as 61.
		/// An appear set of another class, or a missing action controller, skips the call.
		/// </summary>
		protected override void onAppear(AIThinkAppearSet appearSet)
		{
			base.onAppear(appearSet);
			Em4000ActionController component = base.GameObject.getComponent<Em4000ActionController>();
			app.Em4000.ThinkAppearSet thinkAppearSet = appearSet as app.Em4000.ThinkAppearSet;
			if (thinkAppearSet != null && component)
			{
				component.onAppear((int)thinkAppearSet.AppearType);
			}
		}

		protected override string getThinkStateName()
		{
			return this.think.thinkState.getStateName<app.Em4000.ThinkStateSet.Type>();
		}

		public enum OrderType
		{
			WarpTo
		}

		public class OrderWork : EnemyOrder.EnemyOrderWork
		{
			public GameObject warpToPoint;
			public Action<GameObject> CompletedWarpHandler;

			public Func<GameObject, GameObject> DecideWarpPointHandler;

			/// <summary>
			/// Order types (Type) by the names the callers use: Warp is OrderType.WarpTo, the type
			/// for which Em4000ActionController starts a warp.
			/// </summary>
			public static class EnType
			{
				public const int Warp = (int)OrderType.WarpTo;
			}
		}
	}
}
