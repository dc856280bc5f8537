/*
 * Registers the motion tags under which an override animation may play, and raises
 * IsCanOverrideAnimation only while a motion carrying one of those tags is running. It also pushes
 * two kinds of overlay actions through the base controller: a full override action into the Action
 * slot, and an additive damage motion into the HighAction slot.
 */
using System;
using app;
using via;
using via.motion;

namespace app.Em3600
{
	using EAT = Em3600ActionTag;
	/// <summary>
	/// Em3600のアニメーション動作を管理するクラス
	/// </summary>
	public class Em3600OverrideActionController : EnemyOverrideActionController
	{
		#region+private

		/// <summary>
		/// Holds the most recent action built by reqestOverrideAction; each call replaces it.
		/// </summary>
		OverrideAction OverrideAction;
		static MotionDelegate.CourseHandler buz;

		#endregion
		/// <summary>
		/// Called through the owner delegate that the base restart registers, so these tags take
		/// effect after restart runs. Any motion tag not added here keeps IsCanOverrideAnimation
		/// false.
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			//アニメーションを上書きしても問題ない状態
			param.Hashes.Add(EAT.TwoLegIdle);
			param.Hashes.Add(EAT.TwoLegMove);
            param.Hashes.Add(EAT.TwoLegMoveStrafe);
            param.Hashes.Add(EAT.TwoLegMoveBack);
            param.Hashes.Add(EAT.TwoLegTurn);

			param.Hashes.Add(EAT.StepL);
			param.Hashes.Add(EAT.StepR);
			param.Hashes.Add(EAT.StepF);
			param.Hashes.Add(EAT.StepB);

			param.Hashes.Add(EAT.FourLegIdle);

			param.Hashes.Add(EAT.FourLegMove);
			param.Hashes.Add(EAT.FourLegMoveBack);
			param.Hashes.Add(EAT.FourLegTurn);
            param.Hashes.Add(EAT.FourLegRevIdle);
            param.Hashes.Add(EAT.FourLegRevMove);


			param.Hashes.Add(EAT.StepLFourLeg);
			param.Hashes.Add(EAT.StepRFourLeg);
			param.Hashes.Add(EAT.StepBFourLeg);

			param.Hashes.Add(EAT.LPunch);
			param.Hashes.Add(EAT.LPunchR);
			param.Hashes.Add(EAT.LPunchDown);
			param.Hashes.Add(EAT.LPunchWalk);
			param.Hashes.Add(EAT.LUpper);
			param.Hashes.Add(EAT.LBackSwing);

			param.Hashes.Add(EAT.RPunch);
			param.Hashes.Add(EAT.RPunchL);
			param.Hashes.Add(EAT.RPunchDown);
			param.Hashes.Add(EAT.RPunchWalk);
			param.Hashes.Add(EAT.RUpper);
			param.Hashes.Add(EAT.RBackSwing);
			param.Hashes.Add(EAT.BPunchL);
			param.Hashes.Add(EAT.BPunchR);
			param.Hashes.Add(EAT.BPunchF);
			param.Hashes.Add(EAT.BPunchB);
			param.Hashes.Add(EAT.LPunchLFourLeg);
			param.Hashes.Add(EAT.LPunchRFourLeg);
			param.Hashes.Add(EAT.LPunchDownFourLeg);
			param.Hashes.Add(EAT.RPunchLFourLeg);
			param.Hashes.Add(EAT.RPunchRFourLeg);
			param.Hashes.Add(EAT.RPunchDownFourLeg);
			param.Hashes.Add(EAT.BUpperStandUp);

			param.Hashes.Add(EAT.ComboAttack);
            param.Hashes.Add(EAT.ThrowAttackF);
            param.Hashes.Add(EAT.MountAttack);
			param.Hashes.Add(EAT.MountAttackFourLeg);
			param.Hashes.Add(EAT.ChokeAttack);

            param.Hashes.Add(EAT.Generate);
            param.Hashes.Add(EAT.Sneak);

			// The flag goes true on entering a tagged motion and false on leaving it. Run does
			// nothing, so the flag holds steady for the motion's whole span.
			param.Enter = new MotionDelegate.CourseHandler((MotionDelegate.HandlerArg arg) =>
			{IsCanOverrideAnimation = true;});
			param.Run = new MotionDelegate.CourseHandler((MotionDelegate.HandlerArg arg) =>
			{ });
			param.Exit = new MotionDelegate.CourseHandler((MotionDelegate.HandlerArg arg) =>
			{IsCanOverrideAnimation = false;});

		}

		/// <summary>
		/// Plays the given bank and motion over the base animation in the Action slot, with the
		/// fixed arguments 1 and false passed to the action.
		/// </summary>
		public void reqestOverrideAction(uint bankID, uint motionID)
		{
			OverrideAction = new OverrideBaseAction(bankID, motionID, 1, false);
			pushBaseAction(OverrideAction.Slot.Action, OverrideAction);
		}

	    /// <summary>
	    /// 追加重ね射のモーションを設定
	    /// </summary>
	    public void pushDamageAction(uint motionBankID, int motionID, float blendScale)
	    {
            // This three-argument overload leaves addBlendAction untouched and targets HighAction,
            // unlike the base two-argument version, which uses the Tension slot. The motion ID is
            // cast straight to uint. 0.01f and blendScale are passed through as given.
            var damageAction = new AdditiveDamageAction(motionBankID, (uint)motionID,0.01f,blendScale);//アニメの速度調整、歩行同期されている動作などとあうように
            if (damageAction != null)
            {
                pushBaseAction(OverrideAction.Slot.HighAction, damageAction);//優先度表を見ろ
            }
	    }
	}
}
