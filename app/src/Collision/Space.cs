/*
 * Static geometry queries that look around a pose for free space. findSafePosition searches rings
 * of points around a raised center for a spot where two probe rays fit. findSafeDirectionAngle
 * sweeps one or two sphere probes through growing angles until they pass unobstructed.
 * findEdgeDirection looks for directions where the ground drops away. The probes go through the
 * CollisionSystem singleton, plus one via.physics.System.resolvePenetration call, and no state is
 * kept between calls; the many overloads only fill in CollisionSystem.Filter.TerrainCheckDefault,
 * build a matrix from a bare position, or turn an angle into a quaternion before calling the mat4
 * versions that do the work.
 */
using System;
using System.Collections.Generic;
using via;

namespace app.Collision
{
internal static class Space
{
    /// <summary>
    /// Tests the segment against terrain first and then against the fixed press, and returns true
    /// when either test hits. Reassigning end does not affect the caller; shortening it to the
    /// terrain hit limits the press test to the part of the segment before that hit.
    /// </summary>
    private static bool castRayWithFixedPress(vec3 start, vec3 end, ref CollisionSystem.HitResult result, via.physics.FilterInfo filterTerrain)
    {
        var hitTerrain = SingletonBehavior<CollisionSystem>.Instance.castRay(start, end, ref result, filterTerrain, false);
        if(hitTerrain)
        {
            end = result.Position;
        }
        
        // The press cast gets the same result by ref, so a press hit it reports lies on the
        // shortened segment, nearer than any terrain hit.
        var hitPress = SingletonBehavior<CollisionSystem>.Instance.castRayFixedPress(start, end, ref result);
        
        if(!hitTerrain)
        {
            return hitPress;
        }
        // A terrain hit alone is enough to report true, whatever the press test returned.
        return true;
    }
    
    /// <summary>
    /// Same two-stage test as castRayWithFixedPress, but with a swept sphere.
    /// </summary>
    private static bool castSphereWithFixedPress(Sphere s, vec3 start, vec3 end, ref CollisionSystem.HitResult result, via.physics.FilterInfo filterTerrain)
    {
        var hitTerrain = SingletonBehavior<CollisionSystem>.Instance.castSphere(s, start, end, ref result, filterTerrain, false);
        if(hitTerrain)
        {
            end = result.Position;
        }
        
        // The press is tested with a sphere at the same center but 70% of the radius, e.g. radius
        // 0.5 gives 0.35, so the press probe is thinner than the terrain probe.
        var pressSphere = new Sphere(s.Center, s.Radius * 0.7f);
        var hitPress = SingletonBehavior<CollisionSystem>.Instance.castSphereFixedPress(pressSphere, start, end, ref result);
        
        if(!hitTerrain)
        {
            return hitPress;
        }
        return true;
    }
    
