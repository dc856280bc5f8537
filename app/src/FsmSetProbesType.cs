/*
 * Switches the light condition manager to the configured probes type when the action starts. If no
 * manager instance exists, nothing happens; the shown start does not notify the action's end.
 */
using via;

namespace app
{
    /// <summary>
    /// ライト環境マッピングの指定法を指定してライト環境変を制御するアクション
    /// </summary>
    public class FsmSetProbesType : via.fsm.Action
    {
        /// <summary>
        /// Passed unchanged to changeProbesType in start.
        /// </summary>
        public LightConditionManager.ProbesTypeEnum Type;


        // =================================================
        /// Actionが開始された時や、OnEntryが呼び出されたタイミングで行いたい処理
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            if (SingletonBehavior<LightConditionManager>.Instance != null)
            {
                SingletonBehavior<LightConditionManager>.Instance.changeProbesType(Type);
            }
        }
    }
}
