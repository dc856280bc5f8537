/*
 * Binds the common SpecifiedThinkState evaluator to Em8500's ThinkState enum, passing either a
 * single state or an array straight to the base constructor.
 */
using via;
using System.Runtime.CompilerServices;
using app.AI;
using app.Collision;

namespace app.Em8500.Evaluator
{
    public class SpecifiedThinkState : CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }
}
