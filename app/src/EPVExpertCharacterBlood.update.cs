/*
 * Provides the public entry points and frame driving for the character-blood effects. request
 * checks that a hit carries a usable attack-type attribute and places it in the first free Player
 * slot. update first handles any pending finish request for disabled damage colliders, then starts
 * each newly requested slot with its matching elements or advances the started slots; doLateUpdate
 * performs the emissions. getTargetElements and isTargetElement choose which data elements apply,
 * matching by target ID, damage hit type, and attack type or special ID.
 */
using System;
using System.Collections.Generic;
using via;
using app;
using app.Collision;

namespace app
{
    public partial class EPVExpertCharacterBlood
    {
        #region MOTION

        /// <summary>
        /// 新しいターゲットとして登録する
        /// </summary>
        /// <param name="info">ダメージ情報</param>
        public void request(HitInfo info)
        {
            bool isJustAttack = false;
            // Attack types are checked in enum order and the first set type decides the outcome. A
            // leading Special is rejected, because special effects also need a proper attack
            // attribute.
            foreach (EPVDefine.AttackTypeEnum type in Enum.GetValues(typeof(EPVDefine.AttackTypeEnum)))
            {
                if (info.AttackUserData.isAttribute((AttackUserData.Attribute)type) == true)
                {
                    if (type == EPVDefine.AttackTypeEnum.Special)
                    {
                        debug.errorLine(info.AttackGameObject.Name
                        + " が発生させた攻撃当たりのUserData "
                        + info.AttackUserData.Name
                        + " に VfxSpecialAttack が設定されていますが、効果の属性(攻撃方法)が設定されていないため、ダメージエフェクトを再生できません。Attribute3を適切に設定して下さい。");
                        return;
                    }
                    else
                    {
                        isJustAttack = true;
                        break;
                    }
                }
            }

            if (isJustAttack == false)
            {
                // A hit with no attack type is ignored silently if it is a catch (FxCatch) and
                // logged otherwise.
                if (info.AttackUserData.isAttribute(AttackUserData.Attribute.FxCatch) == false)
                {
                    debug.errorLine(info.AttackGameObject.Name
                        + " が発生させた攻撃当たりのUserData "
                        + info.AttackUserData.Name
                        + " に効果の属性(攻撃方法)が設定されていないため、ダメージエフェクトを再生できません。Attribute3を適切に設定して下さい。");
                }
                return;
            }

            bool isSetHit = false;
            // The first free slot takes the hit. With all 32 slots busy the hit is dropped and
            // logged.
            foreach (Player player in this.Players)
            {
                if (player.trySet(info) == true)
                {
                    isSetHit = true;
                    break;
                }
            }

            if (isSetHit == false)
            {
                debug.errorLine(this.GameObject.Name + " でダメージエフェクトが同時に処理できる限界数を超えました");
            }
        }

        /// <summary>
        /// 攻撃を喰らう側の当たりが破棄された際に再生を終了するフラグを立てる
        /// </summary>
        public void requestFinishRelateToDisabledDamageCollider()
        {
            // Only sets a flag, which the next update acts on before it starts or advances any
            // slot.
            this.IsRequestFinishRelateToDisabledDamageCollider = true;
        }

        bool IsRequestFinishRelateToDisabledDamageCollider = false;

        /// <summary>
        /// 生成
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // Slots are built here rather than in field initializers, because each one needs the
            // owner object.
            for (int i = 0; i < this.Players.Length; i++)
            {
                this.Players[i] = new Player(this.owner);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            base.update();

            // 当て身などで無敵になったタイミングで再生を止める
            if (this.IsRequestFinishRelateToDisabledDamageCollider == true)
            {
                this.IsRequestFinishRelateToDisabledDamageCollider = false;

                foreach (Player player in this.Players)
                {
                    player.finishIfRelateToDisabledDamageCollider();
                }
            }

            foreach (Player player in this.Players)
            {
                // A requested slot starts this frame and is not updated. Contact tracking begins
                // on the next frame.
                if (player.isRequested == true)
                {
                    player.start(this.getTargetElements(player));
                }
                else
                {
                    player.update();
                }
            }
        }
 
        /// <summary>
        /// LateUpdate
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            foreach (Player player in this.Players)
            {
                player.lateUpdate();
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            foreach (Player player in this.Players)
            {
                // Slots can be null here if destruction comes before doStart has created them.
                if (player != null)
                {
                    player.onDestroy();
                }
            }
        }


