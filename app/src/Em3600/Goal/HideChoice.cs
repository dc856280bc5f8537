/*
 * Decides how the monster hides once it reaches a hole. HideChoice hands the same hole and lerp
 * target to HideAndGenerate and HideAndSneak and lets Random selection choose between them using
 * phase-based weights; the choice's success ends HideChoice. HideAndSneak picks a different Sneak
 * hole and records it on the shared hole info. If the monster is not facing the hide direction, it
 * turns first. It then runs a Hide action that pulls position and rotation toward the hole while
 * the common lerp is active. On success it leaves the mother hole, resets fire slip and switches
 * the mode to Sneak.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.Collision;
using app.Command;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Em3600.Goal;
using via;

namespace app.Em3600.Goal
{
	using Action = app.AI.CommonGoal.Action;

	// 隠れとか出現引っ込みとか音出し待機モードを選択
	public class HideChoice : Base
	{
		/// <summary>
		/// Set by the creator before activation; both child goals receive the same reference.
		/// </summary>
		public MotherHolePoint HideTargetHole
		{
			get;
			set;
		}

		/// <summary>
		/// Only its XZ is used by HideAndSneak; y is replaced with the current height.
		/// </summary>
		public vec3 LerpTargetPos
		{
			get;
			set;
		}

		public override bool precondition()
		{
			// A null hole makes this goal ineligible.
			return HideTargetHole != null;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 音出しに行くか隠れるか
			float scoreHide = 1.0f;
			float scoreSneak = 1.0f;
			// The weights drive the Random select mode. Generate, the first phase, always hides (100:0), Sneak always
			// makes noise (0:100), and any other phase is an even 50:50 split.
			if( Context.currentPhase == Em3600Think.Phase.Generate )
			{
				// 一回目の場合
				scoreHide = 100.0f;
				scoreSneak = 0.0f;
			}
			else if( Context.currentPhase == Em3600Think.Phase.Sneak )
			{
				// 音出し三回目以降
				scoreHide = 0.0f;
				scoreSneak = 100.0f;
			}
			else 
			{
				// 確率
				scoreHide = 50.0f;
				scoreSneak = 50.0f;
			}


			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Random;
			{
				HideAndGenerate goal = new HideAndGenerate();
				goal.HideTargetHole = HideTargetHole;
				goal.LerpTargetPos = LerpTargetPos;
				goal.scoreWeight = scoreHide;
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
			{
				HideAndSneak goal = new HideAndSneak();
				goal.HideTargetHole = HideTargetHole;
				goal.LerpTargetPos = LerpTargetPos;
				goal.scoreWeight = scoreSneak;
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			return false;
		}
	}

	// 音出し
	public class HideAndSneak : Base
	{
		/// <summary>
		/// Computed once in activateOwn and read on every execute frame of the Hide action.
		/// </summary>
		private Quaternion TargetRot;

		public MotherHolePoint HideTargetHole
		{
			get;
			set;
		}

		public vec3 LerpTargetPos
		{
			get;
			set;
		}

		public override bool precondition()
		{
			return HideTargetHole != null;
		}

		protected override void activateOwn()
		{
			base.activateOwn();


			// 出現する場所　音出し後に待機する穴を見繕う　出現位置と同じ場所は無効
			MotherHolePoint holePoint = Context.currentMotherHoleInfo.getSelectTypeRandomHole(
																			Em3600Think.MotherHoleInfo.HoleType.Sneak
																			, HideTargetHole
																			, -1
																			, true
																			);
			// Fails before any sub-goal is added, so nothing partial is queued.
			if (holePoint == null)
			{
				// ……穴見つからんかったらしい
				sendFailEvent();
				return;
			}

			// Recorded on the shared currentMotherHoleInfo, not on this goal.
			Context.currentMotherHoleInfo.currentSneakHole = holePoint;


			// 前に公開する方の穴面の後方に向かって移動する
			// 補間移動のターゲットを向く方向に作っておく
			TargetRot = MathEx.getRotation(MathEx.makeMatrixYZ(vec3.AxisY, -HideTargetHole.GameObject.Transform.AxisZ, new vec3()));


			// 潜む方向を向いていなければ旋回してから潜む
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			// Example: facing exactly opposite to -Z gives -1 and queues a turn; a perpendicular
			// facing gives 0 and does not.
			float turnDot = MathEx.clampedDot(Context.GameObject.Transform.AxisZ, -HideTargetHole.GameObject.Transform.AxisZ);
			if( turnDot < 0 )	// 後ろを向いていると後ろに移動することになるため負値でチェックしてます
			{
				Em3600.Goal.Turn goal = new Em3600.Goal.Turn(-HideTargetHole.GameObject.Transform.AxisZ);
				SubGoalUpdater.addBasicGoal(goal);
			}


			// 音出し行動
			{
				Action goal = new Action() { DoWaitPermitted = true };
				// The action type comes from the first HideList entry, so the list must not be
				// empty.
				goal.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Hide, (int)HideTargetHole.HideList[0]); // 穴は音出しなので！
				goal.RequestHandler += (ActionCode code) =>
				{
					// The same command is sent from both RequestHandler and ExecuteHandler, so it
					// is requested before the action starts and on every frame while it runs.
					MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Hide, 1.0f, -HideTargetHole.GameObject.Transform.AxisZ);
				};
				goal.ExecuteHandler += (ActionCode code) =>
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Hide, 1.0f, -HideTargetHole.GameObject.Transform.AxisZ);

					// この処理中は中心座標を外部から弄れないようにする
					if (MyStatus.IsCommonLerp)
					{
						MyAction.movementController.RootRotationScaleZero = true;

						float frame = MyAction.myMotionManager.getMotionFrame( 0 );
						// Eases in by frame squared: frame 20 gives (0.5)^2 = 0.25, and frame 40
						// or later clamps to 1.
						float fixFrame = frame / 40.0f;
						float per = MathEx.clamp01(fixFrame * fixFrame);
						vec3 posXZ = LerpTargetPos;
						// Keeping the current y limits the pull to XZ.
						posXZ.y = Context.GameObject.Transform.Position.y;
						// Each frame lerps from the already moved position, so the approach
						// compounds across frames.
						Context.GameObject.Transform.Position = vector.lerp(Context.GameObject.Transform.Position, posXZ, per);
						Context.GameObject.Transform.Rotation = quaternion.lerp(Context.GameObject.Transform.Rotation, TargetRot, per);
					}
					else
					{
						MyAction.movementController.RootRotationScaleZero = false;
					}
				};
				goal.SuccessHandler += () =>
				{
					// マザーホールから離れる
					deActiveMother();

					// 炎からじゃっからじゃっされて死ぬの防止
					MyAction.resetFireSlip();

					// 遷移
					Context.currentMode = Em3600Think.Mode.Sneak;

					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			// 中断downだけダメだよ
			if (Context.IsChangeMode)
			{
				// A mode change fails the goal, but processOwn still returns false.
				sendFailEvent();
			}

			return false;
		}
	}
}
