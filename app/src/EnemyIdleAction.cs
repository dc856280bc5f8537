/*
 * Shared enemy idle action with ID 0 and Category 0. It always reports itself satisfiable and lets
 * any next action take over.
 */
using via.motion;

namespace app {

    //========================================================================================================
    /// <summary>
    /// エネミー用 待機Action
    /// </summary>
    public class EnemyIdleAction : EnemyCommandActionBase
    {
        public static readonly uint Tag = MotionDelegate.makeHash("Idle");

        // すべてのエネミーによって共通のアクションID
        public override int ID { get { return 0; } }

        public override int Category { get { return 0; } }

        public override bool isSatisfy { get { return true; } }

        /// <summary>
        /// アクション要求
        /// </summary>
        public override bool request( ActionCode actionCode )
        {
            // The action counts as ended as soon as it is requested, but the Idle tag is still
            // requested below.
            isActionEnd = true;

            return requestAction( Tag );
        }

        /// <summary>
        /// 次のアクションへ移行が可能か？
        /// </summary>
        public override bool isPermitToNext( ActionCode next )
        {
            return true;
        }
    }

} //app
