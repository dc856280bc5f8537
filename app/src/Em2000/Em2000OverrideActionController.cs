/*
 * Em2000 subclass of the override controller. It allows override animation only while certain
 * motions play, and it plays an additive damage motion in the Tension slot. restart registers
 * registerProcess with the MotionManager, and the Enter and Exit handlers of that registration
 * switch IsCanOverrideAnimation on and off. The base update reads that flag to start or stop
 * stored actions. setAddBlendAction builds the damage action and wires callbacks that keep
 * isAddBlendDamage in step with the action's activation.
 */
using System;
using via;
using via.attribute;

namespace app.Em2000
{
	public class Em2000OverrideActionController : OverrideActionController
	{
		//==================================================================
		// 列挙型
		//==================================================================
		// ※ 列挙型の実体はOverrideAction.cs移動
		
		//==================================================================
		// フィールド
		//==================================================================
		// 調整項目
		[Description("AddBlendダメージの補間時間"), DataMember]
		float AddBlendDamageEaseTime = 0.4f;
		
		// 演出変更用のアクション
		Em2000AddBlendDamageAction AddBlendDamageAction;
		

		// 一時的なアクションの状態
		bool IsAddBlendDamage = false;
		
		
		
		
		//==================================================================
		// プロパティ
		//==================================================================
		// MEMO : インスタンス用のプロパティ
		
		// 上書きアニメーションの可否
		public bool canOverrideAnimation { get { return IsCanOverrideAnimation; } set { if(MotionManager.isSetExternalTask == true) { IsCanOverrideAnimation = value; } } }
		
		public bool isAddBlendDamage{ get { return IsAddBlendDamage; } }




		//==================================================================
		// パブリックメソッド
		//==================================================================
		public override uint getMotionBankID(OverrideAction.Slot slot)
		{
			// Every slot uses motion bank 5, whatever slot is asked for.
			return 5;
		}
		
		
		
		public override uint getJointMaskID(OverrideAction.Slot slot)
		{
			// Every slot uses joint mask 2, which is the value of OverrideAction.MaskType.UPPER.
			return 2;
		}


		
		public override void restart()
		{
			if(MotionManager != null)
			{
				MotionManager.addOwnerDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[] { registerProcess });
			}
		}
			
		

		//==================================================================
		// ハンドラー
		//==================================================================
		public void setAddBlendAction(uint motionBankID, int motionID)
		{
			// A negative motionID leaves the field null and pushes nothing.
			AddBlendDamageAction = null;
			if(motionID >= 0)
			{
				AddBlendDamageAction = new Em2000AddBlendDamageAction(motionBankID, (uint)motionID, AddBlendDamageEaseTime);

				
				// 開始終了時のコールバックを指定
				pushBaseAction(OverrideAction.Slot.Tension, AddBlendDamageAction);
				// Assigning the callbacks after the push is enough, because pushBaseAction only
				// stores the action. activate runs later, in the controller's update, once
				// override animation is allowed.
				AddBlendDamageAction.onActivate = ()=>{ IsAddBlendDamage = true; };
				AddBlendDamageAction.onTerminate = ()=>{ IsAddBlendDamage = false; };
			}
		}

		public void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// These are the walk-strafe and run motion tags whose Enter and Exit handlers gate
			// override animation.
			param.Hashes.Add(Action.Chapter1Battle4WalkStrafe.Tag.WalkSlowStrafe);
			param.Hashes.Add(Action.Chapter1Battle4WalkStrafe.Tag.WalkNormalStrafe);
			param.Hashes.Add(Action.Chapter1Battle4WalkStrafe.Tag.WalkFastStrafe);
			param.Hashes.Add(Action.Chapter1Battle4WalkStrafe.Tag.WalkEnd);
			param.Hashes.Add(Action.Chapter1Battle4WalkStrafe.Tag.WalkTurn);

			param.Hashes.Add(Action.Chapter1Battle4Run.Tag.RunStart);
			param.Hashes.Add(Action.Chapter1Battle4Run.Tag.RunFromWalk);
			param.Hashes.Add(Action.Chapter1Battle4Run.Tag.RunFromFall);
			param.Hashes.Add(Action.Chapter1Battle4Run.Tag.RunLoop);
			param.Hashes.Add(Action.Chapter1Battle4Run.Tag.RunEnd);

			param.Enter = (MotionDelegate.HandlerArg arg)=>
			{
				// Enter allows override animation and Exit withdraws it, so stored actions only
				// activate in between.
				IsCanOverrideAnimation = true;
			};
			param.Run   = (MotionDelegate.HandlerArg arg)=>
			{

			};
			param.Exit  = (MotionDelegate.HandlerArg arg)=>
			{
				IsCanOverrideAnimation = false;
			};
		}
	}
}
