namespace app
{
	/// <summary>
	/// エフェクト用関節カタログ
	/// The weapon joints that gun effects (muzzle flash, gun smoke) can be attached to; All lists
	/// them for the editor's joint selector.
	/// </summary>
	public class VfxJoint
	{
		public class Name
		{
			public const string _00 = "_00";
			public const string _01 = "_01";
			public const string _02 = "_02";
			public const string _03 = "_03";

			public static readonly string[] All =
			{
				_00,
				_01,
				_02,
				_03,
			};
		}
	}
}
