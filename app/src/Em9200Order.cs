namespace app
{
    /// <summary>
    /// Em9200 order: Em9200ThinkAction (fsm) asks its object for an IEnemyOrder; EnemyOrder answers it.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em9200/")]
    public class Em9200Order : EnemyOrder, IEnemyOrder, ICharacterOrder
    {
    }
}
