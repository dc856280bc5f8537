/*
 * Enemy order component that finds the action controller once on awake and, on each appearance,
 * forwards the Idle appear type to it as an integer.
 */
using via;
using via.attribute;
using app.AI;

namespace app
{
    /// <summary>
    /// 8530エネミー命令。
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em8530/")]
    public class Em8530Order : EnemyOrder, IEm8530Order
    {
        private Em8530ActionController MyAction;
        //--------------------------------------------------
        // 登場情報
        //--------------------------------------------------
        [System.Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }

        //--------------------------------------------------
        // フレームワーク
        //--------------------------------------------------
        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em8530ActionController>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            // The appear set passed in is not read; Idle, the first and only Appear.Type value, is
            // always sent, which converts to 0.
            var app = Appear.Type.Idle;
            MyAction.onAppear((int)app);
        }
    }
}
