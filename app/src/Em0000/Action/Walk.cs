/*
 * Walking action that chooses between a normal walk tag and a strafe tag and steers while walking.
 * request() picks the strafe tag when the BodyDirection command is requested and the normal one
 * otherwise, both aimed by the Walk command at speed 100. registerProcess maps the normal tag to
 * left and right motion groups and the strafe tag to four diagonal groups. The Enter and Exit
 * callbacks keep isWalk and isStrafe in step with the playing tag, and Run updates move and body
 * direction on each call.
 */
using System;
using via;
using app.Command;
using app.Em0000;

namespace app.Em0000.Action
{
    /// <summary>
    /// 移動アクションクラス
    /// </summary>
    public class Walk : Move
    {
        /// <summary>
        /// TagString用クラス
        /// </summary>
        public class Tag
        {
            //普通歩行→歩行
            public static readonly uint WalkNormal = MotionDelegate.makeHash("WalkNormal");

            //普通難民歩行 →歩行横移動
            public static readonly uint WalkNormalStrafe = MotionDelegate.makeHash("WalkNormalStrafe");
        }

        /// <summary>
        /// 移動補間速度
        /// </summary>
        private const float RotateSpeed = 100.0f;


        /// <summary>
        /// 所定モーション登録
        /// </summary>
        /// <param name="param"></param>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            //AnimationSystemに移動アニメーションの登録
            BasicAnimController.registerNormalMoveAction(Tag.WalkNormal, MotionGroupIDList.em0000.Walk_Left, MotionGroupIDList.em0000.Walk_Right);
            BasicAnimController.registerStrafeAction(Tag.WalkNormalStrafe, MotionGroupIDList.em0000.WalkStrafe_LeftFront, MotionGroupIDList.em0000.WalkStrafe_RightFront, MotionGroupIDList.em0000.WalkStrafe_LeftBack, MotionGroupIDList.em0000.WalkStrafe_RightBack);


            //動作登録
            param.Hashes.Add(Tag.WalkNormal);
            param.Hashes.Add(Tag.WalkNormalStrafe);

            param.Enter = (arg) =>
            {
                // Enter fires for either tag, so isWalk covers both tags and isStrafe covers only
                // the strafe tag.
                isWalk = true;

                //難民状態かどうか
                if (arg.TagHash == Tag.WalkNormalStrafe)
                {
                    isStrafe = true;
                }

            };

            param.Run = (arg) =>
            {
                // Move direction follows the Walk command at speed 100; body direction changes
                // only while BodyDirection is requested.
                updateMoveDirection(commandID, RotateSpeed);
                updateBodyDirection(Command.CommonID.BodyDirection);
            };

            param.Exit = (arg) =>
            {
                // Both flags drop when either tag exits.
                isWalk = false;
                isStrafe = false;
            };
        }

        /// <summary>
        /// アクションID
        /// 用途なし
        /// </summary>
        public override int ID { get { return 1; } }


        /// <summary>
        /// コマンドID
        /// </summary>
        public override uint commandID { get { return Command.CommonID.Walk; } }

        public bool isWalk { get; private set; } = false;

        public bool isStrafe { get; private set; } = false;


        /// <summary>
        /// 実行リクエスト
        /// </summary>
        /// <param name="actionCode">アクションコード</param>
        /// <returns>boolean</returns>
        public override bool request(ActionCode actionCode)
        {
            //spaで難民歩行かどうかを切り替える
            if (Commander.isRequested(Command.CommonID.BodyDirection))
            {
                return requestAction(Tag.WalkNormalStrafe, commandID, RotateSpeed);
            }

            return requestAction(Tag.WalkNormal, commandID, RotateSpeed);
        }
    }
}
