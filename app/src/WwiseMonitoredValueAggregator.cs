using System;
using app;
using via;
using via.attribute;
using static via.math;
using app.AI;

namespace app
{
	/// <summary>
	///     The base class which sets up WWise monitored values.
	/// </summary>
	[UpdateOrder(0)]
	public class WwiseMonitoredValueAggregator : DoomsBehavior
	{
		/// <summary>
		///     Sets an entity-scope float variable <c>HealthPercentage</c>.
		/// </summary>
		[DataMember]
		[WwiseProperty]
		[Browsable(false)]
		float HealthPercentage = 100.0f;

		/// <summary>
		///     Sets an entity-scope float variable <c>MovementSpeed</c>.
		/// </summary>
		[DataMember]
		[WwiseProperty]
		[Browsable(false)]
		float MovementSpeed;
		/// <summary>
		/// The object label.
		/// </summary>
		ObjectLabel ObjectLabel;
		/// <summary>
		/// The damage controller.
		/// </summary>
		DamageController DamageController;
		/// <summary>
		/// The old position.
		/// </summary>
		vec3 OldPosition = vec3.Zero;

		/// <summary>
		///     May initialise objects which only have to be init once per entity.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			ObjectLabel = GameObject.getComponent<ObjectLabel>();
			DamageController = GameObject.getComponent<DamageController>();
		}

		/// <summary>
		///     Sets up the old position.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			// Taken at start so the first update measures only real movement, not the jump from
			// the origin.
			OldPosition = GameObject.Transform.Position;
		}

		/// <summary>
		///     Updates the wwise monitored values.
		/// </summary>
		public override void update()
		{
			// Without a damage controller the health value keeps its last value, 100 at start.
			if (DamageController) {
				HealthPercentage = DamageController.normalizedHealth * 100.0f;
			}

			var newPosition = GameObject.Transform.Position;
			// Distance moved this frame divided by the frame time gives units per second, then
			// scaled by 20; for example, 0.05 moved in 0.0333 seconds gives 1.5 per second, which
			// becomes 30.
			MovementSpeed = (newPosition - OldPosition).length();
			// A zero DeltaTime would make this infinite or NaN.
			MovementSpeed /= via.Application.DeltaTime;
			MovementSpeed *= 20;
			OldPosition = newPosition;
		}

		/// <summary>
		///     Tries to extract the character ID from the object name.
		/// </summary>
		/// <typeparam name="T">type of the character ID's.</typeparam>
		/// <param name="defaultValue">the default value.</param>
		/// <returns>the character ID, returns default value if it fails.</returns>
		protected T extractCharacterID<T>(T defaultValue) where T: struct
		{
			try {
				// Any parse failure, including a missing label, falls back to the given default.
				return (T)Enum.Parse(typeof(T), ObjectLabel.objectID.objectName);
			} catch {
				return defaultValue;
			}
		}
	}

	/// <summary>
	///     Sets up the monitored values for Enemy types.
	/// </summary>
	public class EnemyWwiseMonitoredValue : WwiseMonitoredValueAggregator
	{
		/// <summary>
		///     Sets an entity-scope enum variable <c>EnemyID</c>.
		///     Sets the <c>EnemyID</c> used by WWise sound system.
		///     This is the enum entity variable that manages the gain values of each enemy.
		/// </summary>
		[DataMember]
		[WwiseProperty]
		[Browsable(false)]
		EnemyID EnemyID;

		/// <summary>
		///     Sets up the id.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			// Objects whose names do not match an EnemyID value report Em0000.
			EnemyID = extractCharacterID<EnemyID>(global::app.EnemyID.Em0000);
		}
	}

	/// <summary>
	///     Sets up monitored values for Em2000.
	/// </summary>
	public class Em2000WwiseMonitoredValue : EnemyWwiseMonitoredValue
	{
		/// <summary>
		///     Sets an entity-scope enum variable <c>Em2000ModeID</c>.
		///     Sets the <c>Em2000ModeID</c> used by WWise sound system.
		///     This is the enum entity variable that manages the gain values of each enemy.
		/// </summary>
		[DataMember]
		[WwiseProperty]
		[Browsable(false)]
		EnemyID Em2000ModeID;
		/// <summary>
		/// Gets the Em2000 mode identifier.
		/// </summary>
		/// <value>
		/// The Em2000 mode identifier.
		/// </value>
		public EnemyID em2000ModeID { get { return Em2000ModeID; } }

		/// <summary>
		/// The em2000 status.
		/// </summary>
		IEm2000Status Em2000Status;

		/// <summary>
		///     Sets up the Em2000 status monitoring.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			Em2000Status = Util.getCharacterStatus<IEm2000Status>(GameObject);
		}

		/// <summary>
		///     Updates the monitored values.
		/// </summary>
		public override void update()
		{
			base.update();

			// NPC mode reports as Em2100 and combat mode as Em2000; this assumes a status was
			// found in doAwake.
			if (Em2000Status.isNpcMode) {
				Em2000ModeID = global::app.EnemyID.Em2100;
			} else {
				Em2000ModeID = global::app.EnemyID.Em2000;
			}
		}
	}
}