        /// <summary>
        /// ターゲットなるデータをEnumerableで返します
        /// </summary>
        /// <param name="player">対象となっているプレイヤー</param>
        IEnumerable<ElementHolder> getTargetElements(Player player)
        {
            bool isStop = player.hitController.isHitStoppable;
            bool isSpecial = player.attackUserData.isAttribute(AttackUserData.Attribute.FxSpecialAttack);

            ElementHolder holder = new ElementHolder();
            // 探す順番がスケジュールされていないので、すべて集められるだけ、
            // すべての属性で先に存在する要素を集めておいて、実際に再生できるかどうかは
            // 後に決める。
            foreach (EPVExpertCharacterBloodData.DamageHitTypeEnum dmgHitType in
                new[]
                {
                    EPVExpertCharacterBloodData.DamageHitTypeEnum.None,
                    EPVExpertCharacterBloodData.DamageHitTypeEnum.WeakPoint,
                    EPVExpertCharacterBloodData.DamageHitTypeEnum.NumPoint
                })
            {
                // Only the slot's own damage hit type passes, so each call effectively searches
                // one hit type.
                if (dmgHitType != player.damageHitType)
                {
                    continue;
                }

                for (uint i = 0; i < this.getDataNum(); ++i)
                {
                    EPVExpertCharacterBloodData data = this.getData(i);
                    bool isFindThis = false;
                    // Each data set is first scanned for any match, and all its matching elements
                    // are yielded only when one exists.
                    foreach (EPVExpertCharacterBloodData.CharaBloodElement elem in data)
                    {
                        if (isTargetElement(elem, player, dmgHitType, player.attackGameObject, isSpecial, isStop))
                        {
                            // break to depends on HitType, not forEach
                            isFindThis = true;
                            break;
                        }
                    }

                    if (isFindThis)
                    {
                        foreach (EPVExpertCharacterBloodData.CharaBloodElement elem in data)
                        {
                            if (isTargetElement(elem, player, dmgHitType, player.attackGameObject, isSpecial, isStop))
                            {
                                if (isSpecial == true)
                                {
                                    holder.AttackType = EPVDefine.AttackTypeEnum.Special;
                                }
                                else
                                {
                                    // Non-special elements are tagged with the first attack-type
                                    // attribute set on the attack, in enum order.
                                    foreach (EPVDefine.AttackTypeEnum type in Enum.GetValues(typeof(EPVDefine.AttackTypeEnum)))
                                    {
                                        if (player.attackUserData.isAttribute((AttackUserData.Attribute)type) == true)
                                        {
                                            holder.AttackType = type;
                                            break;
                                        }
                                    }
                                }

                                // preparePlayElementで送ると、毎回判定に新しいエレメントを作ってしまう
                                holder.Elem = elem;
                                holder.SwitchResourceDistance = data.switchResourceDistance;
                                yield return holder;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定の条件
        /// </summary>
        bool isTargetElement(
            EPVExpertCharacterBloodData.CharaBloodElement elem,
            Player player,
            EPVExpertCharacterBloodData.DamageHitTypeEnum damageHitType,
            GameObject target,
            bool isSpecial,
            bool isChangeSlashToStab)
        {
            // 同じアタックコリジョンID
            var id = elem.targetId;
            if (!EffectHelper.targetID.isTarget(id, target, typeof(EPVExpertCharacterBloodData)))
            {
                return false;
            }

            // 部位
            if (elem.damageHitType != damageHitType)
            {
                return false;
            }

            // 必殺かそうでないか
            if (isSpecial == true)
            {
                if (elem.attackType != EPVDefine.AttackTypeEnum.Special)
                {
                    return false;
                }

                if (player.attackUserData.User3 != (UInt32)elem.specialAttackID)
                {
                    return false;
                }
            }
            else
            {
                EPVDefine.AttackTypeEnum type = elem.attackType;
                // When a slash is treated as a stab, Slash elements are rejected and Stab elements
                // are accepted for attacks that carry FxSlash. Any other element needs its attack
                // type set as an attribute.
                if (type == EPVDefine.AttackTypeEnum.Slash && isChangeSlashToStab == true)
                {
                    return false;
                }

                if (player.attackUserData.isAttribute((AttackUserData.Attribute)type) == false)
                {
                    if (type == EPVDefine.AttackTypeEnum.Stab && isChangeSlashToStab == true)
                    {
                        if (player.attackUserData.isAttribute(AttackUserData.Attribute.FxSlash) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
