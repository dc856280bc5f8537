/*
 * Plays secondary motions on the owner object's SecondaryMotionReceiver, using motion data from
 * the first motion bank of the MotionJackFsm on the FSM's owner. Each JackList entry pairs a
 * receiver target name with a motion ID, and start sends all entries in one pass before ending the
 * action. A missing bank, owner object or receiver fails the action instead.
 */
using System.Collections.Generic;
using via;
using via.motion;

namespace app.fsm
{
    [via.attribute.DisplayName("MotFsm.SecondaryMotionJack")]
    [via.attribute.DescriptionAttribute("セカンダリモーションを流す")]
    public class SecondaryMotionJack : app.fsm.MotFsmActionBase
    {
        public class JackData
        {
            [via.attribute.DescriptionAttribute("SecondaryMotionReceiverのTargetObjList識別名")]
            public string Name = "";

            [via.attribute.DescriptionAttribute("セカンダリモーションとして流すモーションID（MotionJackFsmが持つモーションリストから）")]
            public uint MotionID;
        }

        /// <summary>
        /// An empty list still passes every check and ends the action without playing anything.
        /// </summary>
        public List<JackData> JackList = new List<JackData>();

        public override void start(via.fsm.ActionArg arg)
        {
            // MotionJackFsmコンポーネントを取得
            via.motion.MotionJackFsm motfsm = arg.OwnerGameObject.getComponent<MotionJackFsm>();

            if(motfsm.MotionBank.Count == 0)
            {
                arg.notifyActionFailed(); // JackFsmにモーションバンクが無い
                return;
            }

            via.GameObject ownerGameobj = getOwnerObject(arg);
            if(ownerGameobj == null)
            {
                arg.notifyActionFailed(); // GameObjectが見つからない
                return;
            }

            // Ownerゲームオブジェクトコンポーネント SecondaryMotionReceiverを取得
            SecondaryMotionReceiver secReceiver = ownerGameobj.getComponent<SecondaryMotionReceiver>();
            if (secReceiver == null)
            {
                arg.notifyActionFailed(); // SecondaryMotionReceiverが見つからない
                return;
            }

            // Jackにぶら下げたモーションバンクを取得（NOTE:リストで来るので今回は[0]を優先）
            via.motion.MotionBank bank = motfsm.MotionBank[0];

            // 登録情報に基づきモーションを再生
            foreach (var jackData in JackList)
            {
                secReceiver.setMotion(bank, jackData.Name, jackData.MotionID);
            }

            arg.notifyActionEnd();
        }
    }
}
