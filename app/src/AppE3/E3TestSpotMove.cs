/*
 * Aims and toggles a spot light from the gamepad and recolours it on collision. While the
 * E3TestLightControl menu is closed, Shift switches the light on or off and the right stick turns
 * this object's local Euler angles within fixed limits. onContact sets the light colour from the
 * other object's tag.
 */
using via;
using via.physics;
using via.render;
using app;

namespace AppE3
{
    class E3TestSpotMove : via.Behavior, IColliders
    {
        public via.GameObjectRef Light;

        private bool canMove = true;

        private float rotPer = 0.05f;

        public override void awake()
        {
        }

        public override void start()
        {
        }

        public override void update()
        {
            var light = app.SingletonBehavior<E3TestLightControl>.Instance;
            if (light != null)
            {
                // Same gating as the point-light mover: the stick and Shift are ignored while the
                // colour menu is open.
                canMove = !light.accessMenu;
            }

            if (canMove)
            {
                // Edge-triggered, so one press flips Enabled exactly once.
                if (MergeDevice.getButtonDown(via.hid.GamePadButton.Shift))
                {
                    //  On オフ
                    var spot = Light.Target.getComponent<SpotLight>();
                    if(spot!= null)
                    {
                        spot.Enabled = !spot.Enabled;
                    }
                }

                //  角度調整
                var v = MergeDevice.getAxisRaw_R();
                
                if (v.x != 0 || v.y != 0)
                {
                   var trans = this.GameObject.getComponent<via.Transform>();
                    if (trans != null)
                    {
                        // Angles are in radians, which is why every limit goes through deg2rad.
                        vec3 euler = trans.LocalEulerAngle;
                        // Pushing the stick right gives negative yaw. At full deflection this is
                        // 0.05 rad (about 2.9 degrees) per update, not scaled by elapsed time.
                        euler.y += -v.x * rotPer;

                        // Yaw is clamped to plus or minus 60 degrees.
                        if (euler.y < via.math.deg2rad(-60))
                        {
                            euler.y = via.math.deg2rad(-60);
                        }else if (euler.y > via.math.deg2rad(60))
                        {
                            euler.y = via.math.deg2rad(60);
                        }

                        euler.x += v.y * rotPer;


                        // Pitch is limited to an asymmetric range of -15 to 85 degrees.
                        if (euler.x < via.math.deg2rad(-15))
                        {
                            euler.x = via.math.deg2rad(-15);
                        }
                        else if (euler.x > via.math.deg2rad(85))
                        {
                            euler.x = via.math.deg2rad(85);
                        }

                        // Written back only after both clamps, so out-of-range angles never reach
                        // the transform.
                        trans.LocalEulerAngle = euler;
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
            var light = Light.Target.getComponent<SpotLight>();
            if (light != null)
            {

                var ob = collision_info.CollidableB.GameObject;

                // Unlike the point mover, there is no sphere to tint here; unmatched tags leave
                // the colour as it was.
                switch (ob.Tag)
                {
                    case "RED":
                        light.Color = new vec3(3, 1, 1);
                        break;

                    case "GREEN":
                        light.Color = new vec3(1, 3, 1);
                        break;

                    case "BLUE":
                        light.Color = new vec3(1, 1, 3);
                        break;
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
