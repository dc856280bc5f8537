/*
 * Item that any user may use; using it raises the user's depressant level and fails without a
 * player order.
 */
using via;

namespace app
{
	public class WeaponDepressantAppend : DoomsBehavior, IWeaponItemUsable
	{
		public bool isUsable(GameObject user)
		{
			return true;
		}

		public bool use(GameObject user)
		{
			var charaOrder = Util.getCharacterOrder<IPlayerOrder>(user);
			if (charaOrder != null)
			{
				charaOrder.increaseDepressantLevel();
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
