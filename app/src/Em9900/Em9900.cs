/*
 * Drives one corpse object through two one-way steps and reports each step to its Em9900Manager
 * under its group. Once the manager activates it, the corpse turns visible on the first update
 * where the camera view check is false, and reports itself as appeared. After that, the first
 * update where the check is true reports it as seen, and its work ends. setManager must run before
 * activation, because both steps call into the manager.
 */
namespace app.Em9900
{
    public class Em9900 : app.DoomsBehavior
    {
        [via.attribute.DataMember]
        internal Em9900Parameter Parameter = new Em9900Parameter();

        private via.havok.Ragdoll MyRagdoll;

        private Em9900Manager MyManager;

        ObjectEffectManager EfcRef;

        private bool MyActivate = false;
        private bool MyIsAppeared = false;
        private bool MyIsSenced = false;

        protected override void doAwake()
        {
            base.doAwake();
            MyRagdoll = this.GameObject.getComponent<via.havok.Ragdoll>();

            EfcRef = this.GameObject.getComponent<ObjectEffectManager>();
        }

        public override void update()
        {
            base.update();

            // Inactive or already-seen corpses skip every check. MyIsSenced and MyIsAppeared are
            // never reset, so each corpse reports each step at most once.
            if (!MyActivate)
                return;

            if (MyIsSenced)
                return;

            bool sence = app.SingletonBehavior<app.CameraManager>.Instance.isInCameraView(this.GameObject.Transform.Position, 2.0f, -1.0f, false);
            if (!MyIsAppeared)
            {
                // 出現判定
                if (!sence)
                {
                    MyIsAppeared = true;

                    setAppear(true);

                    MyManager.callAppeared(Parameter.MyGroup);
                }
            }
            else
            {
                // センス判定
                if (sence)
                {
                    MyIsSenced = true;
                    MyManager.callSenced(Parameter.MyGroup);
                }
            }
        }

        internal void setManager(Em9900Manager manager)
        {
            this.MyManager = manager;
        }

        internal void setActivate(bool active)
        {
            this.GameObject.UpdateSelf = active;
            MyActivate = active;
        }

        internal void setAppear(bool appear)
        {
            // The effect is requested on every call, including calls that hide the object.
            this.GameObject.DrawSelf = appear;
            if (EfcRef != null)
            {
                EfcRef.requestEffect(new app.EffectID(0, 0));
            }
        }
    }
}
