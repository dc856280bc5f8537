/*
 * Scores an AI choice by combining evaluators that are grouped into rounds: five base rounds and
 * three additive rounds, each created empty in the constructor. evaluateScore asks the subclass
 * for a base score, which reduces each base round to one value and keeps the best round. It
 * multiplies that by a weight, adds the best additive round when the result is positive, and caps
 * the total at 1000. Setup, update, context and memory calls are forwarded to every evaluator in
 * every round.
 */
namespace app.AI
{
	public abstract class EvaluationMethod
	{
		public enum Type
		{
			Average,
			Weighted,
		}

		/// <summary>
		/// Round counts. Every round's list exists from construction, so indexing a round below
		/// these counts never meets a missing list.
		/// </summary>
		public const int MaxBaseRound = 5;
		public const int MaxAdditiveRound = 3;
		/// <summary>
		/// Evaluators within one round are combined into a single value; rounds compete with each
		/// other by taking the maximum.
		/// </summary>
		protected System.Collections.Generic.List<System.Collections.Generic.List<Evaluator>> Evaluators = new System.Collections.Generic.List<System.Collections.Generic.List<Evaluator>>();
		protected System.Collections.Generic.List<System.Collections.Generic.List<Evaluator>> AdditiveEvaluators = new System.Collections.Generic.List<System.Collections.Generic.List<Evaluator>>();
		//-----------------------------------------------------------
		/// <summary>
		/// 指定ラウンドの基礎得点の計算方法
		/// </summary>
		/// <returns></returns>
		protected abstract float evaluateBaseScore();

