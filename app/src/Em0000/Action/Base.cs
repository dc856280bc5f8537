/*
 * Shared base for this enemy's actions. It fetches the enemy status after the common setup and
 * always lets action number 7 follow. It also offers a homing helper that updates the move
 * direction from a command, but only while the status allows homing.
 */
using app;
using via;
using app.Command;
using System;

namespace app.Em0000.Action
{
    /// <summary>
    /// アクション基底クラス
    /// </summary>
    //---------------------------------------
    // このクラスではマルチステートを操作しない
    // マルチステートは基本的にMoveTypeによる移動で使用し
    // マルチステートの操作をする場合は
    // 親クラスのrequestMotionFsmStateメソッドを用いて操作すること
    //---------------------------------------
    public abstract class Base : CommandAction
    {
        /// <summary>
        /// 敵ステータス
        /// </summary>
        IEnemyStatus EmStatus;

        /// <summary>
        /// セットアップ処理
        /// </summary>
        /// <param name="owner">持ち主</param>
        /// <param name="actionController">Action制御クラス</param>
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            // Runs the common setup first so that Owner and the motion components are in place
            // before the enemy status is read.
            base.setup(owner, actionController);

            EmStatus = Util.getCharacterStatus<IEnemyStatus>(owner);
        }

        /// <summary>
        /// 継続リクエスト判定
        /// </summary>
        /// <param name="next">カレントのActionコード</param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            //特殊攻撃は常に継続可に
            if (next.No == 7)
            {
                return true;
            }

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// ホーミング処理
        /// </summary>
        protected void updateHoming(uint commandId)
        {
            //ホーミング可能なら
            if (EmStatus != null && EmStatus.IsHomingable)
            {
                // The direction changes only if the command is also requested.
                updateMoveDirection(commandId);
            }
        }
    }
}
