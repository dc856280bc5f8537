/*
 * Plays one of two stab motions chosen by actionCode.Type. Both tags share one set of handlers.
 * Enter raises the stab flag, starts the grapple check and sets up FBIK against the target. Run
 * homes on the target each frame, and Exit closes all three.
 */
using System;
using app.Command;

namespace app.Em2000.Action
{
    /// <summary>
    /// Stab attacks; any type other than StabNormal plays the long stab.
    /// </summary>
    public class Chapter1Battle4StabAttack : Base
    {
        /// <summary>
        /// Compared with actionCode.Type as ints, so StabNormal is 0 and StabLong is 1.
        /// </summary>
        public enum Type
        {
            StabNormal,
            StabLong,
        }

        public class Tag
        {
            public static readonly uint StabNormal = MotionDelegate.makeHash( "Battle4StabNormal" );
            public static readonly uint StabLong = MotionDelegate.makeHash( "Battle4StabLong" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4StabAttack; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4StabAttack; } }
        public override int Category { get { return (int)Category_t.Attack; } }

        public override bool request( ActionCode actionCode )
        {
            switch ( actionCode.Type )
            {
                case (int)Type.StabNormal:
                    return requestAction( Tag.StabNormal, commandID, getRotateSpeed(0) );
                // StabLong shares the default label, so a type of 1, or any other value such as 5,
                // plays the long stab.
                case (int)Type.StabLong:
                default:
                    return requestAction( Tag.StabLong, commandID, getRotateSpeed(0) );
            }
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // The StabNormal tag is bound to the short stab motion, so the tag and motion names
            // differ here.
            BasicAnimController.registerAttackAction( Tag.StabNormal, MotionGroupIDList.em2000.Chapter1Battle4StabShort );
            BasicAnimController.registerAttackAction( Tag.StabLong, MotionGroupIDList.em2000.Chapter1Battle4StabLong );
            param.Hashes.Add( Tag.StabNormal );
            param.Hashes.Add( Tag.StabLong );

            // The stab flag, the grapple check and FBIK are opened here and closed in Exit, so
            // every setup is paired with an end.
            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                MyAction.isStabAttack = true;
                MyAction.startCheckAttackToGrapple();
                MyAction.setupFBIKAttack( Target );
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Either stab homes on the target for its whole length.
                this.updateHomingToTarget();
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                MyAction.isStabAttack = false;
                MyAction.endCheckAttackToGrapple();
                // Teardown runs in the same order as Enter's setup, and it runs for both stab tags
                // alike.
                MyAction.endFBIKAttack();
            };
        }
    }
}
