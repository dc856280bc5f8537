namespace app
{
    /// <summary>
    /// Em6200 think: Em6200Order asks it for its action order (Em6200ThinkAction, fsm); its goals are the
    /// think's root goals, whose action-order goal plays the ordered event action.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em6200/")]
    public class Em6200Think : AI.ThinkBase
    {
        protected override void setupGoals()
        {
            base.setupGoals();
            GoalUpdater.setup(this, null);
        }
    }
}
