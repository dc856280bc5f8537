/*
 * Exposes the think state set, the appear set and the appear flag from the inherited ThinkSet,
 * typed by Em8510ThinkState, through the base's overridable properties.
 */
using app.fsm;

namespace app
{
    public class EnemySpawnInfoOptionEm8510 : EnemySpawnInfoOption<Em8510ThinkState>
    {
        public override AI.AIThinkStateSet thinkStateSet { get { return ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return ThinkSet.IsAppear; } }
    }
}
