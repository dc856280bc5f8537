
/*
 * Base for AI scoring, where evaluate returns 0 by default. The generic variant stores a context
 * object cast to its Behavior type, and the cast throws InvalidCastException on a mismatch.
 */
namespace app.AI
{
    public abstract class Evaluator
    {
        public const float LimitScore = 1000f;
        public const float LimitBasicScore = 100f;

        public virtual float evaluate()
        {
            return 0f;
        }

        public virtual void setup()
        {
        }

        public virtual void update()
        {
        }
    }

    public abstract class AIEvaluator<T> : Evaluator, IHasContext where T : via.Behavior
    {
        public T Context { get; protected set; }

        public void transferContext( object context )
        {
            this.Context = (T)context;
        }
    }
}
