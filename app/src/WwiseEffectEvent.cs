/*
 * Plays a Wwise trigger as an effect event. The name is hashed once, and a target GameObject is
 * obtained from WwiseManager at start. The trigger is posted on that target only when listener 0
 * is within MaxDistance. While running, the target follows the emitter position; on stop the
 * trigger can be stopped, and on terminate the target is destroyed. The container comes from the
 * effect creator when an EffectInfoHolder names one, and otherwise from this object.
 */
using via.behavior;
using via.wwise;

namespace app
{
	public class WwiseEffectEvent : EffectEvent
	{
		/// <summary>
		/// Marks an unset hash; a blank or whitespace TriggerId keeps this value, and then start
		/// and stop do nothing.
		/// </summary>
		private const uint InvalidId = uint.MaxValue;

		public string TriggerId;
		private uint TriggerIdHash = InvalidId;
		public bool Stop;

		private via.GameObject Target;
		private WwiseContainer Container;

		// MaxDistance以降は再生されない
		public float MaxDistance = 20.0f;
		private float MaxDistanceSq;

		public WwiseEffectEvent()
			: base()
		{
		}

		public override void OnInitialize()
		{
			if (this.TriggerIdHash == InvalidId)
			{
				if (string.IsNullOrWhiteSpace(this.TriggerId) == false)
				{
					this.TriggerIdHash = via.str.makeHash(this.TriggerId);
				}
			}

			// Squared so OnStart can compare with lengthSq without a square root; 20 gives 400.
			this.MaxDistanceSq = this.MaxDistance * this.MaxDistance;
		}

		public override void OnStart()
		{
			if (this.Target == null)
			{
				this.Target = WwiseManager.getGameObjectForEffectEvent(this.GameObject);
			}

			this.Container = this.getContainer();

			via.vec3 listenerPosition = WwiseDriver.getListenerPosition(0);
			// Target is dereferenced here only when it exists.
			float distanceSq = (this.Target != null) ? via.vector.lengthSq(listenerPosition - this.Target.Transform.Position) : 0.0f;

			// The comparison is strict, so a listener exactly MaxDistance away does not trigger.
			if (this.TriggerIdHash != InvalidId && this.Target != null && this.Container != null && this.MaxDistanceSq > distanceSq)
			{
				this.Container.trigger(this.TriggerIdHash, Target);
			}
		}

		public override void OnStop()
		{
			if (this.TriggerIdHash != InvalidId && this.Target != null && this.Container != null)
			{
				// Stops the trigger only when Stop is set; otherwise the sound keeps playing.
				if (this.Stop == true)
				{
					this.Container.stopTriggered(this.TriggerIdHash, this.Target);
				}
			}
		}

		public override void OnTerminate()
		{
			if (this.Target != null)
			{
				via.GameObject.destroy(this.Target);
			}
		}

		public override void OnUpdate()
		{
			if (this.Target != null)
			{
				this.Target.Transform.Position = this.EmitterPosition;
			}
		}

		private WwiseContainer getContainer()
		{
			if (this.GameObject == null)
			{
				return null;
			}

			WwiseContainer container = null;

			// StartType.Creator時しか動作しない（不具合？）為、Holderがある場合はそちらから取得を試す。
			EffectInfoHolder holder = this.GameObject.getComponent<EffectInfoHolder>();
			if (holder != null && holder.creator != null)
			{
				container = holder.creator.getComponent<WwiseContainer>();
			}

			// 取得出来ていなければ本体から取得。
			if (container == null)
			{
				container = this.GameObject.getComponent<WwiseContainer>();
			}

			return container;
		}
	}
}
