/*
 * Publishes the Em3000 enemy's state to Wwise properties on each update: camera visibility as the
 * encounter, damage-down or discovery as the layer, and the current game rank. It reads the status
 * and action controller cached in doAwake, so update relies on awake having run first.
 */
using via;
using via.attribute;

namespace app
{
	namespace Em3000
	{
		public class Em3000WwiseMonitoredValue : EnemyWwiseMonitoredValue
		{
			public enum GameRank
			{
				Zero,
				One,
				Two,
				Three,
				Four,
				Five,
				Six,
				Seven,
				Eight,
				Nine,

				MAX,
			}

			public enum PropertyEncount
			{
				InCamera,
				OutCamera,

				Max
			}

			public enum PropertyLayer
			{
				Discovery,
				UnDiscovery,
				DamageDown,

				Max,
			}

			[WwisePropertyAttribute()]
			public PropertyEncount EncountProperty;

			[WwisePropertyAttribute()]
			public PropertyLayer LayerProperty;

			[WwisePropertyAttribute()]
			public GameRank GameRankProperty;

			IEm3000Status MyStatus;
			Em3000ActionController MyAction;

			protected override void doAwake()
			{
				base.doAwake();
				MyStatus = Util.getCharacterStatus<IEm3000Status>(this.GameObject);
				MyAction = this.GameObject.getComponent<Em3000ActionController>();
			}
			protected override void doStart()
			{
				base.doStart();
			}

			public override void update()
			{
				base.update();

				// カメラ映っているか
				if (MyAction.IsInCamera)
				{
					this.EncountProperty = PropertyEncount.InCamera;
				}
				else
				{
					this.EncountProperty = PropertyEncount.OutCamera;
				}

				// Damage down takes priority over discovery state.
				if (MyAction.IsDamageDown)
				{
					this.LayerProperty = PropertyLayer.DamageDown;
				}
				else
				{
					if (MyStatus.isDiscovery)
					{
						this.LayerProperty = PropertyLayer.Discovery;
					}
					else
					{
						this.LayerProperty = PropertyLayer.UnDiscovery;
					}
				}

				// The rank is cast straight to GameRank, so 0 to 9 map to named values; with no
				// GameManager it reports MAX.
				this.GameRankProperty = (GameRank)(GameManager.Instance != null ? GameManager.Instance.getGameRank() : (int)GameRank.MAX);
			}

			/// <summary>
			/// Restores out-of-camera and undiscovered, leaving the rank as it was.
			/// </summary>
			public void resetProperty()
			{
				EncountProperty = PropertyEncount.OutCamera;
				LayerProperty = PropertyLayer.UnDiscovery;
			}
		}
	}
}
