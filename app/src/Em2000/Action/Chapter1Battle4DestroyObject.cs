/*
 * Attacks the pillar that the think memory marked as nearest, using the left or right motion
 * opposite to the side of the last attack. start takes that pillar as Target, clears the memory
 * slot, and caches the IK attack, hit-stop and pillar destruction components. While the motion
 * plays, the handlers keep hit checks forced on and keep turning toward the pillar until it
 * reports broken.
 */
using System;
using app.Command;
using app.Havok;

namespace app.Em2000.Action
{
    public class Chapter1Battle4DestroyObject : Base
    {
        public enum Type
        {
            DestroyObjectL,
            DestroyObjectR,
        }

        public class Tag
        {
            public static readonly uint
                DestroyObjectL = MotionDelegate.makeHash( "Battle4DestroyObjectL" ),
                DestroyObjectR = MotionDelegate.makeHash( "Battle4DestroyObjectR" );
        }

        public override int ID { get { return (int)ActionNo.Chapter1Battle4DestroyObject; } }
        public override uint commandID { get { return Em2000CommandID.Chapter1Battle4DestroyObject; } }
        public override int Category { get { return (int)Category_t.Attack; } }

        private FBIKAttackController FBIKAttackController;
        private RigidBodyDestruct RigidBodyDestruct;
        private Em2000HitStopController HitStopController;

        public override bool request( ActionCode actionCode )
        {
            // After an attack to the left the right-side motion is used; otherwise the left one
            // is.
            if ( MyAction.isLastAttackToLeft )
            {
                return requestAction( Tag.DestroyObjectR, commandID, getRotateSpeed(0) );
            }

            return requestAction( Tag.DestroyObjectL, commandID, getRotateSpeed(0) );
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            this.Target = MyThink.memory.chapter1Battle4.nearestPillar;
            // Cleared so each pillar is taken only once; a later start needs the memory to name a
            // pillar again.
            MyThink.memory.chapter1Battle4.nearestPillar = null;
            this.FBIKAttackController = MyAction.GameObject.getComponent<FBIKAttackController>();
            this.HitStopController = this.Owner.getComponent<Em2000HitStopController>();
            this.RigidBodyDestruct = this.Target.getComponent<RigidBodyDestruct>();
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            BasicAnimController.registerAttackAction( Tag.DestroyObjectL, MotionGroupIDList.em2000.Chapter1Battle4DestroyPillarL );
            BasicAnimController.registerAttackAction( Tag.DestroyObjectR, MotionGroupIDList.em2000.Chapter1Battle4DestroyPillarR );

            param.Hashes.Add( Tag.DestroyObjectL );
            param.Hashes.Add( Tag.DestroyObjectR );

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                via.vec3 pos = this.Target.Transform.Position + new via.vec3( 0, 1.5f, 0 );
                // Forced hit checking lasts from Enter until Exit turns it off.
                this.HitStopController.isForceCheckHit = true;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Steering stops once the pillar breaks, and never starts if the pillar has no
                // destruction component.
                if ( this.RigidBodyDestruct != null && ! this.RigidBodyDestruct.IsBreak )
                {
                    this.updateMoveDirectionToTarget( false );
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                this.HitStopController.isForceCheckHit = false;
            };
        }
    }
}
