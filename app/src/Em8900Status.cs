/*
 * Em8900 status. It derives wall motion from sequence track data and combines it with the think's
 * face hit stop as IsMove. activeMoveTentacle mirrors the think's count and reports 0 when no
 * think component was found.
 */
using via;
using via.attribute;
using app;
using app.SequenceTrackObject;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8900/")]
    public class Em8900Status : EnemyStatus, IEm8900Status
    {
        /// <summary>
        /// The same instance is passed to every sequence query in isWallMoving.
        /// </summary>
        SequenceTrackObject.Em8900Track Em8900Track = new SequenceTrackObject.Em8900Track();
        Em8900Think MyThink;

        protected override void doAwake()
        {
            base.doAwake();
            // May be null; IsMove and activeMoveTentacle both handle that case.
            MyThink = GameObject.getComponent<Em8900Think>();
        }

        public override bool IsMove
        {
            get
            {
                if (MyThink != null)
                {
                    // Moving only when the wall track says so and the face is not in damage hit
                    // stop.
                    return !MyThink.isFaceDamageHitStop && isWallMoving;
                }
                else
                {
                    return isWallMoving;
                }
            }
        }

        public int activeMoveTentacle
        {
            get
            {
                if (MyThink == null) return 0;

                return MyThink.activeMoveTentacle;
            }
        }

        public bool isWallMoving
        {
            get
            {
                bool isMoving = false;
                // If the callback runs more than once, the last set track decides; if no track is
                // set, the result is false.
                _SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<Em8900Track>
                    (Em8900Track, (obj) =>
                    {
                        if (obj.IsSet)
                        {
                            isMoving = obj.IsWallMoving;  
                        }
                    }
                );
                return isMoving;
            }
        }
    }
}