    /// <summary>
    /// Searches for a standing spot near org where both probe rays (offset0 and offset1 passed
    /// through MathEx.multiplyNormal with org) fit. It runs three rounds on rings of radius,
    /// 2·radius and 3·radius, refining the angle only around directions that were open in the
    /// previous round. It then picks the nearest accepted spot, breaking ties by smallest sideways
    /// offset. Returns org's position when the probes are already clear or no spot is found.
    /// </summary>
    public static vec3 findSafePosition(mat4 org, float radius, vec3 offset0, vec3 offset1, via.physics.FilterInfo filter, float debugDrawSec = -1.0f)
    {
        // exp2(n) returns 2^n by recursion; the delegate is declared first so the lambda can call
        // itself. It is only called with 0 to 2 here, giving 1, 2 and 4.
        var exp2 = default(Func<int, int>);
        exp2 = (no) =>
        {
            if(no == 0)
            {
                return 1;
            }
            return 2 * exp2(no - 1);
        };
    
        var up = MathEx.getAxisY(org);
        var front = MathEx.getAxisZ(org);
        var center = MathEx.getPosition(org);
        // Probes start one radius above the base position along org's Y axis.
        center += up * radius;
        
        var result0 = new CollisionSystem.HitResult();
        var result1 = new CollisionSystem.HitResult();
        var hit0 = false;
        var hit1 = false;
        
        var ray0 = MathEx.multiplyNormal(org, offset0);
        var ray1 = MathEx.multiplyNormal(org, offset1);
        var end0 = center + ray0;
        var end1 = center + ray1;
        
        // Initial check from the raised center: if neither probe hits, the current position
        // already fits and the search is skipped. hit0 is cast toward end1 and hit1 toward end0,
        // and only the pair of booleans is used here.
        hit0 = castRayWithFixedPress(center, end1, ref result0, filter);
        hit1 = castRayWithFixedPress(center, end0, ref result1, filter);
        if(!hit0 && !hit1)
        {
            return MathEx.getPosition(org);
        }
        
        // safeCandidateNumbers holds ring indices that were open in the last round,
        // safeSearchedNumbers holds the indices to test this round, and safePositions collects
        // every accepted spot from all rounds.
        var safeSearchedNumbers = new List<int>();
        var safeCandidateNumbers = new List<int>();
        var safePositions = new List<vec3>();
            
        // Seeds indices 0 and 1, which the index formula below reads as a two-step ring, so round
        // 0 ends up covering all four indices of its ring.
        for(int i = 0; i < 2; i++)
        {
            safeCandidateNumbers.Add(i);
        }
        
        for(var roopCount = 0; roopCount < 3; roopCount++)
        {
            // Round r uses roopNum = 4·2^r directions: 4, 8, then 16.
            var roopNum = 4 * exp2(roopCount);
            safeSearchedNumbers.Clear();
            foreach(var candiNo in safeCandidateNumbers)
            {
                for(var i = 0; i < 3; i++)
                {
                    // Index c at the previous resolution sits at 2c at the new one, so (2c - 1 +
                    // i) mod roopNum for i = 0..2 picks that direction and its two new neighbours.
                    // Adding roopNum before % keeps 2c - 1 = -1 from going negative. Example:
                    // round 0 with candidates {0, 1} yields 3, 0, 1 then 1, 2, 3, deduplicated to
                    // {3, 0, 1, 2}.
                    var reserchNo = (2 * candiNo - 1 + i + roopNum) % roopNum;
                    if(!safeSearchedNumbers.Contains(reserchNo))
                    {
                        safeSearchedNumbers.Add(reserchNo);
                    }
                }
            }

            // Ring radius grows each round: radius, 2·radius, 3·radius.
            var range = radius * (roopCount + 1);
        
            // Candidates are rebuilt from this round's open directions only, so a blocked
            // direction is never refined further.
            safeCandidateNumbers.Clear();
            foreach(var searchNo in safeSearchedNumbers)
            {
                // Angle of index searchNo out of roopNum, rotating org's Z axis about its up axis;
                // e.g. index 3 of 8 is 135 degrees.
                var rad = (float)(2.0 * Math.PI) * searchNo / roopNum;
                
                var rot = matrix.makeRotateAxis(up, rad);
                var dir = MathEx.multiply(rot, front);
                var standPos = center + dir * range;
                var result = new CollisionSystem.HitResult();
                
                // The stand point counts only if the straight path to it from the center is clear.
                // Such directions are kept for the next round even when the probes below reject
                // the spot.
                var hit = castRayWithFixedPress(center, standPos, ref result, filter);
                if(!hit)
                {
                    safeCandidateNumbers.Add(searchNo);
                    
                    // Both probe rays are recast from the stand point; result0 and result1 now
                    // hold these hits.
                    var test0 = standPos + ray0;
                    var test1 = standPos + ray1;
                    hit0 = castRayWithFixedPress(standPos, test0, ref result0, filter);
                    hit1 = castRayWithFixedPress(standPos, test1, ref result1, filter);
                    if(!hit0 && !hit1)
                    {
                        safePositions.Add(standPos);
                    }
                    else
                    {
                        // With exactly one probe blocked, the spot is moved by t0, the vector from
                        // the blocked probe's end back to its hit point. It is accepted if the
                        // other probe's end, moved the same way, is reachable from the unshifted
                        // stand point. Example: probe length 2 hit at 1.5 moves the spot 0.5 away
                        // from the obstacle. If both probes hit, the spot is dropped.
                        if(hit0 && !hit1)
                        {
                            var t0 = result0.Position - test0;
                            var moveCheckPoint = test1 + t0;
                            hit1 = castRayWithFixedPress(standPos, moveCheckPoint, ref result, filter);
                            if(!hit1)
                            {
                                safePositions.Add(standPos + t0);

                            }
                        }
                        else
                        if(!hit0 && hit1)
                        {
                            // Mirror case: only probe 1 is blocked, so the spot shifts by t1 and
                            // probe 0's shifted end is checked.
                            var t1 = result1.Position - test1;
                            var moveCheckPoint = test0 + t1;
                            hit0 = castRayWithFixedPress(standPos, moveCheckPoint, ref result, filter);
                            if(!hit0)
                            {
                                safePositions.Add(standPos + t1);
                            }
                        }
                    }
                }
            }
        }
        
        if(safePositions.Count > 0)
        {
            // First pass finds the smallest squared distance from the center over all accepted
            // spots, starting from a bound of 1000·1000.
            var distMin = 1000 * 1000.0f;
            foreach(var safe in safePositions)
            {
                var dist = MathEx.lengthSq(safe - center);
                if(dist < distMin)
                {
                    distMin = dist;
                }
            }
            
            var answer = vec3.Zero;
            var sumOffset = 1000 * 1000.0f;
            
            // Among spots within 0.001 of that minimum squared distance, the winner has the
            // smallest |x| after mapping by the inverse of the frame that MathEx.makeMatrixZY
            // builds from ray1's direction, up and center.
            var inv = MathEx.inverse(MathEx.makeMatrixZY(MathEx.normalize(ray1), up, center));
            foreach(var safe in safePositions)
            {
                var dist = MathEx.lengthSq(safe - center);
                
                if(dist <= distMin + 0.001f)
                {
                    var trs = MathEx.multiply(inv, safe);
                    if(math.fabsf(trs.x) < sumOffset)
                    {
                        sumOffset = math.fabsf(trs.x);
                        answer = safe;
                    }
                }
            }
                
            // The chosen spot is pushed out of overlap by via.physics.System.resolvePenetration
            // using a sphere of the probe radius; the moved center is used only when that call
            // returns true.
            var safeSphere = new Sphere(answer, radius);
            if(via.physics.System.resolvePenetration(ref safeSphere, filter))
            {
                answer = safeSphere.Center;
            }
            
            // 足元にめり込まないように、補正をかける
            answer -= up * radius;
            
            // The one-radius lift added to center has been taken off again, so answer sits at the
            // level of org's position.
            return answer;
        }
        // No spot passed in any round, so the position falls back to org's own.
        return MathEx.getPosition(org);
    }
    
