/*
 * Base evaluator that turns a yes/no condition into a score. update samples condition once,
 * optionally inverts it, and tracks how long the result has stayed positive or negative; each side
 * resets the other's time. evaluate then returns 0 unless the last sample was positive, otherwise
 * evaluateScore. update must run before evaluate for the score to match the current frame.
 */
namespace app.AI.CommonEvaluator
{
	using via;

	public abstract class ConditionBase<T> : AIEvaluator<T> where T : Behavior
	{
		private bool _IsPositive;
		private bool _IsInverse;

		private float _PositiveSec;
		private float _NegativeSec;
		public bool IsInverse { get { return _IsInverse; } set { _IsInverse = value; } }
		public bool IsPositive { get { return _IsPositive; } }
		public float PositiveSec { get { return _PositiveSec; } }
		public float NegativeSec { get { return _NegativeSec; } }

		#region override

		public sealed override float evaluate()
		{
			if (!_IsPositive)
			{
				return 0f;
			}

			return evaluateScore();
		}

		public sealed override void update()
		{
			_IsPositive = condition();
			if (_IsInverse)
			{
				_IsPositive = !_IsPositive;
			}

			if (_IsPositive)
			{
				_PositiveSec += Application.ElapsedSecond;
				_NegativeSec = 0f;
			}
			else
			{
				_PositiveSec = 0f;
				_NegativeSec += Application.ElapsedSecond;
			}
		}

		protected virtual bool condition()
		{
			return false;
		}

		protected virtual float evaluateScore()
		{
			return 1f;
		}

		#endregion

		#region 便利関数

		protected float positiveNormalizedRate(float max)
		{
			return MathEx.clamp01(calcRate(_PositiveSec, max));
		}

		/// <summary>
		/// Returns 0 when max is not positive, so a zero limit never divides; e.g. sec 3 and max 2
		/// give 1.5, which normalizedRate clamps to 1.
		/// </summary>
		protected float calcRate(float sec, float max)
		{
			if (max <= 0)
			{
				return 0f;
			}

			return sec / max;
		}

		protected float normalizedRate(float sec, float max)
		{
			return MathEx.clamp01(calcRate(sec, max));
		}

		#endregion
	}
}
