using System;
using via;
using app.Command;

namespace app.Em0000.Action
{
    /// <summary>
    /// 移動アクション基底クラス
    /// ※このクラスではマルチステートの状態遷移を行わないので、
    /// マルチステートを使用したい場合はrequestMotionFsmStateメソッドを使用する
    /// </summary>
    public abstract class Move : Base
    {
        /// <summary>
        /// 継続リクエスト判定
        /// </summary>
        /// <param name="next">カレントのActionコード</param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            //移動系はActionFixflagに関係なく、リクエストが通ってしまうので、
            //移動系の継続状況を検証しない
            return true;
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="actionCode">カレントのアクションコード</param>
        public override void start(ActionCode actionCode)
        {
            // Move actions end at once and never finish on their own, so any action can replace
            // them at any time.
            base.start(actionCode);

            //依存する処理のアクション完了フラグを強制書き換え
            isActionEnd = true;

            //全アクション終了処理はOFF
            IsAutoActionEnd = false;
        }
    }
}
