using System.Collections.Generic;
using via;
using via.physics;

namespace app.Collision
{
	/// <summary>
	/// Switches the colliders of a GameObject and its children on and off by group: the group
	/// numbers are CollisionTaskLayer's, and a collider is in a group when its filter layer is
	/// that group's physics layer. A group stays enabled until it is switched off.
	/// </summary>
	public class CollidersAccessor
	{
		private Colliders[] CollidersList;
		private Dictionary<int, bool> LayerEnables = new Dictionary<int, bool>();
		private HashSet<int> PendingLayers = new HashSet<int>();

		public void initialize(GameObject gameObject)
		{
			CollidersList = Util.getComponentsInChildren<Colliders>(gameObject);
		}

		public bool isLayerEnable(int layer)
		{
			bool enable;
			return LayerEnables.TryGetValue(layer, out enable) ? enable : true;
		}

		/// <summary>
		/// Applies at once when the colliders are known; a switch made before initialize waits for update.
		/// </summary>
		public void setLayerEnable(int layer, bool enable)
		{
			LayerEnables[layer] = enable;
			if (CollidersList == null)
			{
				PendingLayers.Add(layer);
				return;
			}
			apply(layer, enable);
		}

		public void update()
		{
			if (CollidersList == null || PendingLayers.Count == 0)
			{
				return;
			}
			foreach (int layer in PendingLayers)
			{
				apply(layer, LayerEnables[layer]);
			}
			PendingLayers.Clear();
		}

		private void apply(int layer, bool enable)
		{
			if (layer < 0 || layer >= CollisionTaskLayer.LayerNames.Length)
			{
				return;
			}
			uint physicsLayer = via.physics.System.getLayerIndex(CollisionTaskLayer.LayerNames[layer]);
			foreach (Colliders colliders in CollidersList)
			{
				for (uint i = 0u; i < colliders.getCollidersCount(); i++)
				{
					Collider collider = colliders.getCollider(i);
					if (collider != null && collider.FilterInfo.Layer == physicsLayer)
					{
						collider.Enabled = enable;
					}
				}
			}
		}
	}
}
