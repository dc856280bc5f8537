/*
 * Waits for a condition on a target object's RigidBodyDestruct component and ends the action when
 * it holds; the only check type is whether the body has broken. The target is resolved through
 * setInit in start, and again in each update until it is found. After that, update reads the
 * component and its IsBreak flag on every frame.
 */
using System;
using via.fsm;
using via;
using via.attribute;

namespace app.fsm
{
    [DescriptionAttribute("RigidBodyDestructの状態をチェック")]
    [via.attribute.DisplayName("appFsm.RigidBodyCheck")]
    public class RigidBodyCheck : via.fsm.Action
    {
        //=======================================================
        public via.GameObjectRef GameObj;

        protected via.GameObject GameObjObj;

        [via.attribute.DataMemberAttribute()]
        private ObjectID GameObjID = new ObjectID();

        [via.attribute.DataMemberAttribute()]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

        public enum TestTypeParam
        {
            IsBreak ///< 統合体破壊したかのチェック
        }

        [DescriptionAttribute("チェックタイプ")]
        public TestTypeParam CheckType;

        app.Havok.RigidBodyDestruct rigidbodydestruct;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }

        public override void update(ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }

            // Retrying here lets the check run in the same update in which the target first
            // resolves, rather than one frame later.
            if (GameObjObj == null)
            {
                setInit(arg);
            }

            if (GameObjObj != null)
            {

                // ActionEndするか 
                bool isEndAction = false;

                switch (this.CheckType)
                {
                    case TestTypeParam.IsBreak: // 統合体破壊したかのチェック　
                        {
                            // The component is fetched again on each update rather than cached
                            // from setInit, so a missing component logs an error on every frame
                            // the action runs.
                            this.rigidbodydestruct = GameObjObj.getComponent<app.Havok.RigidBodyDestruct>();
                            if (this.rigidbodydestruct == null)
                            {
                                via.debug.errorLine("RigidBodyDestructのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                            }

                            if (this.rigidbodydestruct != null && this.rigidbodydestruct.IsBreak)
                            {
                                isEndAction = true;
                            }
                        }
                        break;
                    default:
                        // No other check type is defined, so this branch leaves isEndAction false
                        // and the action keeps running.
                        break;
                }

                // actionEnd
                if(isEndAction)
                {
                    arg.notifyActionEnd();
                }
            }
        }

        private void setInit(via.fsm.ActionArg arg)
        {
            // 配置オブジェクトを指定する
            GameManager.getGameObject(GameObj, ref GameObjObj);

            if (GameObjObj == null)
            {
                // 指定しない場合、配置キャラを指定したID/Containerのキャラとして検索する
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }
        }
    }

}
