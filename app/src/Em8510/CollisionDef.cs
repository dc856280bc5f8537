namespace app
{
    /// <summary>
    /// Manual hit request numbers of the enemies' collision data (HitController.addManualRequest).
    /// </summary>
    public static class CollisionDef
    {
        public enum EmManual : uint
        {
            /// <summary>Em8510 block attack, requested from its motion.</summary>
            blockAttack = 10,
        }
    }
}
