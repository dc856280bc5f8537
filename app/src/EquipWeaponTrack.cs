using app;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// 武器装備シーケンストラック
	/// </summary>
	public class EquipWeaponTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 装備する武器のID
		/// </summary>
		[Description("装備武器ID指定")]
		public WeaponID WeaponID;

		/// <summary>
		/// 装備する武器のオブジェクト名
		/// </summary>
		[Description("装備武器名前指定(ObjectContainer参照)")]
		public string WeaponName;

		public bool isValid
		{
			get
			{
				// A track counts as set when it names either a weapon ID or an object name; an
				// empty name with Hand does nothing.
				return (WeaponID != WeaponID.Hand) || (!string.IsNullOrEmpty(WeaponName) );
			}
		}

		protected override void onInitialize()
		{
			// The default is Hand rather than NONE, so a freshly added track is already valid.
			WeaponID = WeaponID.Hand;
			WeaponName = "";
		}
	}
}
}
