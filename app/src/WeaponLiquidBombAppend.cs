/*
 * Works out where a liquid bomb can be stuck and places it there. isUsable casts rays from the
 * user's camera and, when it finds a valid surface, caches the target transform and a local
 * position and rotation on it. use reads that cache to spawn the bomb through ShellManager.
 * Because use consumes the target found by isUsable, isUsable must succeed first in the same use
 * sequence.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;
using static app.Collision.CollisionSystem;

namespace app
{
    /// <summary>
    /// 液体爆弾
    /// </summary>
    public class WeaponLiquidBombAppend : DoomsBehavior, IWeaponItemUsable
    {
        /// <summary>
        /// 使用可能な距離（メートル）
        /// </summary>
        [DescriptionAttribute("設置可能な距離（メートル）"), DataMemberAttribute]
        private float DistanceThreshold = 3.0f;

        /// <summary>
        /// 設置対象のTransform
        /// </summary>
        private Transform UseTargetTransform = null;

        /// <summary>
        /// 設置対象のJoint
        /// </summary>
        private Joint UseTargetJoint = null;

        /// <summary>
        /// 設置物のローカル座標
        /// </summary>
        private vec3 UseTargetLocalPosition = vec3.Zero;

        /// <summary>
        /// 設置物のローカル姿勢
        /// </summary>
        private Quaternion UseTargetLocalRotation = Quaternion.Identity;

        /// <summary>
        /// 使用可能か
        /// </summary>
        public bool isUsable(GameObject user)
        {
            PlayerCamera playerCam = user.getComponent<PlayerCamera>();
            if(playerCam == null)
            {
                return false;
            }

            Ray ray = playerCam.shootRay;
            vec3 rayStart = ray.from;
            // The ray covers DistanceThreshold along the camera direction; with 3.0 and a unit
            // direction, it ends 3 m ahead.
            vec3 rayEnd = rayStart + ray.dir * DistanceThreshold;
            bool isTargetSetted = false;
            bool isHit;

            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.EffectCheckBullet, false);
            if(isHit)
            {
                isTargetSetted = true;
                // A hit with the bullet-effect filter shortens the segment, so the second cast
                // cannot find anything behind it; e.g. a hit at 1.2 m limits the second cast to
                // 1.2 m.
                rayEnd = hitResult.Position;
            }

            List<HitResult> hitResultList = new List<HitResult>();
            // The second cast collects every hit and takes the first one that is not tagged
            // Player. This keeps the user's own body from counting as a target. If every hit is
            // the player, the first cast's result is kept.
            isHit = SingletonBehavior<CollisionSystem>.Instance.castRay(rayStart, rayEnd,hitResultList, CollisionSystem.Filter.PressCheckDefault, false);
            if (isHit)
            {
                foreach (HitResult result in hitResultList)
                {
                    if (result.GameObject.Tag != "Player")
                    {
                        isTargetSetted = true;
                        hitResult = result;

                        break;
                    }
                }
            }

            if (!isTargetSetted)
            {
                return false;
            }

            switch (hitResult.Plane)
            {
                // Walls accept a bomb only on an Enemy whose status allows it; other walls are
                // rejected.
                case CollisionSystem.HitResult.PlaneType.Wall:
                    //敵は頭の可能性があり設置不可な場合がある
                    if (hitResult.GameObject.Tag == "Enemy")
                    {
                        EnemyStatus targetEnemyStatus = hitResult.GameObject.getComponent<EnemyStatus>();
                        if (targetEnemyStatus == null || !targetEnemyStatus.canSetupBomb)
                        {
                            return false;
                        }
                        // An allowed enemy then takes the same placement path as ground.
                        goto case CollisionSystem.HitResult.PlaneType.Ground;
                    }
                    return false;
                case CollisionSystem.HitResult.PlaneType.Ground:
                case CollisionSystem.HitResult.PlaneType.Slope:
                    {
                        UseTargetTransform = hitResult.GameObject.Transform;
                        UseTargetJoint = null;
                        // The hit point is converted into the target's local space so the bomb
                        // follows the target as it moves.
                        mat4 invMat = MathEx.inverse(UseTargetTransform.WorldMatrix);
                        UseTargetLocalPosition = MathEx.multiply(invMat, hitResult.Position);
                        // The rotation turns the bomb's up axis (Y) onto the surface normal in
                        // world space, then brings it into the target's local space with the
                        // inverse matrix's rotation.
                        UseTargetLocalRotation = MathEx.getRotation(invMat) * quaternion.makeRotationArc(vec3.AxisY, hitResult.Normal);
                        return true;
                    }
            }

            // Plane types with no case here are not placeable.
            return false;
        }

        /// <summary>
        /// 使用
        /// </summary>
        public bool use(GameObject user)
        {
            // Without a ShellManager nothing is created and use reports failure.
            if (SingletonBehavior<ShellManager>.Instance != null)
            {
                if (UseTargetJoint != null)
                {
                    SingletonBehavior<ShellManager>.Instance.createBomb(user, UseTargetJoint, UseTargetLocalPosition, UseTargetLocalRotation);
                }
                else
                {
                    SingletonBehavior<ShellManager>.Instance.createBomb(user, UseTargetTransform, UseTargetLocalPosition, UseTargetLocalRotation);
                }
                // When the target is an enemy, its action controller is told a bomb was set.
                if (UseTargetTransform.GameObject.Tag == "Enemy")
                {
                    //爆弾設置は、敵を操作不能にする
                    EnemyActionController enemyActionController = UseTargetTransform.GameObject.getComponent<EnemyActionController>();
                    if (enemyActionController != null)
                    {
                        enemyActionController.setupBomb();
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
