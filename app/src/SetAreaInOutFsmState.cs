/*
 * Switches an Fsm to a named state when a collider contact begins, and to another named state when
 * it ends. The Fsm comes from FsmObject, or from this GameObject when FsmObject is empty. When a
 * reference is set, update fetches the Fsm again each frame while it is null or invalid, so a
 * target that appears later is still picked up.
 */
using via;
using via.attribute;
using via.fsm;
using via.physics;

namespace app
{
    public class SetAreaInOutFsmState : Behavior, IColliders
    {
        /// <summary>
        /// 実行対象のFSMがあるGameObject
        /// エリアに入ったタイミングで対象のFSMのステータスを指定の物に
        /// エリアからでたタイミングで対象のFSMのステータスを指定の物に
        /// </summary>
        [Description("実行対象のFSMがあるGameObject(設定なしの場合はこのBehaviorがあるGameObjectが対象)")]
        public GameObjectRef FsmObject = new GameObjectRef();

        /// <summary>
        /// FSMのSetを行う時のステートの名前
        /// エリアに入ったタイミング
        /// </summary>
        [Description("エリアに入ったタイミングで設定するステート名")]
        public string AreaInState = null;

        /// <summary>
        /// FSMのSetを行う時のステートの名前
        /// エリアから出たタイミング
        /// </summary>
        [Description("エリアから出たタイミングで設定するステート名")]
        public string AreaOutState = null;

        /// <summary>
        /// 実行対象のFsm
        /// </summary>
        private Fsm FsmComponent = null;

        public override void start()
        {
            // 指定がない場合Behavior置いてあるGameObjectを参照してFSMを探す
            if (FsmObject.IsEmpty) FsmComponent = GameObject.getComponent<Fsm>();
            else
            {
                // 指定があれば参照を取る
                if (FsmObject.Target != null)
                {
                    // If the target does not resolve yet, FsmComponent stays null, and update
                    // retries.
                    FsmComponent = FsmObject.Target.getComponent<Fsm>();
                }
            }
        }

        public override void update() 
        {
            // With FsmObject empty there is no retry; the component found on this GameObject at
            // start is kept.
            if (FsmObject.IsEmpty == false)
            {
                // fsmComponentが無効
                if (FsmComponent == null || FsmComponent.Valid == false)
                {
                    if (FsmObject.Target != null)
                    {
                        FsmComponent = FsmObject.Target.getComponent<Fsm>();
                    }
                }
            }
        }

        /// <summary>
        /// Coliderに接触した瞬間
        /// </summary>
        public void onContact(CollisionInfo collisionInfo)
        {
            // Only an empty string is skipped; any other name goes to setCurrentState as
            // configured.
            if (FsmComponent != null&& AreaInState != "")
            {
                FsmComponent.setCurrentState(AreaInState);
            }
        }


        /// <summary>
        /// 接触中
        /// </summary>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        /// <summary>
        /// Collierから離れた瞬間
        /// </summary>
        public void onSeparate(CollisionInfo collisionInfo)
        {
            if (FsmComponent != null && AreaOutState != "")
            {
                // Leaving sets the out state; nothing changes the state during overlap.
                FsmComponent.setCurrentState(AreaOutState);
            }
        }
    }
}
