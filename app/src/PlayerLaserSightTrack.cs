/*
 * Holds one flag set on a sequence track and lets callers read it through a read-only property.
 * The flag tells whether the laser sight should be active, and it is cleared to false when the
 * track initializes.
 */
using via;
using via.attribute;
using via.behaviortree;
using via.effect;


namespace app
{
	namespace SequenceTrackObject
	{
		//------------------------------------------------------------------------------
		/// <summary>
		/// プレイヤーのレーザーサイトトラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerLaserSightTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// レーザーサイトが有効か
			[DescriptionAttribute("レーザーサイトが有効か")]
			[DataMember]
			private bool IsLaserSightActive = false;


			//==============================================================================
			// functions
			//==============================================================================

			// レーザーサイトが有効か
			public bool isLaserSightActive
			{
				get
				{
					return IsLaserSightActive;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// After initialization the property reads false, so the sight reads as inactive
				// until the track sets the flag again.
				IsLaserSightActive = false;
			}
		}
	}
}
