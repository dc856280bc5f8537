/*
 * Starts the birthday game when a player touches this object or enters either gate of its GateSet,
 * then destroys the object. Each trigger only asks the game master to start; the object is removed
 * in response to the master's GameStartEvent, which awake subscribes to. start plays an effect,
 * and onDestroy detaches the handlers.
 */
using via;
using via.physics;

using ModeVar = app.BirthdayGameMaster;

namespace app
{
	public class BirthdayStartLine : Behavior, IColliders
	{
		private GateSet GateSetRef;
		private ObjectEffectManager EffectComp;

		public override void awake()
		{
			if (ModeVar.Instance != null)
			{
				ModeVar.Instance.GameStartEvent += this.gameStartEvent;
			}

			this.EffectComp = this.GameObject.getComponent<ObjectEffectManager>();
			this.GateSetRef = this.GameObject.getComponent<GateSet>();
			// Without a GateSet, the only trigger left is collision contact through onContact.
			if (this.GateSetRef == null)
			{
				return;
			}

			this.GateSetRef.EnterA += this.requestGameStart;
			this.GateSetRef.EnterB += this.requestGameStart;
		}

		public override void start()
		{
			if (this.EffectComp != null)
			{
				this.EffectComp.requestEffect(new EffectID(0, 0));
			}
		}

		public override void onDestroy()
		{
			if (ModeVar.Instance != null)
			{
				ModeVar.Instance.GameStartEvent -= this.gameStartEvent;
			}

			this.EffectComp = null;

			if (this.GateSetRef == null)
			{
				return;
			}

			// Assigning null clears each gate event completely, so this removes every handler on
			// it and not only this object's.
			this.GateSetRef.EnterA = null;
			this.GateSetRef.EnterB = null;
			this.GateSetRef = null;
		}

		public void onContact(CollisionInfo collisionInfo)
		{
			// Only CollidableB is checked, so the Player must be the other collider in the
			// contact.
			if (collisionInfo.CollidableB.GameObject.Tag != "Player")
			{
				return;
			}

			this.requestGameStart(null);
		}

		public void onOverlapping(CollisionInfo collisionInfo) { }
		public void onSeparate(CollisionInfo collisionInfo) { }

		/// <summary>
		/// The optional argument lets this method be both the gate event handler and a plain call
		/// from onContact.
		/// </summary>
		private void requestGameStart(GateEventArgs arg = null)
		{
			if (ModeVar.Instance == null)
			{
				return;
			}

			ModeVar.Instance.notifyGameStart();
		}

		private void gameStartEvent()
		{
			GameObject.destroy(this.GameObject);
		}
	}
}
