namespace app
{
    /// <summary>
    /// Em9200 think: Em9200Order asks it for its action order (Em9200ThinkAction, fsm); its goals are the
    /// think's root goals, whose action-order goal plays the ordered event action.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em9200/")]
    public class Em9200Think : AI.ThinkBase
    {
        protected override void setupGoals()
        {
            base.setupGoals();
            GoalUpdater.setup(this, null);
        }
    }
}
