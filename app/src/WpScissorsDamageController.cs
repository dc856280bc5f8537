/*
 * Forwards player hits on this object to the WpScissors on the same object, together with the
 * weapon in the player's right hand.
 */
using System.Security.Cryptography;

namespace app
{
	public class  WpScissorsDamageController : DamageController
	{
		private WpScissors MyWpScissors;

		protected override void doAwake()
		{
			base.doAwake();
			MyWpScissors= this.GameObject.getComponent<WpScissors>();
		}
		
		protected override void doDamage(DamageRecord record)
		{
			base.doDamage(record);
			// Only attackers tagged Player count. Without an EquipManager, the weapon defaults to
			// Hand.
			if (record.DamageInfo.attackOwner == null || record.DamageInfo.attackOwner.Tag != "Player")
			{
				return;
			}
			EquipManager equipManager = (record.DamageInfo.attackOwner != null) ? record.DamageInfo.attackOwner.getComponent<EquipManager>() : null;
			WeaponID weaponID = (equipManager != null) ? equipManager.getEquipWeaponId(CharacterDefine.Hand.Right) : WeaponID.Hand;
			MyWpScissors.notifyDamageFromPlayer(weaponID);
		}
	}
}
