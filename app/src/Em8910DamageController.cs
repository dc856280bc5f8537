using via;
using app.Collision;

namespace app {
    /// <summary>
    /// Em8910のダメージコントローラ
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em8910/")]
	public class Em8910DamageController : EnemyDamageController {
	}
}
