/*
 * Plays slash and counter attacks for this battle. request maps a known actionCode.Type straight
 * to its tag. Any other type is resolved by getNextSlash from the last attack side and the
 * distance to the target. registerProcess binds each tag to its motion and shares one set of
 * Enter, Run and Exit handlers across all of them. The two side marker tags are handled by those
 * same handlers: they only update isLastAttackToLeft, which getNextSlash reads on the next request
 * and Chapter1Battle4DestroyObject.request also reads to pick its swing side.
 */
using System;
using app.Command;

namespace app.Em2000.Action
{
    /// <summary>
    /// Slash attacks; an unlisted or side-based type picks the slash from the last attack side and
    /// distance.
    /// </summary>
    public class Chapter1Battle4SlashAttack : Base
    {
        /// <summary>
        /// Members are compared with actionCode.Type as ints, so their order sets the numbers
        /// callers send: SlashL is 0 and CounterR is 8.
        /// </summary>
        public enum Type
        {
            SlashL,
            SlashR,
            ShortSlashL,
            ShortSlashR,
            StepSlashM,
            StepSlashL,
            Counter,
            CounterL,
            CounterR,
        }

        /// <summary>
        /// Each hash is made once from its string. request passes these hashes to requestAction,
        /// and the handlers compare arg.TagHash against them.
        /// </summary>
        public class Tag
        {
            public static readonly uint SlashL = MotionDelegate.makeHash( "Battle4SlashL" );
            public static readonly uint SlashR = MotionDelegate.makeHash( "Battle4SlashR" );
            public static readonly uint ShortSlashL = MotionDelegate.makeHash( "Battle4ShortSlashL" );
            public static readonly uint ShortSlashR = MotionDelegate.makeHash( "Battle4ShortSlashR" );
            public static readonly uint StepSlashM = MotionDelegate.makeHash( "Battle4StepSlashM" );
            public static readonly uint StepSlashL = MotionDelegate.makeHash( "Battle4StepSlashL" );
            public static readonly uint Counter = MotionDelegate.makeHash( "Battle4Counter" );
            public static readonly uint CounterL = MotionDelegate.makeHash( "Battle4CounterL" );
            public static readonly uint CounterR = MotionDelegate.makeHash( "Battle4CounterR" );
            /// <summary>
            /// These two tags only record which side the last attack went to; they start no attack
            /// state.
            /// </summary>
            public static readonly uint AttackToLeft = MotionDelegate.makeHash( "AttackToLeft" );
            public static readonly uint AttackToRight = MotionDelegate.makeHash( "AttackToRight" );
        }


        public override int ID { get { return (int)ActionNo.Chapter1Battle4SlashAttack; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4SlashAttack; } }
        public override int Category { get { return (int)Category_t.Attack; } }

