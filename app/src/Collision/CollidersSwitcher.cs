/*
 * Turns child colliders on or off by physics layer, with one flag for the Terrain layer and one
 * for the Effect layer. doStart applies the Terrain flag. doEditUpdate reapplies either flag
 * whenever it differs from the value seen on the last pass.
 */
using via;
using via.attribute;
using via.physics;

namespace app.Collision
{
[MenuCategory("Behavior/DoomsBehavior/Collision/")]
public class CollidersSwitcher : DoomsBehavior
{
	private const int TypeTerrain = 0;

	private const int TypeEffect = 1;

	public bool IsActivePropsTerrain = true;

	private bool IsActivePropsEffect = true;

	private bool IsActivePropsTerrainOld = true;

	private bool IsActivePropsEffectOld = true;

	protected override void doStart()
	{
		// Recording the starting values first stops the first edit update from re-running
		// switchFlag for flags that have not changed.
		IsActivePropsTerrainOld = IsActivePropsTerrain;
		IsActivePropsEffectOld = IsActivePropsEffect;
		uint layerIndex = via.physics.System.getLayerIndex("Terrain");
		switchFlag(layerIndex, IsActivePropsTerrain);
		StaticCompoundChildren staticCompound = GameObject.getComponent<StaticCompoundChildren>();
		if (staticCompound != null)
		{
			// The StaticCompoundChildren component, if there is one, is asked to rebake after the
			// colliders are switched.
			staticCompound.requestBake();
		}
	}

	protected override void doEditUpdate()
	{
		if (IsActivePropsTerrainOld != IsActivePropsTerrain)
		{
			uint layerIndex = via.physics.System.getLayerIndex("Terrain");
			switchFlag(layerIndex, IsActivePropsTerrain);
		}
		if (IsActivePropsEffectOld != IsActivePropsEffect)
		{
			uint layerIndex2 = via.physics.System.getLayerIndex("Effect");
			switchFlag(layerIndex2, IsActivePropsEffect);
		}
		IsActivePropsTerrainOld = IsActivePropsTerrain;
		IsActivePropsEffectOld = IsActivePropsEffect;
	}

	private void switchFlag(uint layer, bool flag)
	{
		// Scans every Colliders component under this object and sets Enabled only on colliders
		// whose filter layer matches. Colliders on other layers are left as they were.
		Colliders[] componentsInChildren = Util.getComponentsInChildren<Colliders>(GameObject);
		foreach (Colliders colliders in componentsInChildren)
		{
			for (uint index = 0u; index < colliders.getCollidersCount(); index++)
			{
				Collider collider = colliders.getCollider(index);
				FilterInfo filterInfo = collider.FilterInfo;
				if (filterInfo.Layer == layer)
				{
					collider.Enabled = flag;
				}
			}
		}
	}
}
}
