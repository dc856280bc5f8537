/*
 * Adds nothing to EnemyDamageController; its only addition is the Em0010 menu category attribute.
 */
using via;
using via.attribute;
using app.Collision;
using app;

using DamageInfo = app.Collision.HitController.DamageInfo;
using AttackUserData = app.Collision.AttackUserData;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em0010/")]
	//! @brief Enemyのダメージ系コントローラ
	public class Em0010DamageController : EnemyDamageController
	{

	}
}
