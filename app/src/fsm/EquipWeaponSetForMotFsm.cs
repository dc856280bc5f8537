/*
 * Equips a weapon on a motion FSM owner, or takes it from another object when RobObjSet resolves.
 * A character with ICharacterOrder gets the order directly. Otherwise the owner's EquipManager is
 * used, and stealing is done here by resetting the victim's hand and moving the Weapon instance
 * across. start does not notify the action's end on any path.
 */
using via;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// MotFSM専用武器を装備セットするFsm
    /// </summary>
    [FsmCategory(FsmCategoryAttribute.Category.Mot)]
    [DisplayName("MotFsm.EquipWeaponSet")]
    public class EquipWeaponSetForMotFsm : MotFsmActionBase
    {
        /// <summary>
        /// Cached in start for the private helpers, which do nothing while it is null.
        /// </summary>
        EquipManager EquipManager;

        [Description("武器を奪う対象オブジェクト")]
        [DataMember]
        ObjectSet RobObjSet = new ObjectSet();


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
            GameObject ownerObj = FsmUtil.getOwnerObject(arg);
            // Without an owner object nothing happens.
            if (ownerObj == null) return;

            ICharacterOrder order = Util.getCharacterOrder<ICharacterOrder>(ownerObj);
            if (order != null)
            {
                // A resolved RobObjSet means stealing; otherwise the weapon is simply equipped.
                if(RobObjSet.update())
                {
                    order.robEquipWeapon(WeaponID, RobObjSet.obj, EquipHand);
                    return;
                }
                else
                {
                    order.setEquipWeapon(WeaponID, EquipHand);
                    return;
                }
            }

            // Fallback for owners that expose no ICharacterOrder.
            EquipManager = ownerObj.getComponent<EquipManager>();
            if (EquipManager != null)
            {
                if (RobObjSet.update())
                {
                    robEquipWeapon(WeaponID, RobObjSet.obj, EquipHand);
                    return;
                }
                else
                {
                    setEquipWeapon(WeaponID, EquipHand);
                    return;
                }
            }


        }

        /// <summary>
        /// Equips through the cached EquipManager; hand defaults to Right.
        /// </summary>
        private void setEquipWeapon(WeaponID id, CharacterDefine.Hand hand = CharacterDefine.Hand.Right)
        {
            if(EquipManager != null)
            {
                EquipManager.equipWeapon(id, hand);
            }
        }

        /// <summary>
        /// Steals only if robTarget's EquipManager holds id in its right hand, checked first, or
        /// its left hand. Otherwise nothing changes.
        /// </summary>
        private void robEquipWeapon(WeaponID id, GameObject robTarget, CharacterDefine.Hand hand = CharacterDefine.Hand.Right)
        {
            if(EquipManager != null)
            {
                EquipManager robEquipManager = robTarget.getComponent<EquipManager>();
                if (robEquipManager != null)
                {
                    if (robEquipManager.equipWeaponIdRight == id)
                    {
                        // The Weapon is read before the victim's hand is reset to WeaponID.Hand,
                        // and that same instance goes to the owner. Example: victim holds id on
                        // the right and hand is Left: the victim's right becomes Hand and the
                        // owner's left gets the weapon.
                        Weapon robEquipWeapon = robEquipManager.equipWeaponRight;
                        lock (robEquipManager) robEquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
                        EquipManager.equipWeapon(robEquipWeapon, hand);
                    }
                    else if(robEquipManager.equipWeaponIdLeft == id)
                    {
                        Weapon robEquipWeapon = robEquipManager.equipWeaponLeft;
                        lock (robEquipManager) robEquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Left);
                        EquipManager.equipWeapon(robEquipWeapon, hand);
                    }
                }
            }
        }
    }
}
