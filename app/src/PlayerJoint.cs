/*
 * Extends the humanoid joint catalog, so PlayerJoint.Name and PlayerJoint.Hash expose every
 * HumanJoint entry by inheritance plus the names and hashes declared here.
 */
using via;
using static via.str;

namespace app
{
	/// <summary>
	/// プレイヤー関節カタログ
	/// </summary>
	public class PlayerJoint
	{
		/// <summary>
		/// The inherited All array is unchanged, so it never lists Cam or the CamAdd_, CamRange and
		/// HandAdd_ names added below.
		/// </summary>
		public class Name : HumanJoint.Name
		{
			public new const string Cam = "Cam";

			// カメラ角度に応じた追加回転の軸指定
			// mechの腰～足先のローカル回転の適用に使用
			public const string CamAdd_M = "CamAdd_M";

			// 追加回転の軸：Attach
			// 腕+武器のローカル回転の適用に使用
			public const string CamAdd_A = "CamAdd_A";

			// 追加回転の軸：Parent
			// 腕+武器のローカル回転の適用に使用
			public const string CamAdd_P = "CamAdd_P";

			// 追加回転の軸：Dirst
			// 腕+武器のローカル回転の適用に使用
			public const string CamAdd_D = "CamAdd_D";

			// 追加回転の軸：Offset
			// 腕+武器のローカル回転の適用に使用
			public const string CamAdd_O = "CamAdd_O";

			// カメラの射程ターゲット位置算出用の関節
			public const string CamRange = "CamRange";

			// 追加回転の軸：Parent
			// 手のローカル回転の適用に使用
			public const string HandAdd_P = "HandAdd_P";

			// 追加回転の軸：Offset
			// 手のローカル回転の適用に使用
			public const string HandAdd_O = "HandAdd_O";
		}

		/// <summary>
		/// Inside this class Name resolves to PlayerJoint.Name, so both inherited and added
		/// constants are reachable, and each hash is made from its same-named constant.
		/// </summary>
		public class Hash : HumanJoint.Hash
		{
			public static readonly uint Cam			= makeHash( Name.Cam );
			public static readonly uint CamAdd_M	= makeHash( Name.CamAdd_M );
			public static readonly uint CamAdd_A	= makeHash( Name.CamAdd_A );
			public static readonly uint CamAdd_P	= makeHash( Name.CamAdd_P );
			public static readonly uint CamAdd_D	= makeHash( Name.CamAdd_D );
			public static readonly uint CamAdd_O	= makeHash( Name.CamAdd_O );
			public static readonly uint CamRange	= makeHash( Name.CamRange );
			public static readonly uint HandAdd_P	= makeHash( Name.HandAdd_P );
			public static readonly uint HandAdd_O	= makeHash( Name.HandAdd_O );
		}
	}
}
