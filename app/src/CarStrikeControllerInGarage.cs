/*
 * Routes strike results for the garage car to the CarInGarage component on the same object. Each
 * strike path (a single record, a record list or an unmanaged info list) calls the base handler
 * first and then processStrike for each item. processStrike reports player and enemy hits to the
 * car by object group. For other objects it either activates a FixedRigidBodyActivator or revives
 * a RigidBodyDynamics flagged IsSkipOnContact and then turns off that object's press layer,
 * colliders and AI map effector. doAwake must run before any strike, since it fetches the car
 * component and sets this object as attack owner.
 */
using System.Collections.Generic;
using via;
using app.Havok;

namespace app
{
    /// <summary>
    /// ガレージ用のCarStrikeController.
    ///
    /// 当たり判定を処理する。
    /// </summary>
    public class CarStrikeControllerInGarage : StrikeController
    {
        #region DoomsBehaviorクラスのワンパターン

        /// <summary>
        /// Set in doAwake; every player and enemy hit is reported through it.
        /// </summary>
        private CarInGarage Driver;
        #endregion

        #region DoomsBehaviorクラスのワンパターン
        protected override void doAwake()
        {
            base.doAwake();

            Driver = GameObject.
                getComponent<CarInGarage>();

            // AttackOwner
            app.Collision.HitController hitCtrl = GameObject.
                getComponent<app.Collision.HitController>();
            hitCtrl.setAttackOwner(GameObject);
        }
        #endregion

        #region StrikeControllerから呼び出されるお約束メソッド
        protected override void doStrikeDamaged(StrikeRecord record)
        {
            base.doStrikeDamaged(record);

            processStrike(record.StrikeInfo);
        }

        protected override void doStrikeDamagedByList(List<StrikeRecord> recordList)
        {
            // すべてのRecordDataがここに来る
            base.doStrikeDamagedByList(recordList);

            // 各個人の仕事だけを分担する
            foreach(StrikeRecord record in recordList)
            {
                processStrike(record.StrikeInfo);
            }
        }

        protected override void doStrikeUnManagedByList(List<app.Collision.HitController.StrikeInfo> infos)
        {
            base.doStrikeUnManagedByList(infos);

            foreach(app.Collision.HitController.StrikeInfo info in infos)
            {
                processStrike(info);
            }
        }

        // PressGroup間で当たったと確定したときの処理
        private void processStrike(app.Collision.HitController.StrikeInfo info)
        {
            // The group comes from the object's ObjectID; an object without one falls through to
            // the prop branch.
            if(isSameGroup(info.DamageGameObject, Group.Player))
            {
                Driver.notifyHitPlayer(info.DamageGameObject);
            }

            else if(isSameGroup(info.DamageGameObject, Group.Enemy))
            {
                Driver.notifyHitEnemy(info.DamageGameObject);
            }

            else
            {
                // PressGroupに属さない。
                // Propなど。

                // 壊れるタイプのやつならば衝突したことを通知
                FixedRigidBodyActivator fixedRigidBodyActivator =
                    info.DamageGameObject.getComponent<FixedRigidBodyActivator>();
                // A breakable fixed body is only activated, and the return skips the dynamics
                // check even if both components are present.
                if(fixedRigidBodyActivator != null)
                {
                    fixedRigidBodyActivator.activate();
                    return;
                }

                RigidBodyDynamics rigidBodyDynamics = info.DamageGameObject.
                    getComponent<RigidBodyDynamics>();
                // Only a body flagged IsSkipOnContact is revived; clearing the flag first makes
                // later strikes on the same object skip this branch.
                if(rigidBodyDynamics != null &&
                   rigidBodyDynamics.IsSkipOnContact)
                {
                    // ダミーのRigidBodyDynamicsだった。
                    // 生き返らせる。

                    // フラグをfalseに戻す
                    rigidBodyDynamics.IsSkipOnContact = false;

                    // 復活処理
                    rigidBodyDynamics.startActivate();

                    // 押し判定レイヤーを無効にする
                    app.Collision.HitController hitController =
                        info.DamageGameObject.getComponent<app.Collision.HitController>();
                    if(hitController != null)
                    {
                        // After revival the object no longer takes press, collider or AI map hits;
                        // each component is optional, and a missing one is skipped.
                        hitController.disableLayer(
                            app.Collision.CollisionSystem.Layer.Press);
                    }

                    // コライダーを無効にする
                    via.physics.Colliders colliders =
                        info.DamageGameObject.getComponent<via.physics.Colliders>();
                    if(colliders != null)
                    {
                        colliders.Enabled = false;
                    }

                    // AIからの当たり判定を無効にする
                    app.AI.AIMapEffectorController aiEffector =
                        info.DamageGameObject.getComponent<app.AI.AIMapEffectorController>();
                    if(aiEffector != null)
                    {
                        aiEffector.setEnabled(false, false);
                    }
                }
            }
        }

        private bool isSameGroup(GameObject obj, Group group)
        {
            ObjectID id = ObjectManager.findObjectID(obj);
            // False when the object has no ObjectID.
            return id != null && id.group == group;
        }
        #endregion
    }
}
