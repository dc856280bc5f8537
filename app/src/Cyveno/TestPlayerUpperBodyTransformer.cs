/*
 * Blends four upper-body rates toward a per-motion target each time the motion manager enters a
 * tagged motion. Tag and parameter pairs are hashed into a lookup at start, and the hashes are
 * handed to the motion manager, whose Enter callback reports the entered tag. Late updates then
 * interpolate from a snapshot toward that target, driven by motion layer 0's transition time.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app.Cyveno
{
	/// <summary>
	/// 仮プレイヤーの上半身に演出をかまさせる君
	/// </summary>
	public sealed class TestPlayerUpperBodyTransformer : DoomsUpdater
	{
		class ParamContainer
		{
			[Description("モーションタグ")]
			public string MotionTag = "";
			[Description("パラメーター")]
			public Param Param = new Param();
		}

		[Description("パラメーターリスト")]
		[DataMember]
		List<ParamContainer> ParamList = new List<ParamContainer>();
		/// <summary>
		/// Filled from ParamList in initializeParam, keyed by the hash of each MotionTag;
		/// Dictionary.Add throws if two entries share a tag.
		/// </summary>
		Dictionary<uint, Param> ParamDictionary = new Dictionary<uint, Param>();

		[DataMember]
		[Description("デフォルトパラメーター")]
		Param DefaultParam = new Param();

		Motion Motion;
		MotionManager MotionManager;

		bool IsInTransition;
		Param SourceParam;
		Param DestinationParam;
		Param CurrentParam;

		protected override void doAwake()
		{
			base.doAwake();
		}
		
		protected override void doStart()
		{
			base.doStart();
			Motion = GameObject.getComponent<Motion>();
			MotionManager = GameObject.getComponent<MotionManager>();
			initializeParam();
			// Must run after initializeParam because the callback reads ParamDictionary's keys;
			// Enter passes the entered tag hash to translateParam.
			MotionManager.addOwnerDelegates(param => { param.Hashes.AddRange(ParamDictionary.Keys); param.Enter = arg => translateParam(arg.TagHash); });
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			updateParam();
		}

		void initializeParam()
		{
			foreach(var pair in ParamList)
			{
				ParamDictionary.Add(MotionDelegate.makeHash(pair.MotionTag), pair.Param);
			}

			SourceParam = DestinationParam = DefaultParam;
			// A copy, so interpolation never writes into DefaultParam, which stays the fallback
			// target.
			CurrentParam = SourceParam.Clone();
		}

		void updateParam()
		{
			if(!IsInTransition)
			{
				return;
			}

			int motionLayerIndex = 0;
			float interpolationT	= MotionManager.getInterpolatingNormalizedTime(motionLayerIndex);
			CurrentParam.interpolate(SourceParam, DestinationParam, interpolationT);

			// Stops once layer 0 reports a normalized time of 1 or more, and the values reached
			// are kept.
			IsInTransition = (interpolationT < 1.0f);
		}

		void translateParam(uint tagHash)
		{
			// Starting from the current, possibly half-blended values lets a mid-transition motion
			// carry on smoothly, and the clone below keeps this snapshot fixed; unknown hashes
			// target DefaultParam.
			SourceParam = CurrentParam;
			if(!ParamDictionary.TryGetValue(tagHash, out DestinationParam))
			{
				DestinationParam = DefaultParam;
			}
			CurrentParam = SourceParam.Clone();
			IsInTransition = true;
		}

		class Param : System.ICloneable
		{
			[Description("手首の慣性力の比率")]
			[Slider(0.0, 1.0)]
			public float HandInertiaRate;

			[Description("手首の張力の比率")]
			[Slider(0.0, 1.0)]
			public float HandTenstionRate;

			[Description("腕の慣性力の比率")]
			[Slider(0.0, 1.0)]
			public float ArmInertiaRate;

			[Description("腕の張力の比率")]
			[Slider(0.0, 1.0)]
			public float ArmTenstionRate;

			/// <summary>
			/// Overwrites all four fields from a and b at t; e.g. HandInertiaRate 0.2 to 0.8 at t =
			/// 0.5 gives 0.5.
			/// </summary>
			public void interpolate(Param a, Param b, float t)
			{
				t = math.clamp(0.0f, 1.0f, t);
				HandInertiaRate = math.lerp(a.HandInertiaRate, b.HandInertiaRate, t);
				HandTenstionRate = math.lerp(a.HandTenstionRate, b.HandTenstionRate, t);
				ArmInertiaRate = math.lerp(a.ArmInertiaRate, b.ArmInertiaRate, t);
				ArmTenstionRate = math.lerp(a.ArmTenstionRate, b.ArmTenstionRate, t);
			}

			public Param Clone()
			{
				return (Param)MemberwiseClone();
			}

			object System.ICloneable.Clone()
			{
				return Clone();
			}

		}
	}
}
