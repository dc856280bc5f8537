namespace app.Enemy.Action
{
    /// <summary>
    /// The enemy action categories as the ints an action's Category returns: an attack, a free move,
    /// and Etc for actions of no special category (appearing, falling), the general category.
    /// </summary>
    public static class Category
    {
        public const int Attack = (int)EnemyActionCategory.Attack;
        public const int FreeMove = (int)EnemyActionCategory.Move;
        public const int Etc = (int)EnemyActionCategory.General;
    }
}
