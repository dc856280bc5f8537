/*
 * Em0010's move action, ID 3 and Category 1, tied to the common Walk command. It always gives way
 * to another action and requests the Walk tag. While running, it updates movement from the Walk
 * command and body facing from the BodyDirection command. Goal.MoveToTarget requests it with
 * action code 3.
 */
using via;
using via.motion;
using via.navigation;
using app.Command;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// 移動Action
    /// </summary>
    public class Move : Base
    {
        public override int ID { get { return 3; } }
        public override int Category { get { return 1; } }
        public override uint commandID { get { return CommonID.Walk; } }
        
        //--------------------------------------------------------------------------
        public override bool isPermitToNext( ActionCode next ) {
            // Always true, so any action can interrupt walking without checking the status cancel
            // flags.
            return true;
        }

        public override bool request( ActionCode actionCode ) {
            // Calls requestAction directly, so this request sets no turn speed in RequestParam,
            // unlike Attack.
            return requestAction( Em0010ActionTag.Walk );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            //-------------------------------------
            // Hash
            param.Hashes.Add( Em0010ActionTag.Walk );

            //-------------------------------------
            // Enter
            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            //-------------------------------------
            // Run
            param.Run = ( MotionDelegate.HandlerArg arg ) => {
                // commandID is CommonID.Walk, so the Walk command's value drives the move
                // direction.
                updateMoveDirection(commandID);

                // 体の向きを更新
                updateBodyDirection(CommonID.BodyDirection);
             };

            //-------------------------------------
            // Exit
            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
            };

        }

    }

} // Em0010.Action

} // app
