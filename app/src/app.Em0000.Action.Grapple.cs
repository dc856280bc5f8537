/*
 * Em0000's grapple action, ID 6, with a single Throw type. It refuses every next action until it
 * has ended. A Throw request starts a synchronized grapple on Target named "Throw", with
 * accelerate-decelerate interpolation and an enemy-to-player constraint.
 */
using via;
using via.attribute;
using via.motion;

namespace app {
    using InterpolationMode = via.motion.InterpolationMode;

namespace Em0000.Action {

    //========================================================================================================
    /// <summary>
    /// グラブ系Actionベース
    /// </summary>
    public class Grapple : Base
    {
        public enum Type
        {
            Throw,
        }
        public override int ID { get { return 6; } }
        public override System.Type actionType { get { return typeof(Type); } }
        
        /// <summary>
        /// 初期化
        /// </summary>
        public override void setup( GameObject owner, CommandActionController actionController )
        {
            base.setup( owner, actionController );
        }

        public override bool isPermitToNext( ActionCode next )
        {
            return isActionEnd;
        }

        /// <summary>
        /// アクション要求
        /// </summary>
        public override bool request( ActionCode actionCode )
        {
			// Type 0 is Throw; any other Type requests nothing and returns false.
			switch( actionCode.Type ) {
				case (int)Type.Throw:
					return requestGrapple(
						Target,
						"Throw",
						EnemyGrappleBase.GrappleStartType.Sync,
						InterpolationMode.BeginAccelEndDecel,
						GrappleBase.ConstModeType.EnemyToPlayer,
						true
					);
			}
			return false;
        }
    }


} // Em0000.Action
} //app
