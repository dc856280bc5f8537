/*
 * Handles this large crow boss's grab of the player. While the bite attack tag plays, it starts a
 * fade to black once the game is over.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>カラス・大型（ボス）用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm8950 : PlayerGrappleBase
    {
        #region メンバ変数

        /// <summary>キャラステータス</summary>
        protected ICharacterStatus myStatus;

        #endregion


        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            addProcess(processBiteAttackGrapple);
        }

        /// <summary>
        /// 噛みつき攻撃
        /// </summary>
        /// <param name="param"></param>
        protected void processBiteAttackGrapple(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8950Grapple.Hash.Tag.BiteAttackGrapple);

            // フェードアウトリクエストした
            bool isRequestedFadeOut = false;

            param.Enter = arg => {
                // The flag is a local captured by both callbacks, so they share it. It is reset
                // each time the tag is entered, which allows one fade request per bite.
                isRequestedFadeOut = false;
            };
            param.Run = arg => {
                if (!isRequestedFadeOut && GameManager.Instance.isGameOver())
                {
                    isRequestedFadeOut = true;
                    // (1.0f / 30.0f) * 60.0f evaluates to 2.0, which is sixty steps of 1/30; it is
                    // set just before the fade is requested.
                    BlackOutManager.Instance.setupFadeTime( (1.0f / 30.0f) * 60.0f);
                    BlackOutManager.Instance.requestFadeOut(this, true);
                }
            };
        }
    }
}
