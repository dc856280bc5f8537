/*
 * Holds three boolean flags that a sequence track supplies for player movement: whether moving is
 * accepted, whether a move can be cancelled, and whether landing is accepted. Each private
 * serialized field is read through a matching get-only property, and onInitialize sets all three
 * back to false. Only the landing flag is keyable with discrete interpolation, so it switches at
 * keyed points rather than blending.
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
		/// プレイヤーの移動トラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerMovementTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// 移動可能か
			[DescriptionAttribute("移動可能か")]
			[DataMember]
			private bool IsMoveAccepted = false;

			// 移動キャンセル可能か
			[DescriptionAttribute("移動キャンセル可能か")]
			[DataMember]
			private bool IsMoveCancelAccepted = false;

			// 着地可能か
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("着地可能か")]
			[DataMember]
			private bool IsLandAccepted = false;


			//==============================================================================
			// functions
			//==============================================================================

			// 移動可能か
			public bool isMoveAccepted
			{
				get
				{
					// Returns the stored field unchanged. Move acceptance and cancel acceptance
					// are separate flags, so both can be true at once.
					return IsMoveAccepted;
				}
			}

			// 移動キャンセル可能か
			public bool isMoveCancelAccepted
			{
				get
				{
					return IsMoveCancelAccepted;
				}
			}

			// 着地可能か
			public bool isLandAccepted
			{
				get
				{
					return IsLandAccepted;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// All flags are reset on initialize, so only values keyed in the current sequence
				// count.
				IsMoveAccepted = false;
				IsMoveCancelAccepted = false;
				IsLandAccepted = false;
			}
		}
	}
}
