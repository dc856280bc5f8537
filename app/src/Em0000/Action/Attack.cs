/*
 * Knife attack action. request() plays the AttackKnife tag, aiming along the Attack command's
 * stick input and turning at speed 200. registerProcess ties that tag to the knife attack motion
 * group and, while the motion runs, keeps steering toward the Target command through Base's
 * homing. Continuation follows Base, so action 7 always may follow, and other actions wait for the
 * end or a cancel window.
 */
using app;
using via;
using app.Command;
using System;

namespace app.Em0000.Action
{
    /// <summary>
    /// 攻撃アクションクラス
    /// </summary>
    public class Attack : Base
    {
        /// <summary>
        /// TagString用クラス
        /// </summary>
        public class Tag
        {
            // ナイフ登場 ソースはact_onijiri_anm.act -> EmNormalAttack → 0503
            public static readonly uint AttackKnife = MotionDelegate.makeHash("AttackKnife");
        }

        /// <summary>
        /// 攻撃タイプ
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// The only attack type; actionType reports this enum's type.
            /// </summary>
            Knife = 0,
        }

        /// <summary>
        /// 所定モーション登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // AnimationSystemにアニメーションの登録
            BasicAnimController.registerAttackAction(Tag.AttackKnife, MotionGroupIDList.em0000.AttackKnife);

            //タグの登録                  
            param.Hashes.Add(Tag.AttackKnife);

            //動作登録
            param.Enter = (arg) =>
            {
            };

            // Steers only when the enemy status allows homing and the Target command is requested.
            param.Run = (arg) =>
            {
                //ホーミング
                updateHoming(Command.EnemyCommonID.Target);
            };

            param.Exit = (arg) =>
            {
            };
        }


        /// <summary>
        /// アクションID
        /// </summary>
        public override int ID { get { return 4; } }

        /// <summary>
        /// アクションタイプ
        /// </summary>
        public override System.Type actionType { get { return typeof(Type); } }

        /// <summary>
        /// コマンドID
        /// </summary>
        public override uint commandID { get { return Command.CommonID.Attack; } }

        /// <summary>
        /// 継続リクエスト判定
        /// </summary>
        /// <param name="next">カレントのActionコード</param>
        /// <returns></returns>
        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }

        /// <summary>
        /// 実行リクエスト
        /// </summary>
        /// <param name="actionCode">アクションコード</param>
        /// <returns>boolean</returns>
        public override bool request(ActionCode actionCode)
        {
            // commandID is a uint, so this resolves to the command-triggered overload: stick
            // direction if Attack is requested, facing otherwise. The value 200 sets the maximum
            // rotate speed.
            return requestAction(Tag.AttackKnife, commandID, 200);
        }
    }
}
