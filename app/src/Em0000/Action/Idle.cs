using System;
using via;
using app.Command;

namespace app.Em0000.Action
{
    /// <summary>
    /// 待機アクションクラス
    /// </summary>
    public class Idle : Base
    {
        /// <summary>
        /// TagString用クラス
        /// </summary>
        public class Tag
        {
            //待機動作 ソースはAct_085 TestBehavior_L  0051
            public class Idle
            {
                /// <summary>
                /// Hash of the idle tag string, shared by request and registration.
                /// </summary>
                public static readonly uint Normal = MotionDelegate.makeHash("Idle");
            }
        }

        //Eventコールバックはエイリアス登録が面倒なためデリゲート変数化してる
        /// <summary>
        /// 待機アクションコールバック
        /// </summary>
        static MotionDelegate.CourseHandler dlgIdleEnter = (arg) =>
        {
        };

        /// <summary>
        /// 待機アクションコールバック
        /// </summary>
        static MotionDelegate.CourseHandler dlgIdleRun = (arg) =>
        {
        };

        /// <summary>
        /// 待機アクションコールバック
        /// </summary>
        static MotionDelegate.CourseHandler dlgIdleExit = (arg) =>
        {
        };

        /// <summary>
        /// アクションIDを取得
        /// </summary>
        public override int ID { get { return 0; } }

        /// <summary>
        /// アイドルアクションかどうか取得
        /// </summary>
        public override bool isIdleAction { get { return true; } }

        /// <summary>
        /// 継続リクエスト判定
        /// </summary>
        /// <param name="next">カレントのActionコード</param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            //アイドル状態は常に継続可能に
            return true;
        }

        /// <summary>
        /// 実行リクエスト
        /// </summary>
        /// <param name="actionCode">アクションコード</param>
        /// <returns>boolean</returns>
        public override bool request(ActionCode actionCode)
        {
            // A plain tag request does not restart idle while it is already playing.
            return requestAction(Tag.Idle.Normal);
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="actionCode">カレントのアクションコード</param>
        public override void start(ActionCode actionCode)
        {
            // The base start runs first so its step logic sees a fresh action. The end flag is
            // then forced true so idle never blocks the next action.
            base.start(actionCode);

            //依存する処理のアクション完了フラグを強制書き換え
            isActionEnd = true;

            //自動アクション終了をOFF
            IsAutoActionEnd = false;
        }

        /// <summary>
        /// 登録関数
        /// </summary>
        /// <param name="param">モーション登録コールバック</param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            //タグの登録
            BasicAnimController.registerIdleAction(Tag.Idle.Normal, MotionGroupIDList.em0000.Idle);
            // The idle tag is tied to the idle group here, each time registerProcess is called.
            param.Hashes.Add(Tag.Idle.Normal);

            //動作登録
            param.Enter = dlgIdleEnter;
            param.Run = dlgIdleRun;
            param.Exit = dlgIdleExit;
        }
    }
}
