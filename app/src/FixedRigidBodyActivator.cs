/*
 * Keeps a rigid body and its linked rigid bodies ignoring player hits and contact events until
 * this object's own body turns dynamic or breaks, then switches them all to active handling at
 * once. doStart fixes the bodies. update watches the object's own body and, once per timer
 * interval, picks up linked references that had no target before. IsActivated decides whether a
 * late body is fixed or activated.
 */
using System.Collections.Generic;

namespace app {
// 物理コライダが動く場合、ActivatorはNavMeshを貫通してしまう。
// 最初に全コライダを無効化しておき、不要時に有効化する。
// さらに、物理コライダが動くと、プレイヤからの攻撃やContactイベント(kick)の際はNavMesh貫通を無効化する。
public class FixedRigidBodyActivator : DoomsBehavior {
    [via.attribute.DescriptionAttribute("自分以外の連動するRigidBody")]
    [via.attribute.DataMemberAttribute]
    private List<via.GameObjectRef> RigidBodies = new List<via.GameObjectRef>();
    /// <summary>
    /// Parallel to RigidBodies by index. A null slot marks a reference whose target was not yet
    /// found; update retries it.
    /// </summary>
    private via.GameObject[] ValidRigidBodies;
    private app.Havok.RigidBodyController RigidBody;

    private bool IsActivated = false;
    private TinyTimer UpdateIntervalTimer = new TinyTimer();

    public void activate() { } // このメソッドに反応せず開始にしている。

    protected override void doStart() {
        base.doStart();
        RigidBody = base.GameObject.getComponent<app.Havok.RigidBodyController>();
        ValidRigidBodies = new via.GameObject[RigidBodies.Count];
        fixRigidBody(base.GameObject);
        for (int i = 0; i < RigidBodies.Count; ++i) {
            via.GameObject go = RigidBodies[i].Target;
            if (go != null) {
                fixRigidBody(go);
                ValidRigidBodies[i] = go;
            }
        }
        // Late references are retried on this interval rather than every frame.
        UpdateIntervalTimer.set(1.0f);
    }

    public override void update() {
        base.update();
        // Checked on every update until activation. Without a RigidBodyController on this object,
        // activation never happens.
        if (!IsActivated && RigidBody != null) {
            if (RigidBody.IsDynamic || RigidBody.IsBreak) {
                activateInternal();
            }
        }
        if (UpdateIntervalTimer.checkUpdate()) {
            for (int i = 0; i < RigidBodies.Count; ++i) {
                if (ValidRigidBodies[i] == null) {
                    via.GameObject go = RigidBodies[i].Target;
                    if (go != null) {
                        if (IsActivated) activateInternal(go);
                        else fixRigidBody(go);
                    }
                    ValidRigidBodies[i] = go;
                }
            }
        }
    }

    private void activateInternal() {
        activateInternal(base.GameObject);
        foreach (via.GameObject go in ValidRigidBodies) {
            activateInternal(go);
        }
        IsActivated = true;
    }

    /// <summary>
    /// Turns off RequestSetCollider and AIMapEffectorController and clears both skip flags. It
    /// calls startActivate only on bodies not already dynamic or broken, so the body that triggered
    /// activation is not restarted.
    /// </summary>
    private void activateInternal(via.GameObject go) {
        if (go == null) return;
        via.physics.RequestSetCollider requestSetCollider = go.getComponent<via.physics.RequestSetCollider>();
        if (requestSetCollider != null) {
            requestSetCollider.Enabled = false;
        }
        app.AI.AIMapEffectorController aiMapEffectorController = go.getComponent<app.AI.AIMapEffectorController>();
        if (aiMapEffectorController != null) {
            aiMapEffectorController.setEnabled(false);
        }
        app.Havok.RigidBodyController rigidBodyController = go.getComponent<app.Havok.RigidBodyController>();
        if (rigidBodyController != null) {
            rigidBodyController.IsSkipHitFromPlayer = false;
            rigidBodyController.IsSkipOnContact = false;
            if (!rigidBodyController.IsDynamic && !rigidBodyController.IsBreak) {
                rigidBodyController.startActivate();
            }
        }
    }
    private void fixRigidBody(via.GameObject go) {
        var rigidBodyController = go.getComponent<app.Havok.RigidBodyController>();
        if (rigidBodyController != null) {
            rigidBodyController.IsSkipHitFromPlayer = true;
            rigidBodyController.IsSkipOnContact = true;
        }
    }
}
}
