/*
 * Em0010's grapple action, ID 5 and Category 4. Only Throw, Type 0, starts a synchronized grapple
 * on Target, and no other action may follow until this one has ended. Goal.GrappleThrow requests
 * it as action code 5 with type 0.
 */
using via;
using via.motion;
using InterpolationMode = via.motion.InterpolationMode;

namespace app {

namespace Em0010.Action {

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
        public override int ID { get { return 5; } }
        public override int Category { get { return 4; } }
        public override bool isPermitToNext( ActionCode next ) {
            return isActionEnd;
        }

        /// <summary>
        /// アクション要求
        /// </summary>
        public override bool request( ActionCode actionCode )
        {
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
			// Unknown types return false without making a request.
			return false;
        }
    }

} // Em0010.Action

} // app
