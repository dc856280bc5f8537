/*
 * Sets the player's attack voice type on every update: Battle while the AI world blackboard
 * reports at least one enemy in battle mode, Normal otherwise. The value is written only by
 * checkAnyEnemyIsBattle and is read from outside through the voiceType property.
 */
using via;
using via.attribute;
using app.AI;

namespace app
{
    /// <summary>
    /// プレイヤーの出す攻撃音の種類を変更させるコンポーネント
    /// </summary>
    public class PlayerVoiceAttackTypeController : DoomsBehavior
    {
        #region public側

        /// <summary>
        /// 攻撃音の種類
        /// </summary>
        
        [DataMember, WwisePropertyAttribute, Browsable(false)]
        private PlayerVoiceAttackType VoiceType;
        /// <summary>
        /// Read-only access, so other code can read the voice type but only this component's own
        /// check changes it.
        /// </summary>
        public PlayerVoiceAttackType voiceType
        {
            get { return VoiceType; }
        }

        #endregion

        #region Doomsのイベント

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            // Runs every update, so the type follows enemies entering or leaving battle mode
            // without needing an event to notify it.
            checkAnyEnemyIsBattle();
        }
        #endregion


        #region private

        /// <summary>
        /// 一体でも戦闘モードの敵がいるかどうか
        /// </summary>
        private void checkAnyEnemyIsBattle()
        {
            bool isFindTarget = false;

            //敵の攻撃範囲の総チェック
            if (AIWorldBlackBoard.Instance.isExistsEnemyOnBattleMode())
            {
                //戦闘中
                isFindTarget = true;
            }


            //値の反映処理
            if (isFindTarget)
            {
                // Written on every call, so Battle holds only as long as the blackboard keeps
                // reporting an enemy in battle mode.
                VoiceType = PlayerVoiceAttackType.Battle;
            }
            else
            {
                VoiceType = PlayerVoiceAttackType.Normal;
            }
        }
        #endregion


    }
}
