/*
 * Keeps a registry of GameObjects, each paired with its HitController and CalculateAttack
 * components, and turns the hits queued in each HitController's AttackList into damage. For each
 * non-query hit it records strike info on the attacker and on its owner. Unless the attack is a
 * Detection attack, it computes damage through the victim's HitController, and when sumupDamage
 * accepts the hit it sends the same HitInfo to the blood, part-damage, weapon-landing and
 * damage-sound components. The damage pass runs on every update, and batch() first recalculates
 * the attacks of registered objects whose Update flag is set, then runs the same pass.
 */
namespace app.Collision;

using System.Collections.Generic;
using via;
using via.attribute;

/// <summary>
/// コンポーネント:[コンテンツ]アタックマネージャ
/// SingletonBehaviorを継承しているので[CollisionSystem]に付ける(他から無条件で参照できるように)
/// </summary>
[MenuCategory("Behavior/System/Collision/")]
[UpdateOrder(-80)]
public class AttackManager : SingletonBehavior<AttackManager>
{
    /// <summary>
    /// Components are cached once at registration so the damage pass does not look them up again;
    /// HitController may be null, and systemUpdate skips such pairs.
    /// </summary>
    public class Pair
    {
        public GameObject GameObject;
        public HitController HitController;
        public CalculateAttack CalculateAttack;
    }
    /// <summary>
    /// Registration and removal lock on this list object itself.
    /// </summary>
    [Hide()]
    public List<Pair> ObjectList = new List<Pair>();

    /// <summary>
    /// 登録
    /// </summary>
    /// <param name="go">登録する対象GameObject</param>
    public void registerGameObject(GameObject go)
    {
        lock (ObjectList)
        {
            // The pair is stored even when either lookup finds nothing, and duplicates are not
            // checked, so registering one object twice adds two pairs.
            HitController hitController = go.getComponent<HitController>();
            CalculateAttack calculateAttack = go.getComponent<CalculateAttack>();
            Pair pair = new Pair();
            pair.GameObject = go;
            pair.HitController = hitController;
            pair.CalculateAttack = calculateAttack;
            ObjectList.Add(pair);
        }
    }

    /// <summary>
    /// 登録解除
    /// </summary>
    /// <param name="go">削除する対象GameObject</param>
    public void unregisterGameObject(GameObject go)
    {
        lock (ObjectList)
        {
            // Only the first pair for this object is removed; an object that was never registered
            // is ignored.
            int index = ObjectList.FindIndex(x => x.GameObject == go);
            if (index >= 0)
            {
                ObjectList.RemoveAt(index);
            }
        }
    }

    protected override void doAwake()
    {
        base.doAwake();
    }

    protected override void doUpdate()
    {
        base.doUpdate();
        systemUpdate();
    }

    protected override void doOnDestroy()
    {
        base.doOnDestroy();
        // Clears the inherited singleton field so it no longer refers to this destroyed component.
        _Instance = null;
    }

    /// <summary>
    /// 登録してある全ての[GameObject]の計算をする
    /// </summary>
    public void batch()
    {
        foreach (var pair in ObjectList)
        {
            // Objects whose Update flag is off are not recalculated here, but the damage pass that
            // follows still walks every pair.
            if (pair.GameObject.Update)
            {
                pair.CalculateAttack.calculate();
            }
        }
        systemUpdate();
    }

