/*
 * Makes a bot object follow an owner's movement. setTarget binds the owner and its
 * MovementController, starts the navigation helper on a target, and warps the character controller
 * to a given pose. Each late update then copies the owner's desired per-frame movement onto the
 * bot. setActive pauses or resumes navigation under the same lock as setTarget. Both calls need
 * doAwake to have run first, since they use the helper and character controller it creates.
 */
using app.AI;

namespace app.AI
{
    public class AIBotAgent : DoomsUpdater
    {
        private AITaskUpdater TaskUpdater = new AITaskUpdater();
        private object LockObject = new object();
        private AINavigationHelper Navigation = null;
        private via.physics.CharacterController CharacterController = null;
        private AITarget MyAITarget = new AITarget();
        private via.GameObject Owner = null;
        private MovementController OwnerMovementController = null;

        protected override void doAwake()
        {
            base.doAwake();

            // The helper is registered with the task updater, whose cleanup runs in doOnDestroy.
            this.Navigation = new AINavigationHelper(this);
            this.TaskUpdater.addTask(this.Navigation);

            this.CharacterController = this.GameObject.getComponent<via.physics.CharacterController>();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // Nothing moves until setTarget has supplied an owner that has a MovementController.
            if (this.OwnerMovementController != null)
            {
                via.vec3 posDelta = this.OwnerMovementController.DesireDeltaLocalPosition;
                via.Quaternion rotationDelta = this.OwnerMovementController.DesireDeltaLocalRotation;
                // The owner's desired world-space delta is taken into the owner's local space
                // through the inverse of its world matrix. Zeroing x drops movement along the
                // owner's local x axis before the rest is rotated back and added to the bot.
                via.vec3 localDirectionDelta = MathEx.multiplyNormal(MathEx.inverse(this.OwnerMovementController.GameObject.Transform.WorldMatrix), posDelta);
                localDirectionDelta.x = 0.0f;
                this.GameObject.Transform.Position += via.vector.transform(localDirectionDelta, this.OwnerMovementController.GameObject.Transform.Rotation);
                this.GameObject.Transform.Rotation = this.OwnerMovementController.GameObject.Transform.Rotation;
                // Every late update while an owner is bound, the bot is also lowered by 9.8 units
                // per second of elapsed time.
                this.GameObject.Transform.Position -= new via.vec3(0.0f, 9.8f * via.Application.ElapsedSecond, 0.0f);
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.TaskUpdater.cleanup();
        }

        public void setTarget(via.GameObject OwnerObject, via.GameObject TargetObject, via.vec3 position, via.Quaternion rotation)
        {
            lock (this.LockObject)
            {
                // The MovementController is looked up again only when a different owner object is
                // passed.
                if (this.Owner != OwnerObject)
                {
                    this.Owner = OwnerObject;
                    this.OwnerMovementController = this.Owner.getComponent<MovementController>();
                }

                this.MyAITarget.TargetObj = TargetObject;
                this.Navigation.start(this.MyAITarget);
                this.GameObject.Transform.Position = position;
                this.GameObject.Transform.Rotation = rotation;
                // Runs after the direct position and rotation writes above.
                this.CharacterController.warp();
            }
        }

        public void setActive(bool flag)
        {
            lock (this.LockObject)
            {
                if (flag)
                    this.Navigation.restart();
                else
                    this.Navigation.stop();
            }
        }
    }
}
