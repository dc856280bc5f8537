/*
 * Em8940's order component. On awake it runs the base set-up and then keeps the Em8940Status found
 * on the same GameObject. Appear requests are passed straight to the base EnemyOrder.
 */
using app;
using app.AI;
using app.Em8940;
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーを操作するクラス。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8940/")]
    public class Em8940Order : EnemyOrder, IEm8940Order
    {
        /// <summary>
        /// Idle is the only appear type.
        /// </summary>
        [System.Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }

        private Em8940Status MyStatus;

        protected override void doAwake()
        {
            // The base awake runs before the status lookup, so whatever the base prepares is ready
            // first.
            base.doAwake();

            MyStatus = this.GameObject.getComponent<Em8940Status>();
        }

        /// <summary>
        /// ゴールではなく、思考制御として状態を要求されたときに呼ばれます。
        /// </summary>
        /// <param name="appearSet">思考制御として要求する状態とメッセージ。</param>
        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
        }
    }
}
