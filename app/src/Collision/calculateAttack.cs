/*
 * Reduces each attack collider's raw hit list on this object to the hits that actually apply, and
 * appends them to the HitController's AttackList for the damage pass. For every attack it drops
 * hits on SystemQuery damage shapes, sorts the rest by squared distance and cuts the list after
 * the first BulletProof shape. It then keeps one hit per damaged GameObject, chosen by shape
 * priority and then distance, except for AllPartsHit shapes. A counter on the HitController caps
 * how many non-HitThrough hits a bullet registers. SystemQuery attacks go through procQuery
 * instead, which stores the nearest contact point in the attack's QueryHit.
 */
namespace app.Collision;

using System;
using System.Collections.Generic;
using via;
using via.attribute;

/// <summary>
/// コンポーネント:[コンテンツ]攻撃判定システム
/// </summary>
[UpdateOrder(-90)]
[Browsable(false)]
public class CalculateAttack : DoomsBehavior
{
    /// <summary>
    /// Looked up once in doAwake; calculate returns immediately when the object has none.
    /// </summary>
    private HitController HitController;

    /// <summary>
    /// Scratch lists reused from one attack to the next. AttackAllList holds the filtered, sorted
    /// hits and AttackTopList the chosen hit per object; both are cleared before each attack is
    /// processed.
    /// </summary>
    private List<HitInfo> AttackAllList = new List<HitInfo>();
    private List<HitInfo> AttackTopList = new List<HitInfo>();

    protected override void doAwake()
    {
        base.doAwake();
        HitController = GameObject.getComponent<HitController>();
    }

    public override void update()
    {
        // calculate is also called from AttackManager.batch, outside this update.
        calculate();
    }

