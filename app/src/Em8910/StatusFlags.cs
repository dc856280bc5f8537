namespace app
{
    /// <summary>
    /// Numbers kept in an enemy's status. EnemyEm8910.TentacleNo is the number the wall body
    /// (Em8900Think) writes into each Em8910 child's tentacleNo from its name, Em8910_01 to
    /// Em8910_06: 1 to 4 are the move tentacles, 5 and 6 the left and right attack tentacles.
    /// </summary>
    public static class StatusFlags
    {
        public static class EnemyEm8910
        {
            public static class TentacleNo
            {
                public const uint LeftLower = 1;
                public const uint LeftUpper = 2;
                public const uint RightLower = 3;
                public const uint RightUpper = 4;
                public const uint Left = 5;
                public const uint Right = 6;
            }
        }
    }
}
