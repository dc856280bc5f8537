using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// イベント終了後のデータ: where the owner of a state machine stands once a game event is over
	/// (appFsm.SetEventAfter moves the owner there).
	/// </summary>
	public class GameEventAfterData : UserData
	{
		[DataMember]
		[Description("イベント終了後の位置")]
		public vec3 Position = vec3.Zero;

		[DataMember]
		[Description("イベント終了後の回転")]
		public Quaternion Rotation = Quaternion.Identity;
	}
}
