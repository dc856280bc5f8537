/*
 * Holds one flag set on a sequence track and lets callers read it through a read-only property.
 * The flag tells whether the jog should connect to the left jog-end, and it is cleared to false
 * when the track initializes.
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
		/// プレイヤーのジョグトラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerJogTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// ジョグ終了（左）に繋げるか
			[DescriptionAttribute("ジョグ終了（左）に繋げるか")]
			[DataMember]
			private bool IsJogEndL = false;


			//==============================================================================
			// functions
			//==============================================================================

			// ジョグ終了（左）に繋げるか
			public bool isJogEndL
			{
				get
				{
					return IsJogEndL;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// Clearing here means the property reads false until the track sets the flag
				// again.
				IsJogEndL = false;
			}
		}
	}
}