        public override bool request( ActionCode actionCode )
        {
            // Each listed type maps one to one onto the tag of the same name, and the distance is
            // not checked.
            switch ( actionCode.Type )
            {
                case (int)Type.SlashL:
                    return requestAction( Tag.SlashL, commandID, getRotateSpeed(0) );
                case (int)Type.SlashR:
                    return requestAction( Tag.SlashR, commandID, getRotateSpeed(0) );
                case (int)Type.ShortSlashL:
                    return requestAction( Tag.ShortSlashL, commandID, getRotateSpeed(0) );
                case (int)Type.ShortSlashR:
                    return requestAction( Tag.ShortSlashR, commandID, getRotateSpeed(0) );
                case (int)Type.StepSlashM:
                    return requestAction( Tag.StepSlashM, commandID, getRotateSpeed(0) );
                case (int)Type.StepSlashL:
                    return requestAction( Tag.StepSlashL, commandID, getRotateSpeed(0) );
                case (int)Type.Counter:
                    return requestAction( Tag.Counter, commandID, getRotateSpeed(0) );
                case (int)Type.CounterL:
                    return requestAction( Tag.CounterL, commandID, getRotateSpeed(0) );
                case (int)Type.CounterR:
                    return requestAction( Tag.CounterR, commandID, getRotateSpeed(0) );
                // Any other type falls through to the side and distance choice below.
                default:
                    break;
            }
            // The distance is used only for the range test in getNextSlash. A type outside the
            // enum, such as 9, therefore becomes a short or full slash on the side opposite the
            // last attack.
            float distance = this.getDistanceXZToTargetRoot();
            uint nextSlash = this.getNextSlash( distance );
            return requestAction( nextSlash, commandID, getRotateSpeed(0) );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // Counter is registered as a normal move with left and right motions, unlike CounterL
            // and CounterR below. It is still not a marker tag, so Enter runs the full attack
            // setup for it.
            BasicAnimController.registerNormalMoveAction( Tag.Counter,
                MotionGroupIDList.em2000.Chapter1Battle4CounterAttack_Left,
                MotionGroupIDList.em2000.Chapter1Battle4CounterAttack_Right );
            BasicAnimController.registerAttackAction( Tag.SlashL, MotionGroupIDList.em2000.Chapter1Battle4SlashL );
            BasicAnimController.registerAttackAction( Tag.SlashR, MotionGroupIDList.em2000.Chapter1Battle4SlashR );
            BasicAnimController.registerAttackAction( Tag.ShortSlashL, MotionGroupIDList.em2000.Chapter1Battle4ShortSlashL );
            BasicAnimController.registerAttackAction( Tag.ShortSlashR, MotionGroupIDList.em2000.Chapter1Battle4ShortSlashR );
            BasicAnimController.registerAttackAction( Tag.StepSlashM, MotionGroupIDList.em2000.Chapter1Battle4StepSlashM );
            BasicAnimController.registerAttackAction( Tag.StepSlashL, MotionGroupIDList.em2000.Chapter1Battle4StepSlashL );
            BasicAnimController.registerAttackAction( Tag.CounterL, MotionGroupIDList.em2000.Chapter1Battle4CounterAttackL );
            BasicAnimController.registerAttackAction( Tag.CounterR, MotionGroupIDList.em2000.Chapter1Battle4CounterAttackR );

            param.Hashes.Add( Tag.SlashL );
            param.Hashes.Add( Tag.SlashR );
            param.Hashes.Add( Tag.ShortSlashL );
            param.Hashes.Add( Tag.ShortSlashR );
            param.Hashes.Add( Tag.StepSlashM );
            param.Hashes.Add( Tag.StepSlashL );
            param.Hashes.Add( Tag.Counter );
            param.Hashes.Add( Tag.CounterL );
            param.Hashes.Add( Tag.CounterR );
            // The marker tags have no motion registered here. They are added only so the shared
            // handlers receive their Enter, Run and Exit.
            param.Hashes.Add( Tag.AttackToLeft );
            param.Hashes.Add( Tag.AttackToRight );

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                // Side marker tags only set the flag and must not run the attack setup, or the
                // grapple check and FBIK would start twice.
                if ( arg.TagHash == Tag.AttackToLeft )
                {
                    // This flag is the side memory that getNextSlash reads on the next request,
                    // and that Chapter1Battle4DestroyObject.request also reads.
                    MyAction.isLastAttackToLeft = true;
                }else if ( arg.TagHash == Tag.AttackToRight )
                {
                    MyAction.isLastAttackToLeft = false;
                }else
                {
                    // The slash flag is set first, then FBIK is set up against the current Target,
                    // then the grapple check starts. Exit closes all three.
                    MyAction.isSlashAttack = true;
                    MyAction.setupFBIKAttack( Target );
                    MyAction.startCheckAttackToGrapple();
                }
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Marker tags do no homing, so the attack tag stays in charge of movement.
                if ( arg.TagHash == Tag.AttackToLeft || arg.TagHash == Tag.AttackToRight )
                {
                    return;
                }
                // Any attack tag, Counter included, homes on the target every frame.
                this.updateHomingToTarget();
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Markers return early so that their end does not close the attack state early
                // while the slash still plays.
                if ( arg.TagHash == Tag.AttackToLeft || arg.TagHash == Tag.AttackToRight )
                {
                    return;
                }
                // Every non-marker tag ends here, so each attack Enter is matched by this
                // teardown.
                MyAction.isSlashAttack = false;
                MyAction.endFBIKAttack();
                MyAction.endCheckAttackToGrapple();
            };
        }

        /// <summary>
        /// Alternates sides: after a left-going attack it returns a right slash, else a left one;
        /// within ShortSlashRange the short form is used. With a range of 2, a distance of 2 after
        /// a left attack gives ShortSlashR, and 2.1 gives SlashR.
        /// </summary>
        private uint getNextSlash( float distance )
        {
            // A true flag means the previous attack went left, so this branch answers with a
            // right-side slash.
            if ( MyAction.isLastAttackToLeft )
            {
                if ( distance <= MyThink.battleDirective.chapter1Battle4.ShortSlashRange )
                {
                    return Tag.ShortSlashR;
                }
                return Tag.SlashR;
            }

            // This test is inclusive, like the right branch, so both sides switch to the full
            // slash at the same distance.
            if ( distance <= MyThink.battleDirective.chapter1Battle4.ShortSlashRange )
            {
                return Tag.ShortSlashL;
            }
            return Tag.SlashL;
        }
    }
}
