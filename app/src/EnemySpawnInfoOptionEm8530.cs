/*
 * Exposes the think state set, the appear set and the appear flag from the inherited ThinkSet,
 * typed by Em8530ThinkState. It also holds a serialized flag, false by default, that is read
 * through the read-only isStayUntilBattleEnd property.
 */
using via.attribute;

using app.fsm;

namespace app {
    public class EnemySpawnInfoOptionEm8530 : EnemySpawnInfoOption<Em8530ThinkState> {
        public override AI.AIThinkStateSet thinkStateSet { get { return ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return ThinkSet.IsAppear; } }

        [DescriptionAttribute("屋根裏戦が終わるまでこの肉壁が残るように")]
        [DataMemberAttribute]
        private bool IsStayUntilBattleEnd = false;

        public bool isStayUntilBattleEnd { get { return IsStayUntilBattleEnd; } }
    }
}
