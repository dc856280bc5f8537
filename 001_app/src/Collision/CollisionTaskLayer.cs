namespace app.Collision
{
	/// <summary>
	/// The collider groups that CollidersAccessor switches together (its Type… numbers).
	/// </summary>
	public static class CollisionTaskLayer
	{
		public const int LayerTerrain = 0;	// 地形
		public const int LayerEffect = 1;	// エフェクト

		/// <summary>
		/// The physics layer each group stands for, by its number (as CollidersSwitcher names them).
		/// </summary>
		public static readonly string[] LayerNames = { "Terrain", "Effect" };
	}
}
