/*
 * Relays trap explosions from a singleton to FSM actions that wait on them. A trap calls
 * explostion with whether the player was hit and the trap's type. LucasTrapHitCheck subscribes in
 * start and unsubscribes in end. In between it records the last explosion of its configured type,
 * and in update it ends the action on a hit or on an avoidance, as its flag selects.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;
using app;

namespace app
{
	public class LucasTrapMessage : SingletonBehavior<LucasTrapMessage>
	{
		public enum TrapType
		{
			Wire,
			FakeBox
		};
		
		public event Action<bool, TrapType> onTrapExplostion
		{
			add
			{
				this.dus = (Action<bool,LucasTrapMessage.TrapType>)Delegate.Combine(this.dus, value);
			}
			remove
			{
				this.dus = (Action<bool,LucasTrapMessage.TrapType>)Delegate.Remove(this.dus, value);
			}
		}

		public void explostion(bool playerHit,TrapType trapType)
		{
			this.dus(playerHit,trapType);
		}


		/// <summary>
		/// Starting from an empty handler lets explostion invoke dus with no null check, even when
		/// no action is subscribed.
		/// </summary>
		private Action<bool, LucasTrapMessage.TrapType> dus = delegate(bool hit, LucasTrapMessage.TrapType type)
		{
		};

		
	}
}

namespace app.fsm
{
	/// <summary>
	/// リュカの仕掛け系トラップの当たり判定確認用
	/// </summary>
	public class LucasTrapHitCheck : via.fsm.Action
	{
		[DataMember, Description("チェックするトラップの種類")]
		private LucasTrapMessage.TrapType TrapType;

		[DataMember, Description("プレイヤーが回避したときにActionEndする")]
		private bool IsAvoidActionEnd;

		private bool IsHit;
		private bool IsExplostion;

		public override void start(ActionArg arg)
		{
			base.start(arg);

			this.IsExplostion = false;
			this.IsHit = false;

			if (LucasTrapMessage.Instance != null)
			{
				LucasTrapMessage.Instance.onTrapExplostion += this.onTrapExplostion;
			}
		}

		public override void update(ActionArg arg)
		{
			base.update(arg);

			if (arg.DoneAction)
			{
				return;
			}

			if (!this.IsExplostion)
			{
				return;
			}

			// With IsAvoidActionEnd off, a hit ends the action; with it on, a miss does. Any other
			// outcome clears both flags, so only the next explosion is judged.
			if (this.IsHit && !this.IsAvoidActionEnd)
			{
				arg.notifyActionEnd();
				return;
			}
			else if(!this.IsHit && this.IsAvoidActionEnd)
			{
				arg.notifyActionEnd();
				return;
			}

			this.IsExplostion = false;
			this.IsHit = false;
		}

		public override void end(ActionArg arg)
		{
			base.end(arg);

			if (LucasTrapMessage.Instance != null)
			{
				LucasTrapMessage.Instance.onTrapExplostion -= this.onTrapExplostion;
			}
		}

		public void onTrapExplostion(bool hit,LucasTrapMessage.TrapType trapType)
		{
			if(trapType != this.TrapType)
			{
				return;
			}

			this.IsExplostion = true;
			this.IsHit = hit;
		}
	}
}
