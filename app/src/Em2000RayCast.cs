/*
 * Pairs each ray name with a uint computed once, when the type is first used, by via.str.makeHash
 * from that same string, so a ray is requested by its name and its result is matched by number.
 */
namespace app
{
	/// <summary>
	/// Names of the rays Em2000 asks EnemyRayCastHolder to cast, and their hashes for reading the
	/// results back.
	/// </summary>
	public class Em2000RayCast
	{
		public class KeyWords
		{
			public static readonly string FowardWall = "FowardWall";
			public static readonly string BackWall = "BackWall";
			public static readonly string LeftWall = "LeftWall";
			public static readonly string RightWall = "RightWall";
			public static readonly string WallBetweenTarget = "WallBetweenTarget";
			public static readonly string WallBetweenTargetLeft = "WallBetweenTargetLeft";
			public static readonly string WallBetweenTargetRight = "WallBetweenTargetRight";
		}

		/// <summary>
		/// Every entry here hashes the KeyWords string of the same name, so adding or renaming a
		/// ray means changing both classes in step.
		/// </summary>
		public class Hash
		{
			public static readonly uint FowardWall = via.str.makeHash(app.Em2000RayCast.KeyWords.FowardWall);
			public static readonly uint BackWall = via.str.makeHash(app.Em2000RayCast.KeyWords.BackWall);
			public static readonly uint LeftWall = via.str.makeHash(app.Em2000RayCast.KeyWords.LeftWall);
			public static readonly uint RightWall = via.str.makeHash(app.Em2000RayCast.KeyWords.RightWall);
			public static readonly uint WallBetweenTarget = via.str.makeHash(app.Em2000RayCast.KeyWords.WallBetweenTarget);
			public static readonly uint WallBetweenTargetLeft = via.str.makeHash(app.Em2000RayCast.KeyWords.WallBetweenTargetLeft);
			public static readonly uint WallBetweenTargetRight = via.str.makeHash(app.Em2000RayCast.KeyWords.WallBetweenTargetRight);
		}
	}
}
