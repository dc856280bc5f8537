/*
 * Em0030's idle action with ID 0; it always reports itself satisfiable and always lets the next
 * action take over. It requests its own Idle tag and registers that tag as an idle action bound to
 * Em0030's Idle motion group, with empty handlers.
 */
using via;
using via.motion;

namespace app {

namespace Em0030.Action {

    //========================================================================================================
    /// <summary>
    /// 待機Action
    /// </summary>
    public class Idle : Base
    {
		//--------------------------------------------------------------------------
		public class Tag {
			public class Idle {
				/// <summary>
				/// Built from the same name as EnemyIdleAction.Tag, so both produce the same hash.
				/// </summary>
				public static readonly uint Normal = MotionDelegate.makeHash( "Idle" );
			}
		}
        /// <summary>
        /// Category is not overridden, so it stays 0, the category for other actions.
        /// </summary>
        public override int ID { get { return 0; } }
        public override bool isSatisfy { get { return true; } }

        //--------------------------------------------------------------------------
        public override bool isPermitToNext( ActionCode next ) {
            return true;
        }

        public override bool request( ActionCode actionCode ) {
            return requestAction( Tag.Idle.Normal );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
			BasicAnimController.registerIdleAction( Tag.Idle.Normal, MotionGroupIDList.em0030.Idle );
			param.Hashes.Add( Tag.Idle.Normal );

            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Run = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
            };
        }

    }

} // Em0030.Action
} // app
