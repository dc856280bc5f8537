/*
 * Per-tick sensor between an owner and a user. Each update records how the owner moved since the
 * previous update (direction, distance and speed) and the squared owner-to-user distance. While
 * the user's think is on, it also asks navigation for a path between the two and stores the
 * result. Other code reads these values through the read-only properties.
 */
namespace app.AI
{
    public class AISensorBeacon : AIChildBeacon
    {
        public via.vec3 moveDirection
        {
            get;
            private set;
        }

        public float moveSpeed
        {
            get;
            private set;
        }

        public float moveDistance
        {
            get;
            private set;
        }

        public float distanceSq
        {
            get;
            private set;
        }

        public float navMeshDistance
        {
            get;
            private set;
        }

        public bool hasNavPath
        {
            get;
            private set;
        }

        private via.vec3 OldPos;

        protected override void setup()
        {
            base.setup();
        }

        protected override void activate()
        {
            // Seeding OldPos here makes the first update, which runs in the same process call,
            // measure movement from the moment of activation.
            OldPos = owner.Transform.Position;
        }

        protected override void update()
        {
            via.vec3 vec = (owner.Transform.Position - OldPos);

            moveDirection = MathEx.normalize(vec);
            moveDistance = MathEx.length(vec);
            // Worked example: moving 0.5 units during a 1/60-second frame gives a speed of 30
            // units per second.
            moveSpeed = moveDistance / via.Application.ElapsedSecond;

            distanceSq = MathEx.distanceSq(owner, user);

            // Think is the user's ThinkBase, taken in the base setup.
            switch (Think.isThinkOff)
            {
                case false:
                    {
                        var navi = Think.navigation;

                        var oppPos = user.Transform.Position;
                        var steerPos = owner.Transform.Position;

                        // The query runs from the user's position to the owner's position. The
                        // path fields are set only inside the callback, so they change when
                        // navigation reports back, and navMeshDistance keeps its last value when
                        // no path exists.
                        navi.queryPath(oppPos, steerPos, (via.navigation.PathQueryReport report) =>
                        {
                            if (report.Exist)
                            {
                                hasNavPath = true;
                                navMeshDistance = report.PathInfo.calcDistance();
                            }
                            else
                            {
                                hasNavPath = false;
                            }
                        }, 80.0f);
                    }
                    break;
                case true:
                    {
                        // Only the path flag is cleared; navMeshDistance keeps its old value.
                        hasNavPath = false;
                    }
                    break;
            }
            
            // Becomes the starting point for the next update's movement.
            OldPos = owner.Transform.Position;
        }

        protected override void terminate()
        {

        }
    }
}
