/*
 * Keeps a door's locked flag and raises OnLocked or OnUnlocked, passing the door itself, only when
 * that flag actually changes. Sounds go through a WwiseContainerApp fetched from the same game
 * object in doAwake and cleared in doOnDestroy, so callSE triggers sound only between those two
 * calls.
 */
using System;
using System.Collections.Generic;
using via;
using via.motion;

namespace app
{
	/// <summary>
	/// Base for doors: tracks lock state, raises lock events and plays sounds through an optional
	/// Wwise container.
	/// </summary>
	public abstract class Door : DoomsBehavior
	{
		private WwiseContainerApp WwiseContainer;

		private bool IsLocked = false;
		public bool isLocked
		{
			get { return this.IsLocked; }
		}

		/// <summary>
		/// Starts with an empty handler so LockedHandler can be invoked without a null check.
		/// </summary>
		private System.Action<Door> LockedHandler = (Door callee) =>
		{
			return;
		};
		/// <summary>
		/// Subscribing swaps the handler with a compare-exchange loop: if another thread replaced
		/// LockedHandler between the read and the write, the loop rereads and combines again, so no
		/// concurrent subscription is lost.
		/// </summary>
		public event System.Action<Door> OnLocked
		{
			add
			{
				System.Action<Door> tmp;
				var sysTmp = this.LockedHandler;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Combine(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<System.Action<Door>>(ref this.LockedHandler, (System.Action<Door>)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
			remove
			{
				System.Action<Door> tmp;
				var sysTmp = this.LockedHandler;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Remove(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<System.Action<Door>>(ref this.LockedHandler, (System.Action<Door>)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
		}

		/// <summary>
		/// Same no-op start as LockedHandler, so unlockDoor can call it directly.
		/// </summary>
		private System.Action<Door> UnlockedHandler = (Door callee) =>
		{
			return;
		};
		/// <summary>
		/// Uses the same retrying compare-exchange as OnLocked.
		/// </summary>
		public event System.Action<Door> OnUnlocked
		{
			add
			{
				System.Action<Door> tmp;
				var sysTmp = this.UnlockedHandler;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Combine(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<System.Action<Door>>(ref this.UnlockedHandler, (System.Action<Door>)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
			remove
			{
				System.Action<Door> tmp;
				var sysTmp = this.UnlockedHandler;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Remove(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<System.Action<Door>>(ref this.UnlockedHandler, (System.Action<Door>)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
		}
		protected override void doAwake()
		{
			base.doAwake();
			this.gatherComponents();
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			// Clearing the container here makes later callSE calls play nothing.
			this.releaseComponents();
		}

		public virtual void lockDoor()
		{
			// Fires only on a real change, so repeated lockDoor calls raise OnLocked once.
			if(!this.IsLocked)
			{
				this.IsLocked = true;
				// IsLocked is set before the handlers run, so a handler reading isLocked sees
				// true.
				this.LockedHandler(this);
			}
		}
		/// <summary>
		/// Mirrors lockDoor: unlocking a door that is already unlocked raises nothing.
		/// </summary>
		public virtual void unlockDoor()
		{
			if (this.IsLocked)
			{
				this.IsLocked = false;
				this.UnlockedHandler(this);
			}
		}


		#region components
		private void gatherComponents()
		{
			// Null when the object has no container; callSE checks for that.
			this.WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
		}
		private void releaseComponents()
		{
			this.WwiseContainer = null;
		}
		/// <summary>
		/// Silently does nothing when the object has no WwiseContainerApp.
		/// </summary>
		protected void callSE(uint triggerID)
		{
			if (null != this.WwiseContainer)
			{
				this.WwiseContainer.trigger(triggerID);
			}
		}
		#endregion

	}
}
