/*
 * Drives a run made of start, loop and stop motions, choosing the start motion from the current
 * state. request starts from a fall, from a walk, or from standing. The Run handler moves any
 * start motion into the strafe loop as it nearly ends, stops the loop with RunEnd when a turn is
 * needed, and begins again from RunStart after RunEnd. The forbidAttack flag, set when the run
 * starts from a fall, blocks the move into a run attack until cancelling to attack is allowed or
 * that start motion exits.
 */
using System;
using app.Command;

namespace app.Em2000.Action
{
    public class Chapter1Battle4Run : Base
    {
        public class Tag
        {
            public static readonly uint RunStart = MotionDelegate.makeHash( "Battle4RunStart" );
            public static readonly uint RunFromWalk = MotionDelegate.makeHash( "Battle4RunFromWalk" );
            public static readonly uint RunFromFall = MotionDelegate.makeHash( "Battle4RunFromFall" );
            public static readonly uint RunLoop = MotionDelegate.makeHash( "Battle4RunLoop" );
            public static readonly uint RunEnd = MotionDelegate.makeHash( "Battle4RunEnd" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4Run; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4RunStrafe; } }
        public override int Category { get { return (int)Category_t.Walk; } }

        /// <summary>
        /// True while a run that began from a fall may not yet turn into a run attack; the Run and
        /// Exit handlers of RunFromFall clear it.
        /// </summary>
        private bool forbidAttack = false;


        public override bool isPermitToNext( ActionCode next )
        {
            // Run attack is refused only while forbidAttack is set; other next actions use the
            // base rules.
            if ( next.No == (int)ActionNo.Chapter1Battle4RunAttack )
            {
                if ( forbidAttack )
                {
                    return false;
                }
                return true;
            }
            return base.isPermitToNext( next );
        }


        public override bool request( ActionCode actionCode )
        {
            // Already running returns false with no new motion, so an ongoing run is not
            // restarted.
            if ( MyStatus.IsMoveRun )
            {
                return false;
            }

            // Before the battle's attacks have started, the run begins from the fall motion and
            // attacks stay blocked.
            if ( !MyThink.memory.chapter1Battle4.didStartAttack )
            {
                forbidAttack = true;
                return requestAction( Tag.RunFromFall, commandID, getRotateSpeed(0) );
            }
            if ( MyStatus.IsMoveWalk )
            {
                return requestAction( Tag.RunFromWalk, commandID, getRotateSpeed(0) );
            }

            return requestAction( Tag.RunStart, commandID, getRotateSpeed(0) );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            BasicAnimController.registerNormalMoveAction( Tag.RunStart,
                MotionGroupIDList.em2000.Chapter1Battle4RunStart_Left,
                MotionGroupIDList.em2000.Chapter1Battle4RunStart_Right );
            // Walk-to-run passes the same motion as both side arguments.
            BasicAnimController.registerNormalMoveAction( Tag.RunFromWalk,
                MotionGroupIDList.em2000.Chapter1Battle4RunFromWalk,
                MotionGroupIDList.em2000.Chapter1Battle4RunFromWalk );
            BasicAnimController.registerNormalMoveAction( Tag.RunFromFall,
                MotionGroupIDList.em2000.Chapter1Battle4RunFromFall,
                MotionGroupIDList.em2000.Chapter1Battle4RunFromFall );
            BasicAnimController.registerNormalMoveAction( Tag.RunEnd,
                MotionGroupIDList.em2000.Chapter1Battle4RunEnd_Left,
                MotionGroupIDList.em2000.Chapter1Battle4RunEnd_Right );
            BasicAnimController.registerStrafeAction( Tag.RunLoop,
                MotionGroupIDList.em2000.Chapter1Battle4RunStrafeLoop_LeftFront,
                MotionGroupIDList.em2000.Chapter1Battle4RunStrafeLoop_RightFront,
                MotionGroupIDList.em2000.Chapter1Battle4RunStrafeLoop_LeftBack,
                MotionGroupIDList.em2000.Chapter1Battle4RunStrafeLoop_RightBack );

            param.Hashes.Add( Tag.RunStart );
            param.Hashes.Add( Tag.RunFromWalk );
            param.Hashes.Add( Tag.RunFromFall );
            param.Hashes.Add( Tag.RunLoop );
            param.Hashes.Add( Tag.RunEnd );

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Inside the loop, a discovered target for which checkUpdateRequestTurn(45.0f,
                // 0.2f) holds ends the run, and RunEnd is requested with zero rotate speed.
                if ( SmoothAnim.isInCommonLoop )
                {
                    if ( MyStatus.isDiscovery && this.checkUpdateRequestTurn( 45.0f, 0.2f ) )
                    {
                        this.requestAction(
                            Tag.RunEnd,
                            commandID,
                            getRunRotateSpeed( Tag.RunEnd ) );
                    }
                }else
                if ( arg.TagHash == Tag.RunEnd )
                {
                    // When the stop motion is nearly done, navigation is flagged to restart and a
                    // fresh run begins from RunStart.
                    if ( SmoothAnim.isNearlyEndExecuting )
                    {
                        MyThink.memory.restartNavigation = true;
                        requestAction( Tag.RunStart, commandID, getRotateSpeed(0) );
                    }
                }
                else if ( arg.TagHash == Tag.RunStart || arg.TagHash == Tag.RunFromWalk || arg.TagHash == Tag.RunFromFall )
                {
                    // Any of the three start motions hands over to the strafe loop as it nearly
                    // ends.
                    if ( SmoothAnim.isNearlyEndExecuting )
                    {
                        requestAction( Tag.RunLoop, commandID, getRotateSpeed(0) );
                    }
                }
                // This check runs every frame whichever branch above was taken, so the block lifts
                // as soon as cancelling to attack is allowed.
                if ( arg.TagHash == Tag.RunFromFall && forbidAttack && MyStatus.IsCancelToAttack )
                {
                    forbidAttack = false;
                }
                // Homing uses zero rotate speed during RunEnd, so the body does not turn while
                // stopping.
                this.updateHomingMove( getRunRotateSpeed( arg.TagHash ) );
                this.updateBodyDirection( CommonID.BodyDirection );
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Leaving the fall start also lifts the block, so it never outlasts that motion.
                if ( arg.TagHash == Tag.RunFromFall )
                {
                    forbidAttack = false;
                }
            };
        }
        /// <summary>
        /// Gives zero for RunEnd and the base rotate speed for index 0 for every other tag.
        /// </summary>
        protected float getRunRotateSpeed( uint tagHash )
        {
            if ( tagHash == Tag.RunEnd )
            {
                return 0.0f;
            }
            return getRotateSpeed( 0 );
        }
    }
}
