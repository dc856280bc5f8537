using via.attribute;

namespace app
{
	/// <summary>
	/// Uses the base strike behaviour unchanged under its own menu entry.
	/// </summary>
	[MenuCategory("Behavior/Enemy/Em4200/")]
	public class Em4200StrikeController : EnemyStrikeController
	{
	}
}
