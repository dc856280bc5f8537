/*
 * Throws the stacked board to the left or right as a grapple. request fixes the const mode to
 * PlayerToEnemy, defaults to a left throw, and lets setupThrowType switch to right and set
 * MyAction.ThrowTargetDeg. GrappleParamName then maps ThrowType to the matching grapple
 * parameters. The side is chosen by comparing two candidate headings, +90 and -80 degrees from the
 * enemy-to-target heading, against the heading from the target to the active grapple point.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:ターゲットに接触した時に積まれている板を投げる
	/// </summary>
	public class Chapter1Battle2Throw : GrappleBase
	{
		#region member variables
		public enum Type : int
		{
			ThrowingToLeft,		// 左へ投げる
			ThrowingToRight,	// 右へ投げる
		}
		/// <summary>
		/// 投げる方向
		/// </summary>
		private Chapter1Battle2Throw.Type ThrowType;
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 14; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2Throw; } }

		public override System.String GrappleParamName
		{
			get
			{
				// ThrowingToLeft is the first enum member, so 0 means left and any other value
				// means right.
				if (ThrowType == 0)
				{
					return GrappleName.Chapter1Battle2_ThrowToLeft;
				}
				else
				{
					return GrappleName.Chapter1Battle2_ThrowingToRight;
				}
			}
		}

		public override bool request(ActionCode actionCode)
		{
			// ConstFunctionの指定
			ConstModeType = app.GrappleBase.ConstModeType.PlayerToEnemy;

			// デフォルトの設定
			ThrowType = Chapter1Battle2Throw.Type.ThrowingToLeft;
			// The left default is set first, so it stays when no grapple zone or grapple point is
			// found.
			setupThrowType();
			return base.request(actionCode);
		}
		/// <summary>
		/// 投げる方向を決める
		/// </summary>
		private void setupThrowType()
		{
			// まず、掴むポイントを見つける
			{
				// With a null zone or point, ThrowTargetDeg is left untouched by this call.
				if (MyThink.myGrappleZone != null)
				{
					Em2000GrapplePoint point = MyThink.myGrappleZone.getActiveGrapplePoint(MyThink.Target);
					if (point != null)
					{
						// 掴んだ先のターゲットへのベクトルの方向
						float toTargetDeg = MathEx.xzAngleDeg(Target.Transform.Position - MyAction.GameObject.Transform.Position);

						// サンプリング左右判定
						float leftThrowDeg = MathEx.normalizeDeg(toTargetDeg + 90);
						// The candidates are asymmetric. For example, a toTargetDeg of 0 gives 90
						// for the left and -80 for the right, each normalised by normalizeDeg.
						float rightThrowDeg = MathEx.normalizeDeg(toTargetDeg - 80);

						// 掴んでいるエリアの方向とのずれを調べる
						float GrappleToTargetDeg = MathEx.xzAngleDeg(point.GameObject.Transform.Position - Target.Transform.Position);

						// ずれを比較して投げる方向を算出する
						float leftDiff = MathEx.diffAngleDeg(leftThrowDeg, GrappleToTargetDeg);
						float rightDiff = MathEx.diffAngleDeg(rightThrowDeg, GrappleToTargetDeg);
						
						float absLeft = via.math.abs(leftDiff);
						float absRight = via.math.abs(rightDiff);
						// The test is strict, so an equal difference on both sides picks the left
						// throw.
						if (absRight < absLeft)
						{
							ThrowType = Chapter1Battle2Throw.Type.ThrowingToRight;
							// ThrowTargetDeg is the enemy-to-target heading offset by the signed
							// difference of the chosen candidate.
							MyAction.ThrowTargetDeg = toTargetDeg + rightDiff;
						}
						else
						{
							ThrowType = Chapter1Battle2Throw.Type.ThrowingToLeft;
							MyAction.ThrowTargetDeg = toTargetDeg + leftDiff;
						}
						
						via.debug.infoLine("grappleDeg=" + toTargetDeg + ",leftDiff=" + leftDiff + ",rightDiff=" + rightDiff + ",Throw=" + MyAction.ThrowTargetDeg);
					}
				}
			}
		}

		#endregion

	}
}
