/*
 * Turn goal toward a fixed target. Activation queues turn action 5, variant 1, with a stick angle
 * aimed at the target and scaled by a turn rate clamped to 0 to 1. Each execution of that action
 * also requests a move direction straight at the target. The goal is eligible only while the
 * status permits the Turn action next.
 */
using System;
using via;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
	/// <summary>
	/// ターン移動ゴールクラス
	/// ただし、この処理は自立AIに対して実行させるとうまい感じで回ってくれませんので、別の方法を探してください。
	/// </summary>
	public class Turn : Base
	{
		// ターンレート。
		private float _TurnRate;
		private app.Command.CommandRequester Requester;

		/// <summary>
		/// Uses a full turn rate of 1.
		/// </summary>
		public Turn(
			GameObject target)
			: this(target, 1.0f)
		{

		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="turnRate">目標に向けて旋回する割合を指定します。0で向きを変えずにそっぽを向いたままにします。1で必ず目標に向けて回ります。範囲外の値の場合は範囲内になるようにclampされます。</param>
		public Turn(
			GameObject target,
			float turnRate)
		{
			this.Target = target;
			// For example, 1.5 becomes 1 and -0.2 becomes 0.
			this._TurnRate = MathEx.clamp01(turnRate);
		}
		protected override void doSetup()
		{
			base.doSetup();
			Requester = GameObject.getComponent<app.Command.CommandRequester>();
		}

		public override bool precondition()
		{
			if(MyStatus.IsActionPermittedToNext((int)Action.ActionNo.Turn))
			{
				return true;
			}
			return false;
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			// ターン移動
			var action = new ActionWithStick()
			{
				ActionCode = new ActionCode(5/**ターン*/, 1),
				StickValue = 1.0f,
				StickDirection = getTargetDirectionEx()
			};
			action.ExecuteHandler += ((code) =>
			{
				Requester.addRequestWithStickTargetDir(app.Command.CommonID.MoveDirection, 1.0f, getTargetDirection());
			});
			SubGoalUpdater.addBasicGoal(action);
		}
		/// <summary>
		/// Returns 0 when there is no target or the target sits at the same position. Rates above
		/// 0.95 skip the adjustment and aim directly at the target.
		/// </summary>
		private float getTargetDirectionEx()
		{
			var target = getTargetDirection();
			if(target != vec3.Zero)
			{
				float targetAngle = MathEx.xzAngleDeg(target);
				if(this._TurnRate > 0.95f)
				{
					return targetAngle;
				}
				return this.adjustTurnRate(targetAngle);
			}
			return 0.0f;
		}
		private vec3 getTargetDirection()
		{
			if(Target != null)
			{
				return (this.Target.Transform.Position - this.GameObject.Transform.Position);
			}
			else
			{
				return vec3.Zero;
			}
		}
		/// <summary>
		/// ターンレートによって旋回割合を調整した結果の角度を求める
		/// </summary>
		/// <param name="targetAngle">目標へ向かう角度（自キャラ正面が0）</param>
		/// <returns>入力角度を調整した後の角度</returns>
		float adjustTurnRate(float targetAngle)
		{
			// Rotates the facing axis about Y by the angle difference times the turn rate, then
			// reads back its XZ angle. For example, a 90-degree difference at rate 0.5 rotates the
			// facing by 45 degrees.
			float nextAngle;

			// 今向いてる方向の角度。
			float sourceAngle = MathEx.xzAngleDeg(this.GameObject.Transform.AxisZ);

			// 目標角度と自分が向いてる方向の差分をデグリー角度で求める。
			float deltaAngle = MathEx.diffAngleDeg(sourceAngle, targetAngle);
			
			// 指定レートだけ回転する行列を作る。
			// quat.slerpにレートを渡しても補間してくれるわけではなく、対象角度のレート%角度を求めているだけのようで、みえている結果とあっていませんから注意してください。
			// 今回は周りくどいやり方で、行列の回転に値を渡して実現しています。
			var vector = this.GameObject.Transform.AxisZ;
			vector = via.vector.transformCoord(vector, matrix.makeRotateAxis(vec3.AxisY, via.math.deg2rad(deltaAngle * this._TurnRate)));

			// 結果の角度を求める。
			nextAngle = MathEx.xzAngleDeg(vector);
			
			return nextAngle;
		}
	}
}
