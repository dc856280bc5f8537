namespace app
{
    /// <summary>
    /// Em6200 order: Em6200ThinkAction (fsm) asks its object for an IEnemyOrder; EnemyOrder answers it.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em6200/")]
    public class Em6200Order : EnemyOrder, IEnemyOrder, ICharacterOrder
    {
    }
}