    /// <summary>
    /// Same search with CollisionSystem.Filter.TerrainCheckDefault.
    /// </summary>
    public static vec3 findSafePosition(mat4 org, float radius, vec3 offset0, vec3 offset1, float debugDrawSec = -1.0f)
    {
        return findSafePosition(org, radius, offset0, offset1, CollisionSystem.Filter.TerrainCheckDefault, debugDrawSec);
    }
    
    public static vec3 findSafePosition(vec3 position, float radius, vec3 offset0, vec3 offset1, float debugDrawSec = -1.0f)
    {
        return findSafePosition(position, radius, offset0, offset1, CollisionSystem.Filter.TerrainCheckDefault, debugDrawSec);
    }
    
    /// <summary>
    /// Wraps position in matrix.makeTranslate, so up and front come from that matrix rather than
    /// from any caller orientation.
    /// </summary>
    public static vec3 findSafePosition(vec3 position, float radius, vec3 offset0, vec3 offset1, via.physics.FilterInfo filter, float debugDrawSec = -1.0f)
    {
        var mat = matrix.makeTranslate(position);
        return findSafePosition(mat, radius, offset0, offset1, filter, debugDrawSec);
    }

    /// <summary>
    /// Returns the angle in radians that rotates the offset probe so a sphere cast along it is
    /// unobstructed, sweeping up to half of spreadAngle to each side. flag stays true when the
    /// probe is already clear (returns 0) or a clear angle is found. It is set false when the sweep
    /// finds none, and then the angle whose hit lay farthest from the center is returned.
    /// </summary>
    public static float findSafeDirectionAngle(
        mat4 org, 
        float radius, 
        vec3 offset, 
        float spreadAngle, 
        via.physics.FilterInfo filter, 
        ref bool flag, 
        float debugDrawSec = -1.0f
    )
    {
        // If CollisionSystem.isPenetration reports true for radius at a point radius + 0.1 above
        // the base in world y, the probe radius falls back to 0.3 for the rest of the search.
        var tmp = MathEx.getPosition(org);
        tmp.y += radius + 0.1f;
        if(SingletonBehavior<CollisionSystem>.Instance.isPenetration(radius, tmp, filter))
        {
            radius = 0.3f;
        }
    
        flag = true;
        var up = MathEx.getAxisY(org);
        var center = MathEx.getPosition(org);
        // Casts start radius + 0.1 above the base along org's up axis.
        center += up * (radius + 0.1f);
        
        var sphere = new Sphere(vec3.Zero, radius);
        
        var ray = MathEx.multiplyNormal(org, offset);
        var end = center + ray;
        
        var result = new CollisionSystem.HitResult();
        var hit = castSphereWithFixedPress(sphere, center, end, ref result, filter);
        
        if(!hit)
        {
            return 0.0f;
        }
        
        // Squared distance to the hit along the unrotated probe; a swept angle replaces answerRad
        // only if its hit is farther than this.
        var longestLength = MathEx.lengthSq(result.Position - center);
        var answerRad = 0.0f;
        // The hit normal is flattened by dropping its world y, and the rotation axis is
        // perpendicular to both the probe and that flat normal. counterSign flips the returned
        // angle when the axis has a negative world Y component, so the sign refers to the axis
        // taken pointing up.
        var normal = result.Normal;
        normal.y = 0;
        var axis = MathEx.normalize(vector.cross(ray, normal));
        var counterSign = 1.0f;
        if(vector.dot(vec3.AxisY, axis) < 0)
        {
            counterSign = -1.0f;
        }
        
        // Sweep schedule: each of four passes takes up to eight steps of π/16. Passes 0 and 1
        // cover π/16..π/2, passes 2 and 3 add π/2 to cover 9π/16..π, and odd passes negate the
        // angle to turn the other way. A step at or beyond spreadSec is clamped to it and ends
        // that pass. Example: spreadAngle π/2 gives spreadSec π/4, so passes 0 and 1 stop at their
        // fourth step and passes 2 and 3 test only ±π/4.
        var spreadMax = math.PIDIV2;
        var roopMax = 8;
        var roopHalf = 2;
        var spreadSec = spreadAngle * 0.5f;
        var firstHit = false;
        var secondHit = false;
        for(var repeat = 0; repeat < 4; repeat++)
        {
            var isOverSearchEdge = false;
            
            for(var roop = 0; roop < roopMax; roop++)
            {
                // あたり判定を求めるために回転させる必要がある角度を激し
                var rad = (spreadMax / roopMax) * (roop + 1);
                {
                    // 回転するオフセットを足す
                    if(repeat >= roopHalf)
                    {
                        rad += spreadMax;
                    }
                    
                    // 指定した角度以上検索しない角度を超えた場合の対策
                    if(rad >= spreadSec)
                    {
                        rad = spreadSec;
                        isOverSearchEdge = true;
                    }
                    
                    // 回転方向を反転させる
                    if(repeat%2 == 1)
                    {
                        rad *= -1.0f;
                    }
                    
                    var rot = matrix.makeRotateAxis(axis, rad);
                    var dir = MathEx.multiplyNormal(rot, ray);
                    firstHit = castSphereWithFixedPress(sphere, center, center + dir, ref result, filter);
                    // A miss is confirmed by a second cast half a step back. Only if both miss is
                    // the full-step angle returned, with flag still true.
                    if(!firstHit)
                    {
                        {
                            // rad0 = π/16·(roop + 0.5), with the same offset, clamp and sign
                            // rules; e.g. roop 2 in pass 0 tests 2.5π/16, between the 2π/16 and
                            // 3π/16 steps.
                            var rad0 = spreadMax * ((float)(roop + 0.5)) / roopMax;
                            if(repeat >= roopHalf)
                            {
                                rad0 += spreadMax;
                            }
                            
                            if(rad0 >= spreadSec)
                            {
                                rad0 = spreadSec;
                                isOverSearchEdge = true;
                            }
                            
                            if(repeat % 2 == 1)
                            {
                                rad0 *= -1.0f;
                            }
                            
                            var rot0 = matrix.makeRotateAxis(axis, rad0);
                            var dir0 = MathEx.multiplyNormal(rot0, ray);
                            var result0 = new CollisionSystem.HitResult();
                            secondHit = castSphereWithFixedPress(sphere, center, center + dir0, ref result0, filter);
                            if(!secondHit)
                            {
                                return rad * counterSign;
                            }
                        }
                    }
                        
                    // While no clear angle is found, the angle whose hit lies farthest from the
                    // center becomes the fallback answer.
                    var nowLength = MathEx.lengthSq(result.Position - center);
                    
                    if(nowLength > longestLength)
                    {
                        longestLength = nowLength;
                        answerRad = rad;
                    }
                    
                    // A clamped step is the last one for this pass.
                    if(isOverSearchEdge)
                    {
                        break;
                    }
                }
            }
        }
        // Reached only when no pass found a clear angle.
        flag = false;
        
        return answerRad * counterSign;
    }
    
