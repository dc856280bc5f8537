/*
 * Makes this child object of the corpsebag an interaction point and a short-lived attack. Each
 * late update it moves to the constraint joint. When InteractSendFsm's success count differs from
 * the stored count, it pushes the parent chain horizontally away from the player and opens an
 * attack window of ActiveTime seconds. During that window, doUpdate measures the object's speed
 * each frame and requests the attack collider while the speed reaches ThreashouldSpeed. With
 * IsActiveStatic off, the FSM, updating and drawing are switched off at awake.
 */
using app.Chain;
using app.Collision;
using via;
using via.render;

namespace app.Em8000
{
    [via.attribute.UpdateOrder(0)]
    public class Em8000CorpsebagInteract : DoomsUpdater
    {
        [via.attribute.DataMember]
        private bool IsActiveStatic;
        private HitController HitController;
        private TinyTimer ActiveTimer = new TinyTimer();
        InteractSendFsm InteractSendFsm;
        bool IsActiveAttack;
        /// <summary>
        /// Null means no earlier sample exists, so the first frame of a window only records the
        /// position.
        /// </summary>
        vec3? LastPos = null;

        [via.attribute.DataMember]
        private float ThreashouldSpeed = 1;
        [via.attribute.DataMember]
        private float ActiveTime = 1;
        [via.attribute.DataMember]
        private ImpulseForceParameter InpulseForceParameter = new ImpulseForceParameter();
        int OldInteractSuccessCount = 0;

        private ChainHelper ChainHelper;

        private Joint ConstraintJoint;
        private static readonly uint ConstraintJointHash = via.str.makeHash("_05");

        const int IndexAttackCollider = 2;
        protected override void doAwake()
        {
            base.doAwake();
            HitController = Util.getComponentInParent<HitController>(GameObject);
            ChainHelper = Util.getComponentInParent<ChainHelper>(GameObject);
            InteractSendFsm = GameObject.getComponent<InteractSendFsm>();
            // Looked up on the parent transform. If it is not found, the position is simply left
            // unconstrained.
            ConstraintJoint = GameObject.Transform.Parent.getJointByHash(ConstraintJointHash);

            if (!IsActiveStatic) {
                InteractSendFsm.Enabled = false;
                GameObject.UpdateSelf = false;
                GameObject.DrawSelf = false;
            }
            else {
                ActiveTimer.set(ActiveTime);
            }
        }

        protected override void doStart()
        {
            base.doStart();

            // デバッグ用プリミティブ非表示
            var prim = GameObject.getComponent<via.render.Primitive>();
            if (null != prim) {
                prim.Enabled = false;
            }
        }


        protected override void doUpdate()
        {
            base.doUpdate();
            if (IsActiveAttack) {
                // Subtracting from a null vec3? gives null, so no speed is computed until a second
                // sample exists.
                var offsetPos = GameObject.Transform.Position - LastPos;
                LastPos = GameObject.Transform.Position;
                if (null != offsetPos) {
                    var offsetMag = MathEx.length((vec3)offsetPos);
                    //speed = ( m / s )
                    var speed = offsetMag / Application.ElapsedSecond;
                    if (speed >= ThreashouldSpeed) { 
                        if(null != HitController) {
                            HitController.addManualRequest(IndexAttackCollider);
                        }
                    }
                }

                // Once the timer check passes, the window closes and the sample is cleared so the
                // next window starts fresh.
                if (ActiveTimer.checkUpdate()) {
                    IsActiveAttack = false;
                    LastPos = null;
                }
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if(ConstraintJoint != null) {
                GameObject.Transform.Position = ConstraintJoint.Position;
            }
            if (null != InteractSendFsm && InteractSendFsm.InteractSuccessCount != OldInteractSuccessCount) {
                // Writes the stored count back into the FSM so the same change is not handled
                // again on the next frame.
                InteractSendFsm.InteractSuccessCount = OldInteractSuccessCount;
                var player = SingletonBehavior<ObjectManager>.Instance != null ? SingletonBehavior<ObjectManager>.Instance.getPlayer() : null;
                if (null != player) {
                    vec3 dir = GameObject.Transform.Position - player.Transform.Position;
                    // Flattened before normalizing so the push has no vertical component.
                    dir.y = 0;
                    dir = MathEx.normalize(dir);
                    if (null != ChainHelper) {
                        ChainHelper.setChainImpulseForce(InpulseForceParameter, GameObject.Transform.Position, dir, 1);
                        IsActiveAttack = true;
                        // Each successful interaction restarts the attack window from its full
                        // length.
                        ActiveTimer.set(ActiveTime); 
                    }
                }
            }
        }
    }
}
