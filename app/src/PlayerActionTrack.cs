/*
 * Holds eight boolean flags that a sequence track supplies for the player's actions. The flags say
 * whether aiming, guarding and attacking are accepted, whether aim and guard can be cancelled,
 * whether an attack can be input ahead of time, and whether a reload or item use has completed.
 * Each flag is a private serialized field read through a get-only property, so callers can read it
 * but not write it. onInitialize sets every flag back to false. Only the reload and item-use flags
 * are keyable with discrete interpolation, so they switch between keyed values rather than
 * blending.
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
		/// プレイヤーの行動トラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerActionTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// 構え可能か
			[DescriptionAttribute("構え可能か")]
			[DataMember]
			private bool IsAimAccepted = false;

			// 構えキャンセル可能か
			[DescriptionAttribute("構えキャンセル可能か")]
			[DataMember]
			private bool IsAimCancelAccepted = false;

			// ガード可能か
			[DescriptionAttribute("ガード可能か")]
			[DataMember]
			private bool IsGuardAccepted = false;

			// ガードキャンセル可能か
			[DescriptionAttribute("ガードキャンセル可能か")]
			[DataMember]
			private bool IsGuardCancelAccepted = false;

			// 攻撃先行入力可能か
			[DescriptionAttribute("攻撃先行入力可能か")]
			[DataMember]
			private bool IsAttackPreceded = false;

			// 攻撃可能か
			[DescriptionAttribute("攻撃可能か")]
			[DataMember]
			private bool IsAttackAccepted = false;

			// リロード完了か
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("リロード完了か")]
			[DataMember]
			private bool IsReloadCompleted = false;

			// アイテム使用完了か
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("アイテム使用完了か")]
			[DataMember]
			private bool IsUseItemCompleted = false;


			//==============================================================================
			// functions
			//==============================================================================

			// 構え可能か
			public bool isAimAccepted
			{
				get
				{
					// Reads the field directly, with no other flag or mode combined into the
					// result.
					return IsAimAccepted;
				}
			}

			// 構えキャンセル可能か
			public bool isAimCancelAccepted
			{
				get
				{
					return IsAimCancelAccepted;
				}
			}

			// ガード可能か
			public bool isGuardAccepted
			{
				get
				{
					return IsGuardAccepted;
				}
			}

			// ガードキャンセル可能か
			public bool isGuardCancelAccepted
			{
				get
				{
					return IsGuardCancelAccepted;
				}
			}

			// 攻撃先行入力可能か
			public bool isAttackPreceded
			{
				get
				{
					// Ahead-of-time input is a separate flag from isAttackAccepted, so either one
					// can be true while the other is false.
					return IsAttackPreceded;
				}
			}

			// 攻撃可能か
			public bool isAttackAccepted
			{
				get
				{
					return IsAttackAccepted;
				}
			}

			// リロード完了か
			public bool isReloadCompleted
			{
				get
				{
					// This is one of the two keyable flags, so its value can change at keyed
					// points within the sequence.
					return IsReloadCompleted;
				}
			}

			// アイテム使用完了か
			public bool isUseItemCompleted
			{
				get
				{
					return IsUseItemCompleted;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// Clearing the flags on initialize stops values from the previous sequence from
				// carrying over.
				IsAimAccepted = false;
				IsAimCancelAccepted = false;
				IsGuardAccepted = false;
				IsGuardCancelAccepted = false;
				IsAttackPreceded = false;
				IsAttackAccepted = false;
				IsReloadCompleted = false;
				IsUseItemCompleted = false;
			}
		}
	}
}
