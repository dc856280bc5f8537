/*
 * Shared base for Em8000 actions that move the body along a scripted path. While such an action
 * runs, start turns off movement adjustment, switches terrain filtering to character checks and
 * sets a fixed press priority. end restores boss filtering and adjustment and clears the priority.
 * Subclasses get start, target, current and old position and direction vectors, plus a
 * duration/elapsed pair that updateTime advances and calcTimeRate turns into progress. setup looks
 * up the Em8000Zone prop, and request always returns false, so the base alone never starts.
 */
using System;
using app.Command;
using app.Em3000;


namespace app
{
namespace Em8000.Action
{
    public class Em8000UpDownBase : Em8000ActionBase
    {
        protected MovementController MyMovement;


        /// <summary>
        /// Duration in seconds, 1 by default. MyTime holds the elapsed seconds it is compared with.
        /// </summary>
        protected float MyTimer = 1.0f;
        protected float MyTime;

        protected via.vec3 MyPosDist = via.vec3.Zero;
        protected via.vec3 MyStartPos = via.vec3.Zero;
        protected via.vec3 MyTargetPos = via.vec3.Zero;
        protected via.vec3 MyCurrentPos = via.vec3.Zero;
        protected via.vec3 MyOldPos = via.vec3.Zero;

        protected via.vec3 MyDirDist = via.vec3.Zero;
        protected via.vec3 MyStartDir = via.vec3.Zero;
        protected via.vec3 MyTargetDir = via.vec3.Zero;
        protected via.vec3 MyCurrentDir = via.vec3.Zero;
        protected via.vec3 MyOldDir = via.vec3.Zero;

        protected Em8000Zone MyZone;

        public override int ID
        {
            get
            {
                return 0;
            }
        }

        public override void setup( via.GameObject owner, CommandActionController actionController)
        {
            base.setup( owner, actionController);
            MyMovement = owner.getComponent< app.MovementController>();

            if( SingletonBehavior<app.ObjectManager>.Instance != null)
            {
                // MyZone stays null if the ObjectManager, the prop or its Em8000Zone component is
                // missing.
                via.GameObject zone = SingletonBehavior<app.ObjectManager>.Instance.findObject( new ObjectID( Group.Prop, "Em8000Zone"), null); 
                if( zone != null)
                {
                    
                    Em8000Zone	em8000Zone = zone.getComponent< Em8000Zone>();
		            if( em8000Zone != null)
		            {   
                        MyZone = em8000Zone;
                    }
                }
            }
            


        }

        public override bool request( ActionCode actionCode)
        {
            return false;
        }

        public override bool isPermitToNext( ActionCode next)
        {
            // Climb and Descend may not interrupt an action of this kind. All other actions follow
            // the base rule.
            if( (app.Em3000.Action.ActionNo) next.No == Em3000.Action.ActionNo.Em8000_Climb || (app.Em3000.Action.ActionNo) next.No == Em3000.Action.ActionNo.Em8000_Descend)
            {
                return false;
            }

            var result = base.isPermitToNext( next);
            
            if( result)
            {
                via.debug.infoLine( "[" + GetType().ToString() + "]isPermitToNext is True !!");
            }

            return base.isPermitToNext( next);
        }


        public override void start( ActionCode actionCode)
        {
            base.start( actionCode);
            
            MyMovement.IsAdjust = false;
            MyMovement.setFilterInfo( app.Collision.CollisionSystem.Filter.TerrainCheckCharacter);
            MyHitController.setExtraPressPriority( app.Collision.ContactBaseUserData.PriorityLevel.Press7_Fix);
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);
        }

        public override void end()
        {
            base.end();

            IsAutoActionEnd = true;
            
            MyMovement.IsAdjust = true ;
            MyMovement.setFilterInfo( app.Collision.CollisionSystem.Filter.TerrainCheckBoss);
            MyHitController.clrExtraPressPriority();
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);
        }

        /// <summary>
        /// Adds this frame's elapsed seconds and returns true once MyTime reaches MyTimer. Nothing
        /// here resets MyTime.
        /// </summary>
        protected bool updateTime()
        {
            MyTime += via.Application.ElapsedSecond;
            if( MyTimer <= MyTime)
            {
                return true;
            }
            return false;
        }

        protected float calcTimeRate()
        {
            // Progress as a fraction, for example 0.25 s of 1.0 s gives 0.25. It is not clamped,
            // so it passes 1 after the end, and a MyTimer of 0 gives infinity or NaN.
            return MyTime / MyTimer;
        }



    }
}
}
