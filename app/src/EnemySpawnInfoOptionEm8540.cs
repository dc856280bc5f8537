/*
 * Exposes the think state set, the appear set and the appear flag from the inherited ThinkSet,
 * typed by Em8540ThinkState, through the base's overridable properties.
 */
using via;

using app.fsm;

namespace app
{
    public class EnemySpawnInfoOptionEm8540 : EnemySpawnInfoOption<Em8540ThinkState>
    {
        public override AI.AIThinkStateSet thinkStateSet { get { return ThinkSet.StateSet; } }

        public override AI.AIThinkAppearSet thinkAppearSet { get { return ThinkSet.AppearSet; } }

        public override bool isUseAppear { get { return ThinkSet.IsAppear; } }
    }
}
