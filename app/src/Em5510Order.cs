/*
 * Drives the Em5510 body from AI orders and think states, and carries its break state through
 * saves. doAwake looks up the think, status, motion and action components on the same object, and
 * the later calls use them. requestThinkOrder keeps the latest Em5510 order set before passing on
 * to the base. setThinkState maps each Em5510 think state to a think mode and a motion layer
 * change. saveData and loadData copy currentBreakState between the think and the save container.
 */
using via;
using app.AI;
using System;
using app;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5510/")]
    public class Em5510Order : app.EnemyOrder, app.IEm5510Order, IEnemyOrder, ICharacterOrder, app.IEnemySaveTarget
    {
        // EM本体を移動や攻撃のために動かす
        private Em5510Think MyThink;

        private Em5510ActionController MyAction = null;

        private IEm5510Status MyStatus = null;

        private app.Em5510.Em5510ThinkOrderSet MyOrderSet;

        // 動きに関するコンポーネント
        private via.motion.Motion MyMotion = null;


        /// \brief このオーナーがデータをセーブする時に呼ばれます。
        /// \param savedata データを受け取るコンテナクラス。
        public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
        {
            base.saveData(savedata);
            // savedata must be the Em5510SaveDataClass made by makeSaveInstance; for any other
            // type the as cast gives null.
            Em5510Status.Em5510SaveDataClass savedataImpl = savedata as Em5510Status.Em5510SaveDataClass;
            // 現在のBreak状態
            savedataImpl.CurrentBreakState = this.MyThink.currentBreakState;
        }
        /// \brief このオーナーがデータをロードした時に呼ばれます。
        /// \param savedata データが入っているデータ。
        public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
        {
            base.loadData(savedata);
            Em5510Status.Em5510SaveDataClass savedataImpl = savedata as Em5510Status.Em5510SaveDataClass;
            // Loading restores the break state directly; the think mode is not saved.
            this.MyThink.currentBreakState = savedataImpl.CurrentBreakState;
        }
        /// \brief このオーナーがデータをセーブする前に呼ばれ、セーブクラスをインスタンス化する時に使われます。
        public override EnemyStatus.EnemySaveDataClass makeSaveInstance()
        {
            // Overriding this makes the save container the subclass that saveData and loadData
            // cast to.
            return new Em5510Status.Em5510SaveDataClass();
        }


        protected override void doAwake()
        {
            base.doAwake();
            // saveData, loadData and setThinkState use MyThink, MyMotion and MyAction, so they
            // depend on doAwake having run first.
            this.MyThink = this.GameObject.getComponent<Em5510Think>();
            this.MyStatus = Util.getCharacterStatus<IEm5510Status>(this.GameObject);
            this.MyMotion = this.GameObject.getComponent<via.motion.Motion>();
            this.MyAction = this.GameObject.getComponent<Em5510ActionController>();
        }
        public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
        {
            // Shares the base order lock so order and state changes never interleave.
            lock (EnemyOrder.LockObj)
            {
                app.Em5510.Em5510ThinkOrderSet em5510OrderSet = orderSet as app.Em5510.Em5510ThinkOrderSet;
                if (em5510OrderSet != null)
                {
                    app.Em5510.ThinkOrder order = em5510OrderSet.ThinkOrder;
                    // Only an Em5510 order set replaces MyOrderSet; any other set leaves the
                    // previous one stored.
                    this.MyOrderSet = em5510OrderSet;
                    // UserData反映は Goalで
                }
                switch (orderSet.CommonOrder)
                {
                    case CommonThinkOrder.None:
                        // 共通処理
                        break;
                    case CommonThinkOrder.Wait:
                        // 共通処理
                        break;
                    case CommonThinkOrder.Goto:
                        // 共通処理
                        break;
                }
                return base.requestThinkOrder(orderSet);
            }
        }

        public override void setThinkState(AIThinkStateSet stateSet)
        {
            lock (EnemyOrder.LockObj)
            {
                // The base state update and the action controller's handling of the set run before
                // the Em5510 think mode switch below, all under the same lock.
                base.setThinkState(stateSet);
                this.MyAction.onSetThinkStateSet(stateSet);
                app.Em5510.Em5510ThinkStateSet newStateImpl = stateSet as app.Em5510.Em5510ThinkStateSet;
                if (newStateImpl != null)
                {
                    // A think state outside these three cases leaves thinkMode and the motion
                    // layer as they were.
                    switch (newStateImpl.ThinkState)
                    {
                        case app.Em5510.ThinkState.None:
                            this.MyThink.thinkMode = Em5510Think.ThinkMode.Normal;
                            // Normal and Passive use the same motion layer change, because no
                            // motion exists that changes the movement rhythm.
                            this.MyMotion.changeMotionApp(0, 0, 1000, 0.0f, 20.0f, 1.0f);
                            break;
                        case app.Em5510.ThinkState.NoThink:
                            this.MyThink.thinkMode = Em5510Think.ThinkMode.NoThink;
                            // NoThink blends the layer to empty over 20 frames.
                            this.MyMotion.changeMotionAppToEmpty(0, 20.0f);
                            break;

                        case app.Em5510.ThinkState.Passive:
                            this.MyThink.thinkMode = Em5510Think.ThinkMode.Passive;
                            ///Motionで移動リズムを変えるモーションが無い
                            this.MyMotion.changeMotionApp(0, 0, 1000, 0.0f, 20.0f, 1.0f);
                            break;
                    }
                }
                app.AI.CommonThinkState commonState = stateSet.CommonState;
            }
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            this.getAppearType<Em5510Order.Appear.Type>(appearSet);
        }

        [Serializable]
        public class Appear
        {
            public enum Type
            {
                /// <summary>
                /// This is the only appear type, with value 0; onAppear passes this enum type to
                /// getAppearType.
                /// </summary>
                Idle = 0
            }
        }
    }
}
