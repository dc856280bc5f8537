/*
 * Equips a chosen weapon into a chosen hand through the target character's ICharacterOrder.
 * ObjectSet resolves the target and is seeded with the FSM's owner when IsOwnerObjSet is true. The
 * action ends only after the order is issued, so if there is no order interface it stays running
 * without retrying.
 */
using via;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// 武器を装備セットするFsm
    /// </summary>
    [FsmCategory(FsmCategoryAttribute.Category.Fsm)]
    [DisplayName("appFsm.EquipWeaponSet")]
    public class EquipWeaponSet : via.fsm.Action
    {
        [Description("対象オブジェクトにオーナーを使う")]
        [DataMember]
        bool IsOwnerObjSet = true;

        [Description("対象オブジェクト")]
        [DataMember]
        ObjectSet GameObjSet = new ObjectSet();


        [Description("装備させる武器")]
        public WeaponID WeaponID;
        [Description("装備させる手")]
        [DataMember]
        CharacterDefine.Hand EquipHand;


        // =================================================
        /// スタート時
        /// @param arg FSMアクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            // With IsOwnerObjSet false, null is passed and the ObjectSet resolves its own
            // configured target.
            if (GameObjSet.update(IsOwnerObjSet ? arg.OwnerGameObject : null))
            {
                ICharacterOrder order = Util.getCharacterOrder<ICharacterOrder>(GameObjSet.obj);
                if (order != null)
                {
                    order.setEquipWeapon(WeaponID, EquipHand);
                    arg.notifyActionEnd();
                }
            }
            else
            {
                // Logged only; the action is not ended here either.
                debug.errorLine("EquipWeaponSet:GameObjが見つかりませんでした。");
            }
        }
    }
}
