namespace app.Collision
{
	/// <summary>
	/// The collider groups that CollidersAccessor switches together (its Type… numbers).
	/// </summary>
	public static class CollisionTaskLayer
	{
		public const int LayerTerrain = app.CollidersAccessor.TypeTerrain;	// 地形
		public const int LayerEffect = app.CollidersAccessor.TypeEffect;	// エフェクト
	}
}
