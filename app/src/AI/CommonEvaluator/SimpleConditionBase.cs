/*
 * Scores an AI evaluator in two steps: evaluate, which subclasses cannot override, returns
 * evaluateScore() when condition() holds and 0 otherwise. The non-generic class fixes the behavior
 * type to ThinkBase.
 */
using via;
using app.AI;

namespace app.AI.CommonEvaluator
{
    /// <summary>
    /// 簡易評価条件ベース
    /// </summary>
    public abstract class SimpleConditionBase<T> : AIEvaluator<T> where T : Behavior
    {
        public sealed override float evaluate()
        {
            if (condition())
            {
                return evaluateScore();
            }
            else
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// Defaults to false, so a subclass that leaves this alone always scores 0 (the default
        /// evaluateScore of 1 is never reached).
        /// </summary>
        protected virtual bool condition()
        {
            return false;
        }

        protected virtual float evaluateScore()
        {
            return 1f;
        }
    }
    public abstract class SimpleConditionBase : SimpleConditionBase<ThinkBase>
    {
    }
}
