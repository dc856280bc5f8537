using System;

using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// Playerの武器持ち替え（アイテム使用）のビヘイビア.
    /// requestUseItem keeps the item asked for (from a quick slot, the inventory or a pick-up: all are taken up alike). tryUseItem, called
    /// from the checks of each upper-body layer, takes the request up: a weapon in the right hand is first put away
    /// with the RemoveWeapon motion, then the item's weapon (the bare hand for no item) is equipped and the UseItem
    /// motion takes it out, after which the layer of that weapon carries on from ReadyStart.
    /// </summary>
    [UpdateOrder(UpdateOrderGroup.PlayerWeaponChange)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerWeaponChange : PlayerBase
    {
        #region プロパティ
        /// 行動ID
        public PlayerDefine.UpperActionID actionID { get; private set; }
        /// 武器をしまう動作中か
        public bool isRemoveWeapon { get; private set; }
        /// 持ち替え（アイテム使用）中か
        public bool isUseItem { get { return isRemoveWeapon || actionID != PlayerDefine.UpperActionID.Unknown; } }
        /// 受け付けた持ち替えを実行中か
        public bool isUseItemTried { get; private set; }
        /// 眼鏡を掛けている（スコープ有効）か
        public bool isGlassesScopeEnabled { get { return actionID == PlayerDefine.UpperActionID.CommonUseGlasses; } }
        #endregion プロパティ

        #region 変数
        /// 補間フレーム数
        private const float InterpolationFrame = 10.0f;

        private EquipManager EquipManager;

        /// 要求されたアイテム（nullは素手）
        private Item RequestedItem;
        /// 要求があるか
        private bool IsRequested;
        /// しまう動作の後に装備する武器（nullは素手）
        private Weapon NextWeapon;
        #endregion 変数

        #region 公開メソッド
        /// <summary>
        /// アイテムの使用（持ち替え）のリクエスト. A later request replaces one not yet taken up.
        /// </summary>
        public void requestUseItem(Item item, bool isInventory)
        {
            RequestedItem = item;
            IsRequested = true;
        }

        /// <summary>
        /// Takes up a pending request. Returns true when a motion was requested, so the calling layer stops its
        /// checks for this frame; false when there was nothing to do or the item's weapon is already in hand.
        /// </summary>
        public bool tryUseItem()
        {
            if (!IsRequested || EquipManager == null)
            {
                return false;
            }
            IsRequested = false;

            Weapon next = (RequestedItem != null) ? RequestedItem.weapon : null;
            Weapon current = EquipManager.equipWeaponRight;
            RequestedItem = null;
            if (next == current || (next == null && current != null && current.weaponID == WeaponID.Hand))
            {
                return false;
            }

            isUseItemTried = true;
            NextWeapon = next;
            if (current != null && current.weaponID != WeaponID.Hand)
            {
                // 持っている武器をしまってから持ち替える
                requestMotion(PlayerDefine.StateName.RemoveWeapon, 1u, 0.0f, InterpolationFrame, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
            }
            else
            {
                takeOutNextWeapon();
            }
            return true;
        }
        #endregion 公開メソッド

        #region 内部処理
        /// <summary>
        /// 次の武器を装備して取り出す
        /// </summary>
        private void takeOutNextWeapon()
        {
            if (NextWeapon != null)
            {
                EquipManager.equipWeapon(NextWeapon, CharacterDefine.Hand.Right);
            }
            else
            {
                EquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
            }
            NextWeapon = null;
            requestMotion("UseItem", 1u, 0.0f, InterpolationFrame, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
        }
        #endregion 内部処理

        #region モーションハンドラ
        /// <summary>
        /// 武器をしまう. At the end of the motion the next weapon is equipped and taken out.
        /// </summary>
        private void processRemoveWeapon(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.RemoveWeapon);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                isRemoveWeapon = true;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    setWeaponDisp(false);
                    takeOutNextWeapon();
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                isRemoveWeapon = false;
            };
        }

        /// <summary>
        /// 武器を取り出す. The equipped weapon's layer takes over from ReadyStart when the motion ends.
        /// </summary>
        private void processUseItem(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.UseItem);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonUseItem;
                setWeaponDisp(true);
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ReadyStart", 1u, 0.0f, InterpolationFrame, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                isUseItemTried = false;
            };
        }

        /// <summary>
        /// 回復薬・眼鏡・脚の治療の使用動作. Each keeps its action id while its motion plays and ends in ReadyStart.
        /// </summary>
        private void processUseMotion(MotionDelegate.AddTagHandlerParam param, PlayerDefine.UpperActionID id, params uint[] tags)
        {
            param.Hashes.AddRange(tags);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = id;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ReadyStart", 1u, 0.0f, InterpolationFrame, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }
        #endregion モーションハンドラ

        #region ライフサイクル
        protected override void doAwake()
        {
            base.doAwake();
            EquipManager = GameObject.getComponent<EquipManager>();
        }

        protected override void doStart()
        {
            base.doStart();
            registerMotionDelegates(new Action<MotionDelegate.AddTagHandlerParam>[] {
                processRemoveWeapon,
                processUseItem,
                p => processUseMotion(p, PlayerDefine.UpperActionID.CommonUseRemedy, PlayerDefine.MotionTag.UseRemedy),
                p => processUseMotion(p, PlayerDefine.UpperActionID.CommonUseGlasses, PlayerDefine.MotionTag.UseGlasses),
                p => processUseMotion(p, PlayerDefine.UpperActionID.CommonUseGlassesEnd, PlayerDefine.MotionTag.UseGlassesEnd),
                p => processUseMotion(p, PlayerDefine.UpperActionID.CommonUseRemedyCureLeg, PlayerDefine.MotionTag.UseRemedyCureLegLong, PlayerDefine.MotionTag.UseRemedyCureLegShort),
            });
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            EquipManager = null;
            RequestedItem = null;
            NextWeapon = null;
        }
        #endregion ライフサイクル
    }
}
