/*
 * Supplies the enemy's breath start and stop Wwise trigger names to BreathController, which hashes
 * them once in doAwake and fires them from lateUpdate.
 */
using via.attribute;
using via.wwise;

namespace app {
    /// <summary>
    /// Enemyの呼吸施御
    /// </summary>
    [UpdateOrder(10)]
    public class EnemyBreathController : BreathController
    {

        #region property
        protected override string breathTrigger { get { return "SND_DF_EM_V_BREATH"; } }          // 呼吸開始のTrigger名
        protected override string breathStopTrigger { get { return "SND_DF_EM_V_BREATH_END"; } }   // 呼吸終了のTrigger名
        #endregion
    }
}