		//-----------------------------------------------------------
		/// <summary>
		/// construct
		/// </summary>
		public EvaluationMethod()
		{
			for (uint i = 0; i < MaxBaseRound; ++i)
			{
				Evaluators.Add(new System.Collections.Generic.List<Evaluator>());
			}

			for (uint i = 0; i < MaxAdditiveRound; ++i)
			{
				AdditiveEvaluators.Add(new System.Collections.Generic.List<Evaluator>());
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 得点方法(type)の生成
		/// </summary>
		/// <param name="type">得点方法の種別</param>
		public static EvaluationMethod create(Type type)
		{
			switch (type)
			{
				// Any type other than Weighted, including Average, gets the average method.
				case Type.Weighted: return new EvaluationWeighted();
			}

			return new EvaluationAverage();
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 基礎Evaluatorの追加
		/// </summary>
		/// <param name="evaluator">対象Evaluator</param>
		public void addEvaluator(Evaluator evaluator)
		{
			if (null != evaluator)
			{
				// The single-argument overload always adds to round 0.
				Evaluators[0].Add(evaluator);
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 指定Evaluatorの追加
		/// </summary>
		/// <param name="round">指定Round</param>
		/// <param name="evaluator">指定Evaluator</param>
		public void addEvaluator(int round, Evaluator evaluator)
		{

			if (null != evaluator)
			{
				// A round at or above MaxBaseRound is logged and the evaluator is dropped.
				if (round < MaxBaseRound)
				{
					Evaluators[round].Add(evaluator);
				}
				else
				{
					via.debug.errorLine("最大採点者数オーバー");
				}
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 相対値Evaluatorの追加
		/// </summary>
		/// <param name="evaluator">追加するEvaluator</param>
		public void addAdditiveEvaluator(Evaluator evaluator)
		{
			if (null != evaluator)
			{
				// Additive evaluators always go into round 0.
				AdditiveEvaluators[0].Add(evaluator);
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// Evaluatorの破棄
		/// </summary>
		public void clearEvaluator()
		{
			Evaluators.ForEach(round => round.Clear());
			AdditiveEvaluators.ForEach(round => round.Clear());
		}

		//-----------------------------------------------------------
		/// <summary>
		/// Evaluatorのセットアップ
		/// </summary>
		public void setupEvaluators()
		{
			Evaluators.ForEach((round) => round.ForEach((e) => e.setup()));
			AdditiveEvaluators.ForEach((round) => round.ForEach((e) => e.setup()));
		}

		//-----------------------------------------------------------
		/// <summary>
		/// Evaluatorの更新
		/// </summary>
		public void updateEvaluators()
		{
			Evaluators.ForEach((round) => round.ForEach((e) => e.update()));
			AdditiveEvaluators.ForEach((round) => round.ForEach((e) => e.update()));
		}

		//-----------------------------------------------------------
		/// <summary>
		/// Evaluators配列中要素にContextを転送する
		/// </summary>
		/// <param name="context">転送するContext</param>
		public void transferContext(System.Object context)
		{
			Evaluators.ForEach(round => round.ForEach(e => AIUtil.callTransferContext(e, context)));
			AdditiveEvaluators.ForEach(round => round.ForEach(e => AIUtil.callTransferContext(e, context)));
		}

		//-----------------------------------------------------------
		/// <summary>
		/// Evaluators配列中要素にMemoryを転送する
		/// </summary>
		/// <param name="memory">転送するMemory</param>
		public void transferMemory(System.Object memory)
		{
			Evaluators.ForEach(round => round.ForEach(e => AIUtil.callTransferMemory(e, memory)));
			AdditiveEvaluators.ForEach(round => round.ForEach(e => AIUtil.callTransferMemory(e, memory)));
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 評価値の取得(採点)
		/// </summary>
		/// <param name="weight">重み</param>
		/// <returns></returns>
		public float evaluateScore(float weight)
		{
			float score = 1f;

			// The base score is only evaluated when round 0 has evaluators. Otherwise the score
			// starts at 1, and evaluators in higher base rounds are not consulted.
			if (Evaluators[0].Count > 0)
			{
				score = this.evaluateBaseScore();
			}

			score *= weight;
			// Example: a base score of 0.5 times a weight of 2 gives 1.0; a best additive round of
			// 0.3 then gives 1.3. A base or weight at or below zero skips the additive part.
			if (score > 0f)
			{
				var additiveScore = this.evaluateAdditiveScore();
				// 相対値の登場(HackMapと互換性)
				score += additiveScore;
			}
			score = via.math.min(score, 1000f);
			return score;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 相対値での得点の算出
		/// </summary>
		/// <returns></returns>
		protected float evaluateAdditiveScore()
		{
			float score = 0f;

			// Takes the highest additive round, with a floor of 0; empty rounds score 0.
			foreach (var round in AdditiveEvaluators)
			{
				var tempScore = evaluateScoreAtRound(round);

				if (score < tempScore)
				{
					score = tempScore;
				}
			}

			return score;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 指定ラウンドの得点を算出
		/// </summary>
		/// <param name="evaluators">指定ラウンド配列</param>
		/// <returns></returns>
		protected float evaluateScoreAtRound(System.Collections.Generic.List<Evaluator> evaluators)
		{
			// An empty round scores 0, not 1.
			if (evaluators.Count <= 0) return 0;

			float score = 1f;

			foreach (var e in evaluators)
			{
				var tempScore = e.evaluate();
				// Any evaluator at or below zero vetoes the whole round, and the remaining
				// evaluators in it are not evaluated.
				if (tempScore <= 0)
				{
					return 0;
				}

				// Scores multiply; for example, 0.5 and 0.8 give 0.4.
				score *= tempScore;
			}

			return score;
		}

	}

	//-----------------------------------------------------------
	/// <summary>
	/// EvaluationMethodの実装クラス(WeightedScore方式)
	/// </summary>
	public class EvaluationWeighted : EvaluationMethod
	{
		//-----------------------------------------------------------
		/// <summary>
		/// 基礎得点の算出
		/// </summary>
		/// <returns></returns>
		protected override float evaluateBaseScore()
		{
			// Keeps the highest product among the base rounds, with a floor of 0.
			float score = 0f;
			foreach (var round in Evaluators)
			{
				var tempScore = evaluateScoreAtRound(round);

				if (score < tempScore)
				{
					score = tempScore;
				}
			}

			return score;
		}
	}

	//-----------------------------------------------------------
	/// <summary>
	/// EvaluationMethodの実装クラス(average方式)
	/// </summary>
	public class EvaluationAverage : EvaluationMethod
	{
		//-----------------------------------------------------------
		/// <summary>
		/// 基礎得点の算出
		/// </summary>
		/// <returns></returns>
		protected override float evaluateBaseScore()
		{
			float score = 0f;

			foreach (var round in Evaluators)
			{
				// Keeps the highest per-round average, with a floor of 0.
				var tempScore = evaluateScoreAverage(round);

				if (score < tempScore)
				{
					score = tempScore;
				}
			}

			return score;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 得点の相加平均値を算出
		/// </summary>
		/// <param name="evaluators">対象となるEvaluator配列</param>
		/// <returns></returns>
		private float evaluateScoreAverage(System.Collections.Generic.IEnumerable<Evaluator> evaluators)
		{
			float score = 0f;
			int evCount = 0;

			foreach (var e in evaluators)
			{
				var tempScore = e.evaluate();
				// As with the product, a single non-positive score makes the round 0.
				if (tempScore <= 0)
				{
					return 0;
				}
				score += tempScore;
				evCount++;
			}

			if (evCount > 0)
			{
				// Example: scores 0.4 and 0.8 give 0.6. An empty round falls through and returns
				// 0.
				return score / evCount;
			}

			return 0f;
		}
	}
}