    /// <summary>
    /// ダメージ(吹き飛ばし)システム
    /// </summary>
    private void systemUpdate()
    {
        foreach (var pair in ObjectList)
        {
            //判定中の[GameObject]
            GameObject attackGameObject = pair.GameObject;
            //攻撃してきた[GameObject]のHITコントローラー
            HitController attackGameObjectHit = pair.HitController;
            // Objects registered without a HitController contribute no hits.
            if (attackGameObjectHit == null)
            {
                continue;
            }

            for (int i = 0; i < attackGameObjectHit.AttackList.Count; i++)
            {
                HitInfo hitInfo = attackGameObjectHit.AttackList[i];
                if (hitInfo == null)
                {
                    continue;
                }

                //攻撃情報の取得
                bool isQueryHit = false;
                // A hit counts as a query hit when either the attack side or the damage side is
                // SystemQuery. Query hits are skipped entirely in this pass, so they produce no
                // strike info and no damage.
                if (hitInfo.AttackUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                {
                    isQueryHit = true;
                }
                else if (hitInfo.DamageUserData.Priority == ContactBaseUserData.PriorityLevel.SystemQuery)
                {
                    isQueryHit = true;
                }

                //クエリーヒットじゃないなら攻撃情報を[HIT]に残す(攻撃エフェクトがあるため)
                if (isQueryHit == false)
                {
                    attackGameObjectHit.addStrikeInfo(hitInfo);
                    //攻撃者の場合は子供だったり武器を参照しているため攻撃者の[HIT]にも残す
                    GameObject attackOwner = app.Collision.HitController.getAttackOwner(attackGameObject);
                    // With no owner, the strike info stays on the attacking object alone.
                    if (attackOwner != null)
                    {
                        HitController ownerHit = attackOwner.getComponent<HitController>();
                        ownerHit.addStrikeInfo(hitInfo);
                    }

                    //検出以外
                    if (hitInfo.AttackUserData.isAttribute(AttackUserData.Attribute.Detection) == false)
                    {
                        //ダメージ量計算
                        GameObject damageGameObject = hitInfo.DamageGameObject;
                        // The damage value comes from the victim's HitController, not the
                        // attacker's. sumupDamage then decides whether the hit applies, and only
                        // when it returns true do the reaction components below run.
                        HitController damageGameObjectHit = hitInfo.DamageHit;
                        float damage = damageGameObjectHit.calcDamageValue(hitInfo);

                        //体力計算
                        if (damageGameObjectHit.sumupDamage(damage, hitInfo))
                        {
                            //ダメージを与えた部分の体力計算
                            EPVExpertCharacterBlood damageComponentBlood = damageGameObject.getComponent<EPVExpertCharacterBlood>();
                            if (damageComponentBlood != null)
                            {
                                damageComponentBlood.request(hitInfo);
                            }

                            //ダメージを受けた部分の体力計算
                            EPVExpertPartsDamage damageComponentDamage = damageGameObject.getComponent<EPVExpertPartsDamage>();
                            if (damageComponentDamage != null)
                            {
                                damageComponentDamage.request(hitInfo);
                            }

                            //キャラクターがダメージを受けてる情報を武器へ通知
                            EPVExpertWeaponLanding attackOwnerComponent = attackGameObject.getComponent<EPVExpertWeaponLanding>();
                            EPVExpertWeaponLanding damageOwnerComponent = damageGameObject.getComponent<EPVExpertWeaponLanding>();
                            // When the attacker has no EPVExpertWeaponLanding of its own, a
                            // bullet's owning gun is tried instead, so a shot reports through the
                            // gun's component.
                            if (attackOwnerComponent == null)
                            {
                                BulletBase bulletBase = attackGameObject.getComponent<BulletBase>();
                                if (bulletBase != null)
                                {
                                    WeaponGun ownerWeapon = bulletBase.ownerWeapon;
                                    if (ownerWeapon != null)
                                    {
                                        attackOwnerComponent = ownerWeapon.GameObject.getComponent<EPVExpertWeaponLanding>();
                                    }
                                }
                            }
                            // Exactly one landing request is sent. With components on both sides,
                            // the attacker's component receives the victim's component. With only
                            // one, that side receives the other side's GameObject. With neither,
                            // nothing is sent.
                            if (attackOwnerComponent != null && damageOwnerComponent != null)
                            {
                                attackOwnerComponent.request(hitInfo, damageOwnerComponent);
                            }
                            else if (attackOwnerComponent != null)
                            {
                                attackOwnerComponent.request(hitInfo, damageGameObject);
                            }
                            else if (damageOwnerComponent != null)
                            {
                                damageOwnerComponent.request(hitInfo, attackGameObject);
                            }

                            //ダメージを受けた部分のボイス再生
                            DamageController damageComponentVoice = damageGameObject.getComponent<DamageController>();
                            // The component is tested through its bool conversion, so a missing
                            // DamageController plays no sound.
                            if (damageComponentVoice)
                            {
                                damageComponentVoice.requestDamageSE(hitInfo);
                            }
                        }
                    }
                }
            }
        }
    }
}
