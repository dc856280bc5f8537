/*
 * Keeps a registry of objects together with their HitController and CalculateDamage components. On
 * every update it copies each damage-side hit record onto the attacking HitController.
 * registerGameObject looks the components up once and stores them. batch runs each active object's
 * damage calculation before the same copy pass, and batchProcess runs batch before the
 * AttackManager batch.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.Collision
{
[UpdateOrder(-100)]
[MenuCategory("Behavior/System/Collision/")]
public class DamageManager : SingletonBehavior<DamageManager>
{
	/// <summary>
	/// Components are looked up once, at registration, and either may be null; systemUpdate skips
	/// entries without a HitController.
	/// </summary>
	public class Pair
	{
		public GameObject GameObject;

		public HitController HitController;

		public CalculateDamage CalculateDamage;
	}

	[HideAttribute]
	public List<Pair> ObjectList = new List<Pair>();

	public void registerGameObject(GameObject go)
	{
		lock (ObjectList)
		{
			HitController hitController = go.getComponent<HitController>();
			CalculateDamage calculateDamage = go.getComponent<CalculateDamage>();
			Pair pair = new Pair();
			pair.GameObject = go;
			pair.HitController = hitController;
			pair.CalculateDamage = calculateDamage;
			ObjectList.Add(pair);
		}
	}

	public void unregisterGameObject(GameObject go)
	{
		lock (ObjectList)
		{
			// Only the first entry for the object is removed, so registering the same object twice
			// leaves a second entry.
			int index = ObjectList.FindIndex((Pair x) => x.GameObject == go);
			if (index >= 0)
			{
				ObjectList.RemoveAt(index);
			}
		}
	}

	protected override void doAwake()
	{
		base.doAwake();
	}

	protected override void doUpdate()
	{
		base.doUpdate();
		systemUpdate();
	}

	protected override void doOnDestroy()
	{
		base.doOnDestroy();
		// Clears the shared singleton field when this manager is destroyed.
		SingletonBehavior<DamageManager>._Instance = null;
	}

	public bool IsExistContact(GameObject damageGameObject, GameObject attackGameObject, AttackUserData attackUserData)
	{
		HitController hitController = damageGameObject.getComponent<HitController>();
		if (hitController == null)
		{
			return false;
		}
		return hitController.isExistDamageHistory(attackGameObject, attackUserData);
	}

	private void batchProcess()
	{
		batch();
		SingletonBehavior<AttackManager>.Instance.batch();
	}

	public void batch()
	{
		foreach (Pair pair in ObjectList)
		{
			// Objects whose Update flag is cleared are skipped here but still take part in
			// systemUpdate.
			if (pair.GameObject.Update)
			{
				pair.CalculateDamage.calculate();
			}
		}
		systemUpdate();
	}

	public void systemUpdate()
	{
		foreach (Pair pair in ObjectList)
		{
			HitController hitController = pair.HitController;
			if (hitController == null)
			{
				continue;
			}
			for (int i = 0; i < hitController.getDamageListCount(); i++)
			{
				DamageUserData damageUserData = hitController.getDamageList(i);
				for (int j = 0; j < damageUserData.getHitListCount(); j++)
				{
					HitInfo hitInfo = damageUserData.getHitList(j);
					HitController attackHit = hitInfo.AttackHit;
					AttackUserData attackUserData = hitInfo.AttackUserData;
					// A hit without an attacker ends the scan of the remaining hits for this
					// damage entry, not just this one hit.
					if (attackHit == null)
					{
						break;
					}
					// Each hit is appended to its attack data, and that data is added to the
					// attacker's HitController, so the attack side records whom it hit.
					attackUserData.addHitList(hitInfo);
					attackHit.addAttackList(attackUserData);
				}
			}
		}
	}
}
}
