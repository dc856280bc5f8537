/*
 * Plays one running slash. request asks for the RunSlash tag, and registerProcess binds that tag
 * to a single attack motion. Enter starts the grapple check and raises the run attack flag, Run
 * homes on the target every frame, and Exit undoes both, so the flag is true only while the slash
 * plays.
 */
using System;
using app.Command;

namespace app.Em2000.Action
{
    /// <summary>
    /// Running slash; the run action gates it while forbidAttack is set.
    /// </summary>
    public class Chapter1Battle4RunAttack : Base
    {
        public class Tag
        {
            public static readonly uint RunSlash = MotionDelegate.makeHash( "Battle4RunSlash" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4RunAttack; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4RunAttack; } }
        public override int Category { get { return (int)Category_t.Attack; } }

        public override bool request( ActionCode actionCode )
        {
            return requestAction( Tag.RunSlash, commandID, getRotateSpeed(0) );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // The tag is bound to one motion for both sides and added to param.Hashes, so these
            // handlers run for this motion.
            BasicAnimController.registerAttackAction( Tag.RunSlash, MotionGroupIDList.em2000.Chapter1Battle4RunSlash );

            param.Hashes.Add( Tag.RunSlash );

            // The grapple check and the run attack flag are paired with Exit below.
            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                MyAction.startCheckAttackToGrapple();
                MyAction.isChainsawRunAttack = true;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Homing is called each frame of the slash, so the body keeps turning toward the
                // target while it plays.
                this.updateHomingToTarget();
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Exit clears what Enter opened, so the run attack flag cannot remain true once
                // the slash ends.
                MyAction.endCheckAttackToGrapple();
                MyAction.isChainsawRunAttack = false;
            };
        }
    }
}
