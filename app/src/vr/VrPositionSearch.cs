/*
 * Estimates how far a search ray reaches from a position. A ray is cast against effect colliders,
 * and if it misses, the end point falls back to maxDistance along the VR camera root's negative Z.
 * The segment from the camera root to that point is then checked against Havok geometry and then
 * against damage colliders, and each hit moves the end point. The result is the distance from the
 * given position to the final point.
 */
using System.Collections.Generic;
using via;
using app.Collision;
using app.Havok;
using via.havok;

namespace app.vr
{
    public static class VrPositionSearch
    {
        public static float searchDistance(vec3 position, vec3 direction, float maxDistance)
        {
            vec3 result = vec3.Zero;
            GameObject goCam = VrServiceBase<VrCameraService>.Instance.BinocularEyes.Root;
            bool hit = checkEffect(position, direction, maxDistance, ref result);

            // エフェクトに当たらなければ最大距離まで飛ばす
            if (!hit)
            {
                // The fallback starts at the camera root and uses its -Z axis, not position and
                // direction.
                result = goCam.Transform.Position - (goCam.Transform.AxisZ * maxDistance);
            }

            // 行列計算でOBJ下にあり当たり判定なしのランディング地点(ハボックで拾う)
            checkHavok(goCam.Transform.Position, result, ref result);

            // ダメージ(遠隔攻撃)
            checkDamage(goCam.Transform.Position, result, ref result);

            // Measured from position, although the later ray checks start at the camera root.
            return MathEx.length(result - position);
        }

        #region CollisionList

        static bool checkEffect(vec3 start, vec3 dir, float distance, ref vec3 resultPosition)
        {
            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            if (!SingletonBehavior<CollisionSystem>.Instance.castRay(start, dir, distance, ref hitResult, CollisionSystem.Filter.EffectCheckBullet))
                return false;

            resultPosition = hitResult.Position;
            return true;
        }

        static bool checkHavok(vec3 start, vec3 end, ref vec3 resultPosition)
        {
            CastRayResult result = new CastRayResult();
            // All filter bits are set. On a hit, the first contact point becomes the new end
            // point.
            if (SingletonBehavior<HavokSystem>.Instance.castRay(start, end, ref result, 0xFFFFFFFF))
            {
                for (uint i = 0; i < result.NumContactPoint; i++)
                {
                    ContactPoint p = result.getContactPoint(i);
                }
                resultPosition = result.getContactPoint(0).Position;
                return true;
            }
            return false;
        }

        static bool checkDamage(vec3 start, vec3 end, ref vec3 resultPosition)
        {
            List < CollisionSystem.HitResult > hitResults = new List<CollisionSystem.HitResult>();
            if (!SingletonBehavior<CollisionSystem>.Instance.castRay(start, end, hitResults, CollisionSystem.Filter.DamageCheckDefault))
            {
                return false;
            }

            // Takes the first hit that is neither tagged Player nor an attack collider at
            // SystemQuery priority. The method returns true whenever the cast hits anything, even
            // if every hit was skipped and resultPosition is unchanged.
            foreach (CollisionSystem.HitResult hitResult in hitResults)
            {
                if (hitResult.GameObject.Tag == "Player")
                {
                    continue;
                }

                var rsc = hitResult.Collidable.UserData as via.physics.RequestSetColliderUserData;
                if(rsc != null)
                {
                    var attackUserData = rsc.ParentUserData as app.Collision.AttackUserData;

                    if (attackUserData != null)
                    {
                        if (attackUserData.Priority == app.Collision.ContactBaseUserData.PriorityLevel.SystemQuery)
                            continue;
                    }
                }

                resultPosition = hitResult.Position;
                break;
            }

            return true;
        }

        #endregion
    }
}