    /// <summary>
    /// Same sweep with CollisionSystem.Filter.TerrainCheckDefault.
    /// </summary>
    public static float findSafeDirectionAngle(mat4 org, float radius, vec3 offset, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirectionAngle(org, radius, offset, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static Quaternion findSafeDirection(mat4 mat, float radius, vec3 offset0, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirection(mat, radius, offset0, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    /// <summary>
    /// Passes the angle as the middle argument of quaternion.makeRotationRollPitchYaw with the
    /// other two zero; flag is passed through unchanged.
    /// </summary>
    public static Quaternion findSafeDirection(mat4 mat, float radius, vec3 offset0, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        var ans = findSafeDirectionAngle(mat, radius, offset0, spreadAngle, filter, ref flag, debugDrawSec);
        return quaternion.makeRotationRollPitchYaw(0.0f, ans, 0.0f);
    }
    
    public static Quaternion findSafeDirection(vec3 center, float radius, vec3 offset0, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirection(center, radius, offset0, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static Quaternion findSafeDirection(vec3 center, float radius, vec3 offset0, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        // Wraps center in matrix.makeTranslate before using the mat4 form.
        var mat = matrix.makeTranslate(center);
        return findSafeDirection(mat, radius, offset0, spreadAngle, filter, ref flag, debugDrawSec);
    }
    
    public static float findSafeDirectionAngle(vec3 center, float radius, vec3 offset0, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirectionAngle(center, radius, offset0, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static float findSafeDirectionAngle(vec3 center, float radius, vec3 offset0, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        var mat = matrix.makeTranslate(center);
        return findSafeDirectionAngle(mat, radius, offset0, spreadAngle, filter, ref flag, debugDrawSec);
    }

    /// <summary>
    /// Two-probe form of the sweep: offset0 and offset1 are rotated by the same angle, and both
    /// sphere casts must miss. When blocked, the angle kept is the one that leaves the widest
    /// squared gap between the two probes' hits or ends. Returns 0 with flag true when both probes
    /// are already clear.
    /// </summary>
    public static float findSafeDirectionAngle(mat4 org, float radius, vec3 offset0, vec3 offset1, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        var tmp = MathEx.getPosition(org);
        tmp.y += radius + 0.1f;
        if(SingletonBehavior<CollisionSystem>.Instance.isPenetration(radius, tmp, filter))
        {
            radius = 0.3f;
        }
    
        flag = true;
        var up = MathEx.getAxisY(org);
        var center = MathEx.getPosition(org);
        center += up * (radius + 0.1f);
        
        var sphere = new Sphere(vec3.Zero, radius);
        
        var ray0 = MathEx.multiplyNormal(org, offset0);
        var ray1 = MathEx.multiplyNormal(org, offset1);
        var end0 = center + ray0;
        var end1 = center + ray1;
        
        
        var result0 = new CollisionSystem.HitResult();
        var result1 = new CollisionSystem.HitResult();
        var hit0 = false;
        var hit1 = false;
        hit0 = castSphereWithFixedPress(sphere, center, end0, ref result0, filter);
        hit1 = castSphereWithFixedPress(sphere, center, end1, ref result1, filter);
        if(!hit0 && !hit1)
        {
            return 0.0f;
        }
        
        // Axis and normal come from probe 0 when it hit, otherwise from probe 1.
        var result = result1;
        var ray = ray1;
        if(hit0)
        {
            result = result0;
            ray = ray0;
        }
        
        // Starting gap: between the two hit points when both hit, otherwise between the hit point
        // and the other probe's unobstructed end.
        var longestLength = 0.0f;
        if(hit0 && hit1)
        {
            longestLength = MathEx.lengthSq(result0.Position - result1.Position);
        }
        else
        if(hit0)
        {
            longestLength = MathEx.lengthSq(result0.Position - end1);
        }
        else
        {
            longestLength = MathEx.lengthSq(result1.Position - end0);
        }
        var answerRad = 0.0f;
        
        // Unlike the single-probe version, the normal is flattened in org's local frame: it is
        // mapped through org's inverse, y is zeroed, and it is mapped back. counterSign is tested
        // against org's up rather than world Y.
        var worldNormal = result.Normal;
        var localNormal = MathEx.multiplyNormal(MathEx.inverse(org), worldNormal);
        localNormal.y = 0.0f;
        worldNormal = MathEx.multiplyNormal(org, localNormal);
        
        var axis = MathEx.normalize(vector.cross(ray, worldNormal));
        var counterSign = 1.0f;
        if(vector.dot(up, axis) < 0)
        {
            counterSign = -1.0f;
        }
        
        var spreadMax = math.PIDIV2;
        var roopMax = 8;
        var roopHalf = 2;
        var spreadSec = spreadAngle * 0.5f;
        for(var repeat = 0; repeat < 4; repeat++)
        {
            var isOverSearchEdge = false;
            
            for(var roop = 0; roop < roopMax; roop++)
            {
                var rad = (spreadMax / roopMax) * (roop + 1);
                {
                    if(repeat >= roopHalf)
                    {
                        rad += spreadMax;
                    }
                    
                    if(rad >= spreadSec)
                    {
                        rad = spreadSec;
                        isOverSearchEdge = true;
                    }
                    
                    if(repeat%2 == 1)
                    {
                        rad *= -1.0f;
                    }
                    
                    // One rotation is applied to both probes so they keep their relative layout.
                    var rot = matrix.makeRotateAxis(axis, rad);
                    var dir0 = MathEx.multiplyNormal(rot, ray0);
                    var dir1 = MathEx.multiplyNormal(rot, ray1);
                    hit0 = castSphereWithFixedPress(sphere, center, center + dir0, ref result0, filter);
                    hit1 = castSphereWithFixedPress(sphere, center, center + dir1, ref result1, filter);
                    if(!hit0 && !hit1)
                    {
                        
                        {
                            // Half-step confirmation as in the single-probe version, on both
                            // probes; checkResult is shared since only the booleans are read.
                            var rad0 = spreadMax * ((float)(roop + 0.5)) / roopMax;
                            if(repeat >= roopHalf)
                            {
                                rad0 += spreadMax;
                            }
                            
                            if(rad0 >= spreadSec)
                            {
                                rad0 = spreadSec;
                                isOverSearchEdge = true;
                            }
                            
                            if(repeat % 2 == 1)
                            {
                                rad0 *= -1.0f;
                            }
                            
                            var rot0 = matrix.makeRotateAxis(axis, rad0);
                            var dir00 = MathEx.multiplyNormal(rot0, ray0);
                            var dir01 = MathEx.multiplyNormal(rot0, ray1);
                            var checkResult = new CollisionSystem.HitResult();
                            var hit00 = castSphereWithFixedPress(sphere, center, center + dir00, ref checkResult, filter);
                            var hit01 = castSphereWithFixedPress(sphere, center, center + dir01, ref checkResult, filter);
                            if(!hit00 && !hit01)
                            {
                                // Returns the full-step angle rad, not rad0.
                                return rad * counterSign;
                            }
                        }
                    }
                        
                    // Gap measured like the starting gap; when both probes missed but the
                    // half-step check failed, it is the distance between the two rotated ends.
                    var nowLength = 0.0f;
                    if(hit0 && hit1)
                    {
                        nowLength = MathEx.lengthSq(result0.Position - result1.Position);
                    }
                    else
                    if(hit0)
                    {
                        nowLength = MathEx.lengthSq(result0.Position - (center + dir1));
                    }
                    else
                    if(hit1)
                    {
                        nowLength = MathEx.lengthSq(result1.Position - (center + dir0));
                    }
                    else
                    {
                        nowLength = MathEx.lengthSq((center + dir0) - (center + dir1));
                    }
                    
                    if(nowLength > longestLength)
                    {
                        longestLength = nowLength;
                        answerRad = rad;
                    }
                    
                    if(isOverSearchEdge)
                    {
                        break;
                    }
                }
            }
        }
        // No pass found a clear angle.
        flag = false;
        
        return answerRad * counterSign;
    }
    
    public static float findSafeDirectionAngle(mat4 org, float radius, vec3 offset0, vec3 offset1, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirectionAngle(org, radius, offset0, offset1, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static Quaternion findSafeDirection(mat4 mat, float radius, vec3 offset0, vec3 offset1, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        // Angle to quaternion as in the single-probe overload.
        var ans = findSafeDirectionAngle(mat, radius, offset0, offset1, spreadAngle, filter, ref flag, debugDrawSec);
        return quaternion.makeRotationRollPitchYaw(0.0f, ans, 0.0f);
    }
    
    public static Quaternion findSafeDirection(mat4 mat, float radius, vec3 offset0, vec3 offset1, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirection(mat, radius, offset0, offset1, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static Quaternion findSafeDirection(vec3 center, float radius, vec3 ray0, vec3 ray1, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        // Translation-matrix wrapper; ray0 and ray1 are used as offsets through that matrix.
        var mat = matrix.makeTranslate(center);
        return findSafeDirection(mat, radius, ray0, ray1, spreadAngle, filter, ref flag, debugDrawSec);
    }
    
    public static Quaternion findSafeDirection(vec3 center, float radius, vec3 ray0, vec3 ray1, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirection(center, radius, ray0, ray1, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }
    
    public static float findSafeDirectionAngle(vec3 center, float radius, vec3 ray0, vec3 ray1, float spreadAngle, via.physics.FilterInfo filter, ref bool flag, float debugDrawSec = -1.0f)
    {
        var mat = matrix.makeTranslate(center);
        return findSafeDirectionAngle(mat, radius, ray0, ray1, spreadAngle, filter, ref flag, debugDrawSec);
    }
    
    public static float findSafeDirectionAngle(vec3 center, float radius, vec3 ray0, vec3 ray1, float spreadAngle, ref bool flag, float debugDrawSec = -1.0f)
    {
        return findSafeDirectionAngle(center, radius, ray0, ray1, spreadAngle, CollisionSystem.Filter.TerrainCheckDefault, ref flag, debugDrawSec);
    }

    /// <summary>
    /// Looks for nearby drop-offs. It casts div horizontal rays of length radius around world Y
    /// from just above position, and for each unblocked ray probes straight down by below from its
    /// end at position's height. Ends without ground in that probe are averaged into answerPoint,
    /// and the result is the vector from position toward that point, rescaled to the mean
    /// side-probe distance when any side probe hit. Returns vec3.Zero when no direction is an edge
    /// or div ≤ 0.
    /// </summary>
    public static vec3 findEdgeDirection(vec3 position, float radius, float below, int div, via.physics.FilterInfo filter, float debugDrawSec = -1.0f)
    {
        var baseY = position.y;
        var answerPoint = vec3.Zero;
        var hitNum = 0;
        
        var start = position;
        // Horizontal rays start 0.05 above position.
        start.y += 0.05f;
        
        {
            var hit = new CollisionSystem.HitResult();
            for(var i = 0; i < div; i++)
            {
                // Directions are evenly spaced; div = 8 gives 45-degree steps from the world Z
                // axis.
                var rad = 2.0f * math.PI * i / div;
                var rot = matrix.makeRotateY(rad);
                var dir = MathEx.multiply(rot, vec3.AxisZ);
                var end = start + dir * radius;

                // A blocked horizontal ray means something stands that way, so that direction is
                // not an edge and is skipped.
                if(SingletonBehavior<CollisionSystem>.Instance.castRay(start, end, filter, false))
                {
                    continue;
                }
                
                end.y = baseY;
                
                var below0 = end - vec3.AxisY * below;
                var isEdge = true;
                if(SingletonBehavior<CollisionSystem>.Instance.castRay(end, below0, ref hit, filter, false))
                {
                    // The probe only spans baseY down to baseY - below, so a hit there clears
                    // isEdge; an edge is a direction with no ground within below.
                    if(hit.Position.y + below >= baseY)
                    {
                        isEdge = false;
                    }
                }
                
                if(isEdge)
                {
                    answerPoint += end;
                    hitNum++;
                }
            }
        }
        if(hitNum == 0)
        {
            return vec3.Zero;
        }

        // Average of the edge ends; its y equals baseY because every end was set to it, so ansDir
        // below is horizontal.
        answerPoint /= hitNum;
        
        {
            // Side probes run at heights that bisect position.y..position.y - below. Round 0 tests
            // the midpoint; the midpoints are then inserted into yList so round 1 tests the
            // quarter points. Example: below = 1 gives y - 0.5, then y - 0.25 and y - 0.75.
            var yList = new List<float>();
            yList.Add(position.y);
            yList.Add(position.y - below);
            var roopList = new List<float>();
            
            var ansLength = 0.0f;
            var ansHitNum = 0;
            for(var r = 0; r < 2; r++)
            {
                roopList.Clear();
                for(int i = 0; i < yList.Count - 1; i++)
                {
                    var s = yList[i];
                    var e = yList[i + 1];
                    roopList.Add((s + e) * 0.5f);
                }
                var dirV = answerPoint;
                var posV = position;
                
                foreach(var roopy in roopList)
                {
                    var y = (float)roopy;
                    dirV.y = y;
                    posV.y = y;
                    var hit = new CollisionSystem.HitResult();
                    // Each side probe runs horizontally from the averaged edge point back toward
                    // position at that height; a hit adds its distance from position's column.
                    if(SingletonBehavior<CollisionSystem>.Instance.castRay(dirV, posV, ref hit, filter, false))
                    {
                        ansLength += MathEx.length(hit.Position - posV);
                        ansHitNum++;
                    }
                }
                
                // Inserting from the last midpoint backwards keeps lower indices valid, so each
                // midpoint lands right after its upper bound.
                for(var i = roopList.Count - 1; i >= 0; i--)
                {
                    yList.Insert(i + 1, roopList[i]);
                }
            }
            
            var ansDir = answerPoint - position;
            // With no side hits, the vector keeps the full distance to the averaged edge point.
            if(ansHitNum > 0)
            {
                ansLength /= ansHitNum;
                ansDir = vector.setLength(ansDir, ansLength);
            }
            return ansDir;
        }

    }
}


}
