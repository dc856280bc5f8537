/*
 * Measures the distance from the agent to a sensor beacon or an AI target, either in a straight
 * line or along a navigation path. Subclasses call getDistanceSq and then insideRange. Navigation
 * results arrive through onPathQueryReport, which stores them in the shared PathInfo that
 * getDistanceSq then reads. evaluateScore scores how PositiveSec compares with PositiveTime.
 */
using via.navigation;

namespace app.AI.CommonEvaluator
{
	public abstract class CheckRange : ConditionBase
	{
		public enum Type
		{
			Simple,//規定の時間を超えたらtrue
			NormalizedRateScore,//規定の時間の完了状態をスコアに配分する。指定が特殊で比較系特化の処理なので扱い注意
			RateScore//規定の時間に対する経過の割合をスコアにする
		}

		protected AITarget AITarget;
		protected AISensorBeacon AIBeacon;
		protected float Distance;
		protected float PositiveTime;
		protected Type EvaluateType;
		protected PathInfo PathInfo = new PathInfo();
		protected bool UseNav;

		public Type evaluateType
		{
			set
			{
				this.EvaluateType = value;
			}
			get
			{
				return this.EvaluateType;
			}
		}

		public float positiveTime
		{
			set
			{
				this.PositiveTime = value;
			}
			get
			{
				return this.PositiveTime;
			}
		}

		public CheckRange(AITarget aiTarget, float distance, bool useNav = false)
		{
			this.AITarget = aiTarget;
			this.AIBeacon = null;
			this.Distance = distance;
			this.UseNav = useNav;
		}
		public CheckRange(AISensorBeacon beacon, float distance, bool useNav = false)
		{
			this.AITarget = null;
			this.AIBeacon = beacon;
			this.Distance = distance;
			this.UseNav = useNav;
		}

		/// <summary>
		/// Returns false for an invalid beacon, for no source, or when the stored navigation result
		/// is invalid or has no path. The beacon is checked before the target.
		/// </summary>
		protected bool getDistanceSq(ref float distanceSq)
		{
			if (AIBeacon != null)
			{
				if (AIBeacon.isValid)
				{
					if (this.UseNav)
					{
						if (AIBeacon.hasNavPath)
						{
							distanceSq = MathEx.sq(this.AIBeacon.navMeshDistance);
							return true;
						}
						else
						{
							distanceSq = this.AIBeacon.distanceSq;
							return true;
						}
					}
					else
					{
						distanceSq = this.AIBeacon.distanceSq;
						return true;
					}
				}
			}
			else if (AITarget != null)
			{
				if(this.UseNav == false)
				{
					distanceSq = MathEx.distanceSq(this.Context.GameObject.Transform.Position, this.AITarget.getPosition());
					return true;
				}
				else if(this.evaluateType == Type.Simple)//Simpleはどっちとも扱い、NormalizedRateScoreの場合は全範囲スキャンする。最適化であちこち弄ってるので現状はこれが安全。
				{
					// Simple caps the path search at Distance, so a longer path fails with
					// DistanceLimit. Other types use a fixed cap of 80.
					Context.navigation.queryPath(this.Context.GameObject.Transform.Position, AITarget.getPosition(), this.onPathQueryReport, this.Distance);
				}
				else
				{
					this.Context.navigation.queryPath(this.Context.GameObject.Transform.Position, AITarget.getPosition(), this.onPathQueryReport, 80f);
				}
				if(this.PathInfo.valid && this.PathInfo.exist)
				{
					distanceSq = MathEx.sq(this.PathInfo.distance);
					return true;
				}
			}
			
			return false;
		}

		private void onPathQueryReport(PathQueryReport report)
		{
			this.PathInfo.valid = true;
			this.PathInfo.exist = report.Exist;
			if(this.PathInfo.exist == true)
			{
				this.PathInfo.distance = report.PathInfo.calcDistance();
			}
			else if(this.EvaluateType == Type.Simple)
			{
				// For Simple, hitting the distance limit is stored as a path just past Distance.
				// With Distance 5 it becomes 5.01, and 25.1001 > 25 makes insideRange false while
				// getDistanceSq still returns true.
				if(report.FailReport.isFailed(via.navigation.FailReport.FailAttribute.DistanceLimit))
				{
					this.PathInfo.exist = true;
					this.PathInfo.distance = this.Distance + 0.01f;
				}
				else
				{
					this.PathInfo.distance = 0;
				}
			}
		}

		protected override float evaluateScore()
		{
			// The rate modes apply only when PositiveTime is positive; otherwise they fall through
			// to the threshold score. For example, RateScore with PositiveTime 0 scores 1 as soon
			// as PositiveSec exceeds 0.
			switch(this.evaluateType)
			{
				case Type.NormalizedRateScore:
					if(this.PositiveTime > 0)
					{
						return normalizedRate(this.PositiveSec, this.PositiveTime);
					}
					else
					{
						break;
					}
				case Type.RateScore:
					if(this.PositiveTime > 0)
					{
						return calcRate(this.PositiveSec, this.PositiveTime);
					}
					else
					{
						break;
					}
			}
			return evaluateScoreCore();
		}

		protected bool insideRange(float distanceSq)
		{
			if (distanceSq <= MathEx.sq(this.Distance))
			{
				return true;
			}
			return false;
		}

		private float evaluateScoreCore()
		{
			// The comparison is strictly greater, so PositiveSec equal to positiveTime still
			// scores 0.
			if(this.PositiveSec > this.positiveTime)
			{
				return 1f;
			}
			return 0f;
		}
	}
}
