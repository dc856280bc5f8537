/*
 * Registers an FOV property with the hijack integrator. Its getter and setter are wired to this
 * object's Camera, its regression source to the player's desired FOV when a player camera is
 * found, and its interpolator to linear blending.
 */
using via;
using via.attribute;

namespace app
{
    [UpdateOrder(-10)]
    public class PlayerCameraHijackIntegrator : HijackIntegrator
    {
        [DescriptionAttribute("Camera.FOVプロパティハイジャック")]
        public Property<float> FOV = new Property<float>();
        public override void start()
        {
            base.awake();

            // フォーカスプロパティのハイジャッキングオブジェクト登録
            setupFovPropertyHijack();
        }

        private void setupFovPropertyHijack()
        {
            Camera camera = base.GameObject.getComponent<Camera>();
            PlayerCamera plCamera = getPlayerCamera();

            // If this object has no Camera, nothing is registered and FOV stays unwired.
            if (camera)
            {
                FOV.TargetGetter    = () => { return camera.FOV; };
                FOV.TargetSetter     = fov => { camera.FOV = fov; };
                // RegressionGetter is left unset when no player camera was found.
                if (plCamera)
                {
                    FOV.RegressionGetter = () => { return plCamera.DesiredCameraFov; };
                }
                // Example: blending 60 toward 90 at rate 0.5 gives 75.
                FOV.Interpolator    = (a, b, rate) => { return math.lerp(a, b, rate); };

                this.addProperty(FOV);
            }
        }

        private PlayerCamera getPlayerCamera()
        {
            // A missing object manager or player shows up as a NullReferenceException. It is
            // caught and treated as "no player camera".
            try
            {
                var pl = ObjectManager.Instance.getPlayer();
                var plCamera = pl.getComponent<PlayerCamera>();
                return plCamera;
            }
            catch (System.NullReferenceException)
            {
                return null;
            }
        }
    }
}
