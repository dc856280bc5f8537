/*
 * Holds three flags set on a sequence track and lets callers read them through read-only
 * properties. The start query joins two flags: while vr.VrManager.IsStereoModeWithInstanceCheck is
 * true, the VR start flag also counts as a start. Outside that mode, only the ordinary start flag
 * decides. The end flag is returned as stored, and onInitialize clears all three.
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
		/// プレイヤーの死亡トラックオブジェクト
		/// </summary>
		//------------------------------------------------------------------------------
		public class PlayerDeadTrack : SequenceController.TrackObject
		{
			//==============================================================================
			// 変数
			//==============================================================================

			// 死亡演出開始か
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("死亡演出開始か")]
			[DataMember]
			private bool IsGameOverStart = false;

			// 死亡演出終了か
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("死亡演出終了か")]
			[DataMember]
			private bool IsGameOverEnd = false;

			// VR用の死亡演出開始タイミング
			[KeyableAttribute(InterpolationFlag.Discrete, InterpolationType.Discrete)]
			[DescriptionAttribute("VR用の死亡演出開始タイミング")]
			[DataMember]
			private bool IsGameOverStartVR = false;


			//==============================================================================
			// functions
			//==============================================================================

			// 死亡演出開始か
			public bool isGameOverStart
			{
				get
				{
					// Both conditions must hold for the VR flag to decide. For example, stereo
					// mode true with IsGameOverStartVR false falls through and returns
					// IsGameOverStart, and IsGameOverStartVR true outside stereo mode is ignored.
					if (vr.VrManager.IsStereoModeWithInstanceCheck && IsGameOverStartVR)
					{
						return true;
					}
					return IsGameOverStart;
				}
			}

			// 死亡演出終了か
			public bool isGameOverEnd
			{
				get
				{
					return IsGameOverEnd;
				}
			}

			// 初期化時処理
			override protected void onInitialize()
			{
				// All three flags are reset, so a value set before initialization can't report a
				// start or end afterwards.
				IsGameOverStart = false;
				IsGameOverEnd = false;
				IsGameOverStartVR = false;
			}
		}
	}
}
