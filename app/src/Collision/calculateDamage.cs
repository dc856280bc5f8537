/*
 * Filters the contacts collected in the HitController's damage pools and registers the valid ones
 * as damage. Each non-query contact must pass isInvalid and a per-attack history check. isInvalid
 * runs raycasts against the stage and also fills in the hit's Position, DistanceSq and Direction.
 * Query contacts skip both checks. Surviving contacts go into their DamageUserData hit list, and
 * the DamageUserData goes into the HitController's damage list. getLineList builds the probe lines
 * from the attack's DirLine and DirCenter attributes.
 */
namespace app.Collision;

using System.Collections.Generic;
using via;
using via.attribute;

/// <summary>
/// コンポーネント:[コンテンツ]ダメージ判定システム
/// </summary>
[UpdateOrder(-110)]
[Browsable(false)]
public class CalculateDamage : DoomsBehavior
{
    /// <summary>
    /// Looked up once in doAwake; calculate does nothing when the object has none.
    /// </summary>
    private HitController HitController;

    protected override void doAwake()
    {
        base.doAwake();
        HitController = GameObject.getComponent<HitController>();
    }

    public override void update()
    {
        calculate();
    }

    public void calculate()
    {
        if (HitController == null)
        {
            return;
        }

        //登録された全ての被ダメージ判定リストを解析する
        foreach (var hitInfoPool in HitController.DamagePools)
        {
            // Null pool slots are skipped, and only the first Count entries of ContactInfos are
            // read.
            if (hitInfoPool == null)
            {
                continue;
            }

            for (int index = 0; index < hitInfoPool.Count; index++)
            {
                var hitInfo = hitInfoPool.ContactInfos[index];
                //ダメージを受けるGameObject
                var attackGameObject = hitInfo.AttackGameObject;
                var damageGameObject = hitInfo.DamageGameObject;

                //攻撃情報の取得
                var attackUserData = hitInfo.AttackUserData;
                var damageUserData = hitInfo.DamageUserData;

                bool isQueryHit = false;
                if (attackUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                {
                    isQueryHit = true;
                }
                else if (damageUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                {
                    isQueryHit = true;
                }

                //クエリーヒットじゃなければ有効性検査
                if (isQueryHit == false)
                {
                    //貫通は無効判定（有効判定としない）
                    if (isInvalid(hitInfo))
                    {
                        continue;
                    }

                    //連続ヒット対策 
                    HitController.registerDamageHistory(attackGameObject, attackUserData);
                    if (HitController.isExistDamageHistory(attackGameObject, attackUserData))
                    {
                        continue;
                    }
                }

                //該当シェイプをキャッシュに積む
                damageUserData.addHitList(hitInfo);

                //ダメージ情報を積む
                HitController.addDamageList(damageUserData);
            }
        }
    }

    /// <summary>
    /// DirLine replaces the empty list with the lines from Shape.calcLine (called with 0.0 and
    /// 2.0). DirCenter then appends one line from the attack shape's center to DamagePosition, so
    /// with both attributes set the result holds both sets. With neither set, the list is empty and
    /// isInvalid falls back to its position-based check.
    /// </summary>
    static public List<LineSegment> getLineList(HitInfo hitInfo)
    {
        List<LineSegment> lineList = new List<LineSegment>();

        //線検出
        if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.DirLine))
        {
            lineList = Shape.calcLine(hitInfo.AttackCollidable, 0.0f, 2.0f);
        }
        //中心検出
        if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.DirCenter))
        {
            LineSegment tempLine = default(LineSegment);
            tempLine.start = Shape.calcCenter(hitInfo.AttackCollidable);
            tempLine.end = hitInfo.DamagePosition;
            lineList.Add(tempLine);
        }
        //LineSegment には以下の2つの値が設定されています。
        //start:Rayの始点Vec3
        //end:Rayの終点Vec3
        return lineList;
    }

    /// <summary>
    /// Returns true to discard a contact. With probe lines, the nearest stage-free point on the
    /// damage shape becomes the hit point, and finding none makes the contact invalid. Without
    /// lines, a horizontal stage ray decides, and Direction comes from an angle attribute or from
    /// the positions. Unless the damage side skips stage checks, a final ray from the hit point to
    /// the victim decides the result.
    /// </summary>
    private bool isInvalid(HitInfo hitInfo)
    {
        CollisionSystem.HitResult raycastHit = new CollisionSystem.HitResult();
        vec3 attackToDamageGameObjectPos = hitInfo.Position;

        //着弾場所チェック
        List<LineSegment> lineList = getLineList(hitInfo);
        if (lineList.Count > 0)
        {
            bool hitFlag = false;
            float minDistance = 1000000;
            // Seeded with the sentinel, so the first reachable point closer than 1000 units
            // replaces it.
            hitInfo.DistanceSq = minDistance;
            foreach (var line in lineList)
            {
                vec3 tempPos = vec3.Zero;
                if (Shape.find(hitInfo.DamageCollidable, line, ref tempPos) == false)
                {
                    // When the line misses the damage shape, the current best position is tested
                    // instead: first hitInfo.Position, later the nearest point found so far.
                    tempPos = attackToDamageGameObjectPos;
                }
                // castRay returning false is treated as a clear path; true means stage geometry
                // lies in between.
                if (SingletonBehavior<CollisionSystem>.Instance.castRay(line.start, tempPos, ref raycastHit, CollisionSystem.Filter.EffectCheckBullet, false) == false)
                {
                    bool stageAtariFlag = true;
                    //足元へのダメージ判定
                    if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeSlash) || hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeStrike))
                    {
                        GameObject attackOwner = app.Collision.HitController.getAttackOwner(hitInfo.AttackHit);
                        var pos = attackOwner.Transform.Position;
                        // The ray starts at the attack owner's position lifted to the target
                        // point's height, so a slash or strike blocked by a wall at the owner's
                        // side is rejected even when the line itself is clear.
                        pos.y = tempPos.y;
                        //足元から判定
                        if (SingletonBehavior<CollisionSystem>.Instance.castRay(pos, tempPos, ref raycastHit, CollisionSystem.Filter.EffectCheckBullet, false) == true)
                        {
                            //ステージ判定 足元/頭上から判定して当たったらダメ
                            stageAtariFlag = false;
                        }
                    }
                    if (stageAtariFlag == true)
                    {
                        float dist = MathEx.lengthSq(tempPos - line.start);
                        if (dist < minDistance)
                        {
                            hitInfo.Position = tempPos;
                            hitInfo.DistanceSq = dist;
                            hitInfo.Direction = MathEx.normalize(line.end - line.start);
                            minDistance = dist;
                            attackToDamageGameObjectPos = tempPos; //攻撃対象へのレイ始点変更しちゃうよ
                        }
                        hitFlag = true;
                    }
                }
            }
            if (hitFlag == false)
            {
                return true; //途中にステージ挟まってるので無効 
            }
        }
        else
        {
            //位置関係検出
            vec3 attackPosition = hitInfo.AttackGameObject.Transform.Position;
            // The attacker's position is flattened to the hit's height so the stage ray runs
            // horizontally.
            attackPosition.y = attackToDamageGameObjectPos.y;
            //ステージ判定はしないフラグ
            if (!hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.SkipStageAtari))
            {
                if (SingletonBehavior<CollisionSystem>.Instance.castRay(attackPosition, attackToDamageGameObjectPos, CollisionSystem.Filter.EffectCheckBullet, false) == true)
                {
                    return true; //途中にステージ挟まってるので無効
                }
            }

            #region Angle検出
            if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.DirAngleY))
            {
                // User0 holds an angle in degrees; for example, 90 rotates local +Z by 90 degrees
                // about the chosen axis before the attacker's world matrix turns it into a world
                // direction.
                float angle = math.deg2rad(hitInfo.AttackUserData.User0);

                mat4 mat = matrix.makeRotateY(angle);

                vec3 dir = MathEx.transformNormal(vec3.AxisZ, mat);
                mat4 m = hitInfo.AttackGameObject.Transform.WorldMatrix;
                hitInfo.Direction = MathEx.multiplyNormal(m, dir);
            }
            else if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.DirAngleX))
            {
                float angle = math.deg2rad(hitInfo.AttackUserData.User0);

                mat4 mat = matrix.makeRotateX(angle);

                vec3 dir = MathEx.transformNormal(vec3.AxisZ, mat);
                mat4 m = hitInfo.AttackGameObject.Transform.WorldMatrix;
                hitInfo.Direction = MathEx.multiplyNormal(m, dir);
            }
            #endregion
            #region 位置検出
            else
            {
                hitInfo.Direction = MathEx.normalize(attackToDamageGameObjectPos - attackPosition);
            }
            #endregion
        }

        // This early return skips only the final victim ray; the Position and Direction set above
        // are kept.
        if (hitInfo.DamageUserData.isAttribute(DamageUserData.Attribute.SkipStageAtari))
        {
            // ステージ判定しない設定が入っていたらスルー
            return false;
        }

        //成形された位置関係が衝突しているか判定
        {
            //Damageを受ける際にステージにめり込んでしまう問題の対応
            vec3 damagePositon = hitInfo.DamageGameObject.Transform.Position;
            ObjectLabel label = hitInfo.DamageGameObject.getComponent<ObjectLabel>();
            if (label != null)
            {
                // Players and enemies are tested against a point 0.1 above their origin, raised
                // further to the hit height when that is higher, so the ray does not end at floor
                // level.
                if (label.hasSameGroupObjectID(Group.Player) || label.hasSameGroupObjectID(Group.Enemy))
                {
                    //プレイヤーと敵は足元と地面の高さ関係の問題で吹っ飛びが床すれすれに補完されてしまうので中心から距離出す(本来はボーン見ればいいけど)
                    damagePositon.y = damagePositon.y + 0.1f;//caprule半径分あげよう、重なりチェックは容認
                    if (attackToDamageGameObjectPos.y > damagePositon.y)
                    {
                        damagePositon.y = attackToDamageGameObjectPos.y;
                    }
                }
            }

            //判定
            if (SingletonBehavior<CollisionSystem>.Instance.castRay(attackToDamageGameObjectPos, damagePositon, ref raycastHit, CollisionSystem.Filter.EffectCheckBullet, false) == true)
            {
                //誤差分は有効判定しちゃおうユーザーから見たmaxの誤差はカプセル半径のtan30(3.3cmになる)
                float temporary = MathEx.lengthSq(raycastHit.Position - damagePositon);
                float ugokan = 0.0009f;
                if (temporary > ugokan)
                {
                    return true;
                }
            }
        }



        return false;
    }
}
