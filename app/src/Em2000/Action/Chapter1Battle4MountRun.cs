/*
 * Runs toward a homing target as a walk-category move that does not end on its own and may hand
 * over to the mount or finish actions. request clears the end flags before starting the run
 * motion, and the Run handler updates homing movement every frame.
 */
using System;
using app.Command;

namespace app.Em2000.Action
{
    public class Chapter1Battle4MountRun : Base
    {
        public class Tag
        {
            public static readonly uint MountRun = MotionDelegate.makeHash( "Battle4MountRun" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4MountRun; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4MountRun; } }
        public override int Category { get { return (int)Category_t.Walk; } }


        public override bool isPermitToNext( ActionCode next )
        {
            // Mount and finish may always follow; every other next action is left to the base
            // rules.
            if ( next.No == (int)ActionNo.Chapter1Battle4Mount )
            {
                return true;
            }
            if ( next.No == (int)ActionNo.Chapter1Battle4Finish )
            {
                return true;
            }
            return base.isPermitToNext( next );
        }


        public override bool request( ActionCode actionCode )
        {
            // With both flags cleared, the run keeps going until another action replaces it.
            isActionEnd = false;
            IsAutoActionEnd = false;

            return requestAction( Tag.MountRun, commandID, getRotateSpeed(0) );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            BasicAnimController.registerNormalMoveAction( Tag.MountRun,
                MotionGroupIDList.em2000.Chapter1Battle4MountRun_Left,
                MotionGroupIDList.em2000.Chapter1Battle4MountRun_Right );

            param.Hashes.Add( Tag.MountRun );

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                this.updateHomingMove( getRotateSpeed(0) );
            };
        }
    }
}
