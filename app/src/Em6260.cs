/*
 * Switches off press collision and the Flotage component while the Em6260DeadManUp motion tag is
 * active, and switches them back on before the motion ends. The handler keeps its state in
 * closures. Enter looks up the Motion and disables both. Run re-enables them once layer 0 is
 * within 120 frames of its end, and Exit re-enables them if Run did not.
 */
using app.Collision;
using via.motion;

namespace app
{
    public class Em6260 : DoomsBehavior
    {
        private static readonly uint Em6260DeadManUp = MotionDelegate.makeHash("Em6260DeadManUp");

        private HitController HitController;

        private Flotage Flotage;

        protected override void doAwake()
        {
            base.doAwake();
            HitController = base.GameObject.getComponent<HitController>();
            Flotage = base.GameObject.getComponent<Flotage>();
        }

        protected override void doStart()
        {
            base.doStart();
            GameEventActionController component = base.GameObject.getComponent<GameEventActionController>();
            component.addProcess(processEm6260DeadManUp);
        }

        private void processEm6260DeadManUp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em6260DeadManUp);
            Motion MyMotion = null;
            // Flag shared by the closures, so the enable step runs once after each disable.
            bool IsEnablePress = true;
            System.Action disablePress = delegate
            {
                if (HitController != null)
                {
                    HitController.disableLayer(CollisionSystem.Layer.Press);
                }

                // Flotage is restarted after each toggle.
                Flotage.Enabled = false;
                Flotage.restart();
                IsEnablePress = false;
            };
            System.Action enablePress = delegate
            {
                if (!IsEnablePress)
                {
                    if (HitController != null)
                    {
                        HitController.enableLayer(CollisionSystem.Layer.Press);
                        HitController.clrExtraPressPriority();
                    }

                    Flotage.Enabled = true;
                    Flotage.restart();
                    IsEnablePress = true;
                }
            };
            param.Enter = delegate
            {
                MyMotion = base.GameObject.getComponent<Motion>();
                disablePress();
            };
            param.Run = delegate
            {
                if (MyMotion != null)
                {
                    float frame = MyMotion.Layer[0].Frame;
                    float endFrame = MyMotion.Layer[0].EndFrame;
                    // Example: with EndFrame 300, press returns from any frame above 180.
                    if (frame > endFrame - 120f)
                    {
                        enablePress();
                    }
                }
            };
            param.Exit = delegate
            {
                // Covers a tag that ends before the last 120 frames are reached.
                enablePress();
            };
        }
    }
}
