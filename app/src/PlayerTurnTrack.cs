/*
 * Holds one flag set on a sequence track and lets callers read it through a read-only property.
 * The flag tells whether the turn should connect to the turn-end, and it is cleared to false when
 * the track initializes.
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
		/// プレイヤーの旋回トラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerTurnTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// 旋回終了に繋げるか
			[DescriptionAttribute("旋回終了に繋げるか")]
			[DataMember]
			private bool IsTurnEnd = false;


			//==============================================================================
			// functions
			//==============================================================================

			// 旋回終了に繋げるか
			public bool isTurnEnd
			{
				get
				{
					return IsTurnEnd;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// After initialization the property reads false, so no turn-end connection is
				// reported until the track sets the flag again.
				IsTurnEnd = false;
			}
		}
	}
}
