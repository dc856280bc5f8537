/*
 * Shared base for FSM actions that drive a character's override motions. start resolves the
 * character by CharacterObjectID and fetches its OverrideActionController and LookAtController;
 * only when all three are found is Condition set and the derived doStart run. update ends the
 * action at once if Condition is false and otherwise hands over to doUpdate, so derived classes
 * can use both controllers without their own null checks.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    /// <summary>
    /// OverrideActionを操作するアクションクラス
    /// </summary>
    ///
    /// <remarks>
    /// OverrideActionStartクラスやOverrideActionStopクラスの基底クラス
    ///
    /// 外部から参照するのは良くない
    /// </remarks>
    public abstract class OverrideActionBase : via.fsm.Action
    {
        #region メンバ変数
        [Description("対象となるキャラクターのオブジェクトID")]
        [DataMember]
        private ObjectID CharacterObjectID = new ObjectID();

        protected GameObject CharacterObject;
        protected OverrideActionController OverrideActionController;
        protected LookAtController LookAtController;

        /// <summary>
        /// Becomes true only at the end of a fully successful findComponent and stays false after
        /// any failed lookup.
        /// </summary>
        protected bool Condition { get; set; }
        #endregion


        #region 派生クラスで実装が必要なメソッド

        protected abstract void doStart(ActionArg arg);
        protected abstract void doUpdate(ActionArg arg);
        #endregion


        #region Action用メソッド

        public override void start(ActionArg arg)
        {
            findComponent(arg);
            if (Condition == true)
            {
                doStart(arg);
            }
        }

        /// <summary>
        /// A failed lookup in start therefore still ends the action on its first update.
        /// </summary>
        public override void update(ActionArg arg)
        {
            if (Condition == false)
            {
                arg.notifyActionEnd();
                return;
            }
            doUpdate(arg);
        }
        #endregion

        #region アクション用のメソッド
        /// <summary>
        /// 互換性のため、IDでの検索には対応
        /// </summary>

        private void findComponent(ActionArg arg)
        {
            // Each failed step below logs the owner's name and what is missing, then returns
            // before Condition is set.
            CharacterObject = ObjectManager.Instance.findObjectWithContainer(CharacterObjectID, true);
            if (CharacterObject == null)
            {
                debug.errorLine(arg.OwnerGameObject.Name + ":" + CharacterObjectID.objectName + "が見つかりませんでした。");
                return;
            }

            OverrideActionController = CharacterObject.getComponent<OverrideActionController>();
            if (OverrideActionController == null)
            {
                debug.errorLine(arg.OwnerGameObject.Name + ":" + CharacterObject.Name + "はOverrideActionControllerを持っていません。");
                return;
            }

            LookAtController = CharacterObject.getComponent<LookAtController>();
            if (LookAtController == null)
            {
                debug.errorLine(arg.OwnerGameObject.Name + ":" + CharacterObject.Name + "はLookAtControllerを持っていません。");
                return;
            }

            Condition = true;
        }
        #endregion

    }
}
