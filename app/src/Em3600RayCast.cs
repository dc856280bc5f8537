using System;

namespace app
{
	/// <summary>
	/// Ray Cast Configuration.
	/// </summary>
	public class Em3600RayCast
	{
		/// <summary>
		/// In ray cast group.
		/// </summary>
		public class KeyWords
		{
			/// <summary>
			/// FloorHeight
			/// </summary>
			public static readonly string FloorHeight = "FloorHeight";
			/// <summary>
			/// LeftWall
			/// </summary>
			public static readonly string LeftWall = "LeftWall";
			/// <summary>
			/// RightWall
			/// </summary>
			public static readonly string RightWall = "RightWall";
			/// <summary>
			/// FowardWall
			/// </summary>
			public static readonly string FowardWall = "FowardWall";
			/// <summary>
			/// BackWall
			/// </summary>
			public static readonly string BackWall = "BackWall";
			/// <summary>
			/// Target
			/// </summary>
			public static readonly string Target = "Target";
			/// <summary>
			/// FowardFloor
			/// </summary>
			public static readonly string FowardFloor = "FowardFloor";
		}

		/// <summary>
		/// In ray cast group.
		/// </summary>
		public class Hash
		{
			/// <summary>
			/// String hash of group name FloorHeight.
			/// </summary>
			public static readonly uint FloorHeight = via.str.makeHash(app.Em3600RayCast.KeyWords.FloorHeight);
			/// <summary>
			/// String hash of group name LeftWall.
			/// </summary>
			public static readonly uint LeftWall = via.str.makeHash(app.Em3600RayCast.KeyWords.LeftWall);
			/// <summary>
			/// String hash of group name RightWall.
			/// </summary>
			public static readonly uint RightWall = via.str.makeHash(app.Em3600RayCast.KeyWords.RightWall);
			/// <summary>
			/// String hash of group name FowardWall.
			/// </summary>
			public static readonly uint FowardWall = via.str.makeHash(app.Em3600RayCast.KeyWords.FowardWall);
			/// <summary>
			/// String hash of group name BackWall.
			/// </summary>
			public static readonly uint BackWall = via.str.makeHash(app.Em3600RayCast.KeyWords.BackWall);
			/// <summary>
			/// String hash of group name Target.
			/// </summary>
			public static readonly uint Target = via.str.makeHash(app.Em3600RayCast.KeyWords.Target);
			/// <summary>
			/// String hash of group name FowardFloor.
			/// </summary>
			public static readonly uint FowardFloor = via.str.makeHash(app.Em3600RayCast.KeyWords.FowardFloor);
		}
	}
}
