/*
 * Moves the enemy along a cubic Hermite curve between two points with given start and end
 * tangents. Each frame it steers toward the curve point for the current time. The move time is
 * fixed from the straight-line distance when the goal is constructed. processOwn advances the
 * clock, sends move and up/down stick commands toward the sampled point, and publishes move info
 * to the context. It succeeds once the clock reaches the move time.
 */
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
namespace app.Em5400.Goal
{
	public class HermiteCurveMove : Base
	{
		public ActionCode ActionCode;
		MoveInfo MoveInfo = new MoveInfo();
		via.vec3 StartPos;
		via.vec3 TargetPos;
		via.vec3 StartPosVec;
		via.vec3 TargetPosVec;
		/// <summary>
		/// 終了判定距離
		/// </summary>
		const float EndDist = 0.1f;
		/// <summary>
		/// 移動時間
		/// </summary>
		float MoveTime;
        /// <summary>
        /// 経過時間
        /// </summary>
        float Counter;
		/// <summary>
		/// 各軸のパラメータ
		/// [0]:開始地点の位置
		/// [1]:開始地点の方向ベクトル
		/// [2]:終了地点の位置
		/// [3]:終了地点の方向ベクトル
		/// </summary>
		float[] MX;
		float[] MY;
		float[] MZ;
		CommandActionController CommandAction;
		app.Command.CommandRequester CommandRequester;
		via.vec3 CurrentTargetPos;
		/// <summary>
		/// Example: points 6 units apart give a move time of 6 * 0.5 + 1 = 4. The counter advances
		/// 2.5 per elapsed second, so the curve takes about 1.6 seconds.
		/// </summary>
		public HermiteCurveMove(via.vec3 start, via.vec3 target, via.vec3 startVec, via.vec3 targetVec)
		{
			StartPos = start;
			TargetPos = target;
			StartPosVec = startVec;
			TargetPosVec = targetVec;
			//終点と始点の距離を半分にして移動時間とする
			MoveTime = MathEx.distance(start, target) * 0.5f + 1.0f;
			//経過時間を０に初期化
			Counter = 0.0f;
		}
		protected override void doSetup()
		{
			base.doSetup();
			CommandAction = Context.GameObject.getComponent<CommandActionController>();
			CommandRequester = Context.GameObject.getComponent<app.Command.CommandRequester>();
		}
		public override bool precondition()
		{
			// Runs only while the enemy is in fly mode.
			return MyStatus.IsFly;
		}
		protected override void activateOwn()
		{
			base.activateOwn();
            // Resetting here restarts the curve if the goal is activated again, but the start
            // point stays the one passed to the constructor.
            Counter = 0.0f;
			//各軸のパラメータを格納する（始点と終点をそれぞれ格納）
			MX = new float[] { StartPos.x, StartPosVec.x, TargetPos.x, TargetPosVec.x };
			MY = new float[] { StartPos.y, StartPosVec.y, TargetPos.y, TargetPosVec.y };
			MZ = new float[] { StartPos.z, StartPosVec.z, TargetPos.z, TargetPosVec.z };
			// Raised for the whole curve and lowered in terminateOwn.
			MyStatus.IsNoUseStick = true;
		}
		protected override bool processOwn()
		{
			if (Context.Target == null) {
				sendFailEvent();
				return true;
			}
			// Squared distance to the point sampled on the previous call, taken before
			// CurrentTargetPos is updated.
			float currentDistance = MathEx.distanceSq(Context.GameObject.Transform.Position, CurrentTargetPos);
			//　現在地点を求める
			CurrentTargetPos = updateCurrentTargetPos();
			//　目的地から方向を求める
			via.vec3 direction = CurrentTargetPos - Context.GameObject.Transform.Position;
			direction = MathEx.normalize(direction);
			//　アクションコードを設定する
			float angle = MathEx.xzAngleDeg(direction);
			CommandAction.requestCommandAction(ActionCode);
			CommandRequester.addRequestWithStickTargetPos(Command.CommonID.MoveDirection, 1.0f, CurrentTargetPos);
			// The vertical part of the unit direction becomes an analog up or down strength;
			// perfectly level movement requests neither.
			if (direction.y > 0)
			{
				// 上昇要求
				CommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveUp, direction.y);
			}
			else if (direction.y < 0)
			{
				// 下降要求
				CommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveDown, via.math.abs(direction.y));
			}
			MoveInfo.valid = false;
			MoveInfo.angle = angle;
			MoveInfo.direction = direction;
			MoveInfo.currentDistanceSq = currentDistance;
			Context.moveTargetInfo = MoveInfo;
			// ターゲットを向くかどうか
			if (MyStatus.IsLookTarget && Context.Target)
			{
				// ターゲットの方向へ向くコマンドをリクエストする
				CommandRequester.addRequestWithStickTargetPos(Command.CommonID.BodyDirection, 1.0f, Context.Target.Transform.Position);
			}
			//　時間が終点に達したら終了
			if (Counter >= MoveTime)
			{
				//　終了に成功
				sendSuccessEvent();
				return true;
			}
			return false;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
			MyStatus.IsNoUseStick = false;
		}
        //　現在地までHermite関数で計算する
        via.vec3 updateCurrentTargetPos()
        {
            // t is the fraction of the move time elapsed, clamped so the curve is never sampled
            // beyond its end points.
            float t = Counter / MoveTime;
            //　tの取りうる値は0〜1なので範囲内に収める
            t = MathEx.clamp01(t);
            // 現在地点位置計算
            via.vec3 pos = new via.vec3();
            // Hermite form with MX[0] and MX[2] as points and MX[1] and MX[3] as tangents. At t =
            // 0 the result is MX[0]. At t = 1 the cubic and square coefficients cancel to leave
            // MX[2].
            pos.x = (2 * MX[0] + MX[1] - 2 * MX[2] + MX[3]) * (t * t * t) + (-3 * MX[0] - 2 * MX[1] + 3 * MX[2] - MX[3]) * (t * t) + (MX[1] * t) + MX[0];
            pos.y = (2 * MY[0] + MY[1] - 2 * MY[2] + MY[3]) * (t * t * t) + (-3 * MY[0] - 2 * MY[1] + 3 * MY[2] - MY[3]) * (t * t) + (MY[1] * t) + MY[0];
            pos.z = (2 * MZ[0] + MZ[1] - 2 * MZ[2] + MZ[3]) * (t * t * t) + (-3 * MZ[0] - 2 * MZ[1] + 3 * MZ[2] - MZ[3]) * (t * t) + (MZ[1] * t) + MZ[0];
            //　時間を進める
            Counter += (via.Application.ElapsedSecond * 2.5f);
            return pos;
        }
	}
}