    public void calculate()
    {
        if (HitController == null)
        {
            return;
        }

        //登録された全ての攻撃判定リストを解析する
        for (int attackIndex = 0; attackIndex < HitController.getAttackListCount(); attackIndex++)
        {
            var attackData = HitController.getAttackList(attackIndex);
            // Query attacks add nothing to AttackList; they only fill the attack's QueryHit.
            if (attackData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
            {
                //特殊処理
                procQuery(attackData);
                continue;
            }

            //リストを消す
            AttackAllList.Clear();

            //最近距離から開始する
            //いずれ使用タイプをindex指定する可能性があるから全列挙[getHitList()]
            for (int hitIndex = 0; hitIndex < attackData.getHitListCount(); hitIndex++)
            {
                var hitInfo = attackData.getHitList(hitIndex);

                //検出用[ç]には骨などがあり利用頻度が少なさそうなので対象から除外する。むやみに増やすと最終的にメモリ圧迫する
                if (hitInfo.DamageUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                {
                    continue;
                }

                AttackAllList.Add(hitInfo);
            }

            //すべてのヒット結果を距離でソート
            AttackAllList.Sort(new Comparison<HitInfo>((HitInfo a, HitInfo b) =>
            {
                // Ascending DistanceSq: hits at 4.0, 0.25 and 1.0 end up as 0.25, 1.0, 4.0.
                // List.Sort is not stable, so hits at equal distance may swap places.
                return a.DistanceSq.CompareTo(b.DistanceSq);
            }));

            //装甲属性がある場合はそこまで
            for (int hitIndex = 0; hitIndex < AttackAllList.Count; hitIndex++)
            {
                var hitInfo = AttackAllList[hitIndex];
                // Example: for sorted hits [A, B(BulletProof), C], hitIndex is 1, so Count - 2 = 1
                // entry is removed, leaving [A, B]. The bulletproof shape still takes the hit, but
                // nothing behind it does.
                if (hitInfo.DamageUserData.isAttribute(DamageUserData.Attribute.BulletProof))
                {
                    //自分！！も含めて整理したいのでカウントは+1して削除
                    AttackAllList.RemoveRange(hitIndex + 1, AttackAllList.Count - (hitIndex + 1));
                    break;
                }
            }

            //同一[GameObject]の当たるべき部分を判定
            //部分ダメージにしている理由はダメージリアクション(ノックバックやヘイド)を最遠ではなく着弾点から向かって発生するようにしたいため
            //もし最遠判定にした場合、立方体の大きな当たり判定と小さな当たり判定があった時に距離が1cmでも大きいほうが判定取ってしまい小さい当たり判定以下のアタリ判定になってしまう
            //理由その２は武器を拾って小さい彫刻を壊すと大きい本体も補正でノックバックをくらってしまう
            AttackTopList.Clear();
            for (int hitIndex = 0; hitIndex < AttackAllList.Count; hitIndex++)
            {
                var hitInfo = AttackAllList[hitIndex];

                //Scene特殊属性ならShape検査は行わない
                bool endSearch = false;
                // AllPartsHit shapes skip the per-object search and are always appended, even when
                // their object already has an entry.
                if (hitInfo.DamageUserData.isAttribute(DamageUserData.Attribute.AllPartsHit) == false)
                {
                    for (int tempIndex = 0; tempIndex < AttackTopList.Count; tempIndex++)
                    {
                        var tempHitInfo = AttackTopList[tempIndex];
                        // Replacement rule: if either collider has no ShapeUserData, the nearer
                        // hit wins; otherwise the higher shape Priority wins and ties fall back to
                        // distance. Because AttackAllList is sorted ascending, a later hit is
                        // never nearer, so the distance test only replaces an entry on an exact
                        // tie.
                        if (hitInfo.DamageGameObject == tempHitInfo.DamageGameObject)
                        {
                            via.physics.Collider collider_a = hitInfo.DamageCollidable as via.physics.Collider;
                            var shapeUserDataA = collider_a.UserData as app.Collision.ShapeUserData;
                            via.physics.Collider collider_b = tempHitInfo.DamageCollidable as via.physics.Collider;
                            var shapeUserDataB = collider_b.UserData as app.Collision.ShapeUserData;
                            if (shapeUserDataA == null || shapeUserDataB == null)
                            {
                                if (hitInfo.DistanceSq <= tempHitInfo.DistanceSq)
                                {
                                    AttackTopList[tempIndex] = hitInfo;
                                }
                            }
                            else
                            {
                                if (shapeUserDataA.Priority > shapeUserDataB.Priority)
                                {
                                    AttackTopList[tempIndex] = hitInfo;
                                }
                                else if (shapeUserDataA.Priority == shapeUserDataB.Priority)
                                {
                                    if (hitInfo.DistanceSq <= tempHitInfo.DistanceSq)
                                    {
                                        AttackTopList[tempIndex] = hitInfo;
                                    }
                                }
                            }
                            // Once an entry for the object is found, the hit is either merged into
                            // it or dropped; it is never added as a second entry.
                            endSearch = true;
                            break;
                        }
                    }
                }

                if (endSearch == false)
                {
                    AttackTopList.Add(hitInfo);
                }
            }

            // BulletHitNum is a remaining-hit budget kept on the HitController, so it carries over
            // to later attacks in the same call. At zero or below when an attack starts, no limit
            // applies to that attack. Example with a budget of 2 and hits [normal, HitThrough,
            // normal, normal]: 2 becomes 1, the HitThrough hit costs nothing, 1 becomes 0 and the
            // loop stops, so three hits are added.
            bool hitThroughFlag = HitController.BulletHitNum > 0;
            //判定内でダメージを受けられるアタリを登録していく
            foreach (var tempHitInfo in AttackTopList)
            {
                //local変数だと受け取られない 多分中身も受け取られていないのでちゃんとgetしておく
                tempHitInfo.getJointInfo();
                // Each hit is added before the budget is charged, so the hit that uses up the
                // budget is still kept.
                HitController.AttackList.Add(tempHitInfo);
                if (hitThroughFlag)
                {
                    if (tempHitInfo.DamageUserData.isAttribute(DamageUserData.Attribute.HitThrough) == false)
                    {
                        //ループゴールまで向かわせないため否定条件
                        if (--HitController.BulletHitNum <= 0)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans each non-query, non-SkipHitStop hit of a query attack and intersects the attack
    /// shape's lines with the damage shape. It keeps the intersection closest to its line start
    /// across all hits and lines. The winner's object, joint, offsets and line ratio are written
    /// into attackData.QueryHit. IsActive is cleared first, so it stays false when nothing is
    /// found.
    /// </summary>
    private void procQuery(AttackUserData attackData)
    {
        vec3 minPoint = vec3.Zero;
        // Starting squared distance: any intersection closer than sqrt(1000000) = 1000 units
        // replaces it.
        float minDist = 1000000;

        //データ取得
        HitInfo queryHit = attackData.QueryHit;
        queryHit.IsActive = false;

        for (int hitIndex = 0; hitIndex < attackData.getHitListCount(); hitIndex++)
        {
            var hitInfo = attackData.getHitList(hitIndex);

            if (hitInfo.DamageUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
            {
                continue;
            }

            //Scene特殊属性ならQuery検査は行わない
            if (hitInfo.DamageUserData.isAttribute(DamageUserData.Attribute.SkipHitStop))
            {
                continue;
            }

            var lineList = Shape.calcLine(hitInfo.AttackCollidable, 0.0f, 0.0f);
            var attackGameObject = hitInfo.AttackCollidable.GameObject;
            // AttackOffsetA is the line end expressed in the space of the parent joint named by
            // ParentJoint. It stays zero when there is no parent transform or no such joint.
            var attackTransform = attackGameObject.Transform.Parent;
            vec3 jointOffset = vec3.Zero;

            foreach (var line in lineList)
            {
                //Shapeに設定がなくても[GameObject]にJoint設定が入っているならShapeの[GameObject]のJointいじる
                if (attackTransform)
                {
                    via.Joint joint = attackTransform.getJointByName(attackGameObject.Transform.ParentJoint);
                    if (joint != null)
                    {
                        jointOffset = MathEx.multiply(MathEx.inverse(joint.WorldMatrix), line.end);
                    }
                }

                vec3 atackPoint = vec3.Zero;
                if (Shape.find(hitInfo.DamageCollidable, line, ref atackPoint) == true)
                {
                    float dist = MathEx.lengthSq(atackPoint - line.start);
                    if (dist < minDist)
                    {
                        minDist = dist;
                        minPoint = atackPoint;

                        //ダメージを受けた部分のTransform
                        var dammageCollider = hitInfo.DamageCollidable as via.physics.Collider;
                        // An empty JointNameA means the damage collider is not bound to a joint,
                        // so DamageOffsetA later stays in world space.
                        if (dammageCollider.JointNameA != "")
                        {
                            queryHit.DamageJointA = hitInfo.DamageGameObject.Transform.getJointByName(dammageCollider.JointNameA);
                        }
                        else
                        {
                            queryHit.DamageJointA = null;
                        }
                        queryHit.IsActive = true;
                        queryHit.AttackOffsetA = jointOffset;
                        queryHit.DamageGameObject = hitInfo.DamageGameObject;

                        //補正で使用
                        float len = MathEx.length(line.end - line.start);
                        // LineRatio is how far along the line the hit lies: a line of length 2
                        // with the hit 0.5 from its start gives 0.25. Zero-length lines get 0
                        // instead of a division by zero.
                        if (len > 0)
                        {
                            queryHit.LineRatio = MathEx.length(atackPoint - line.start) / len;
                        }
                        else
                        {
                            queryHit.LineRatio = 0;
                        }
                    }
                }
            }
        }

        if (queryHit.IsActive)
        {
            // With a joint, the nearest point is stored in that joint's local space so it follows
            // the joint; without one, it stays the world position.
            if (queryHit.DamageJointA)
            {
                queryHit.DamageOffsetA = MathEx.multiply(MathEx.inverse(queryHit.DamageJointA.WorldMatrix), minPoint);
            }
            else
            {
                queryHit.DamageOffsetA = minPoint;
            }
        }
    }
}
