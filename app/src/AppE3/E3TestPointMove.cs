/*
 * Moves the object it sits on with the left stick and recolours a point light when a collision
 * begins. On each update it checks the E3TestLightControl singleton and stays still while that
 * menu is open. onContact maps the other object's tag to a colour for both the light and a sphere
 * primitive.
 */
using via;
using via.physics;
using via.render;
using app;


namespace AppE3
{
    class E3TestPointMove : via.Behavior, IColliders
    {


        public via.GameObjectRef Light;
        public via.GameObjectRef LightSphere;
        private bool canMove = true;
        private float MoveSpeedPer = 0.5f;



        public override void awake()
        {
        }

        public override void start()
        {
        }

        public override void update()
        {
            var light = app.SingletonBehavior<E3TestLightControl>.Instance;
            if(light != null)
            {
                // If the singleton is absent, canMove keeps its last value, which starts at true.
                canMove = !light.accessMenu;
            }

            if (canMove)
            {
                var v = MergeDevice.getAxisRaw_L();
                if (v.x !=0 || v.y != 0)
                {
                    var trans = this.GameObject.getComponent<via.Transform>();
                    if (trans != null)
                    {
                        vec3 move;
                        // Holding Square moves the object in the X/Y plane to change height.
                        // Otherwise stick up maps to -Z and the move stays horizontal.
                        if (MergeDevice.getButton(via.hid.GamePadButton.Square))
                        {
                            move = new vec3(v.x, v.y, 0);
                        }
                        else
                        {
                            move = new vec3(v.x, 0, -v.y);
                        }
                        // The step is 0.5 units per update at full deflection and is not scaled by
                        // elapsed time, so speed follows the frame rate.
                        trans.LocalPosition += move * MoveSpeedPer;
                    }
                }
            }
        }

        public override void onDestroy()
        {
        }

        public override void editUpdate()
        {
        }


        // 当たり判定にヒットした最初の瞬間
        public void onContact(via.physics.CollisionInfo collision_info)
        {
            var light = Light.Target.getComponent<PointLight>();
            if (light != null)
            {
                // Only side B of the collision pair is inspected for its tag.
                var ob = collision_info.CollidableB.GameObject;

                var lightEff = LightSphere.Target.getComponent<via.render.Primitive>();

                var color = new via.Color();

                // RED, GREEN and BLUE raise one colour channel to 3 and leave the others at 1. Any
                // other tag leaves the light unchanged, while the sphere, if present, still
                // receives the default-constructed via.Color.
                switch (ob.Tag)
                {
                    case "RED":
                        light.Color = new vec3(3, 1, 1); color = via.Color.Red;
                        break;

                    case "GREEN":
                        light.Color = new vec3(1, 3, 1); color = via.Color.Green;
                        break;

                    case "BLUE":
                        light.Color = new vec3(1, 1, 3); color = via.Color.Blue;
                        break;


                }

                if(lightEff != null)
                {
                    lightEff.Color = color;
                }

            }
        }

        // 当たり判定にヒットした瞬間から次に当たり判定が有効になるまで
        public void onOverlapping(via.physics.CollisionInfo collision_info)
        {
        }

        // 当たり判定との衝突が無くなった瞬間
        public void onSeparate(via.physics.CollisionInfo collision_info)
        {
        }
    }

}
