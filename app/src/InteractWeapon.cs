/*
 * Lets the player pick up a weapon item and possibly equip it. doAwake finds the Weapon and Item
 * on this object or its parent, and subscribes to an InteractEventAction in the parent chain whose
 * end callback finishes the pickup. setInteract either only records the user in event mode, for a
 * later public getWeapon call, or checks slot room and then starts the event or picks up at once.
 * The private getWeapon adds the weapon to the inventory and equips it. On a full inventory it
 * arms a timer that lateUpdate uses to show a red message.
 */
using app.Command;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 武器取得インタラクト
    /// </summary>
    public class InteractWeapon : InteractObjectBase
    {
        /// <summary>
        /// When true, setInteract only records the user and search object, and the pickup waits for
        /// the public getWeapon().
        /// </summary>
        public bool IsEventMode { get; set; }

        // 指定武器コンポーネント
        private Weapon _Weapon;
        /// <summary>
        /// 取得イベントを起動するか
        /// </summary>
        [DataMember, Description("取得イベントを起動するか")]
        private bool IsGetEventEnabled;
        /// <summary>
        /// 把持イベント
        /// </summary>
        private InteractEventAction InteractEventAction;
        /// <summary>
        /// 指定の武器アイテム
        /// </summary>
        private Item _WeaponItem;
        /// <summary>
        /// クイックスロットに入らなくても装備させるか
        /// </summary>
        [DataMember, Description("クイックスロットに入らなくても装備させるか")]
        private bool IsForceEquip = false;
        /// <summary>
        /// UI表示
        /// </summary>
        private TinyTextDisp.Param TinyTextParam = new TinyTextDisp.Param();
        // 拾えないポップ表示時間
        private float _Timer = 0.0f;
        /// <summary>
        /// 拾えないポップ表示フラグ
        /// </summary>
        private bool _NonPickupFlag = false;

        /// <summary>
        /// インタラクトコールバック
        /// </summary>
        private System.Action _SetInteractHandler = () => { };
        /// <summary>
        /// インタラクトコールバック
        /// </summary>
        public event System.Action SetInteractHandler
        {
            // Handlers are chained onto a no-op delegate, so _SetInteractHandler can be invoked
            // without a null check even with no subscribers.
            add => this._SetInteractHandler += value;
            remove => this._SetInteractHandler -= value;
        }

        /// <summary>
        /// インタラクト実行
        /// </summary>
        /// <param name="userObject">プレイヤー</param>
        public override void setInteract(GameObject userObject)
        {
            // Event mode skips the slot check and the pickup. It only stores the user and the
            // search target, and the public getWeapon later reuses them.
            if (IsEventMode)
            {
                _UserObject = userObject;
                _SearchObject = this.GameObject;
                // When a parent exists, it becomes the search target instead of this object.
                if (GameObject.Transform.Parent != null)
                {
                    _SearchObject = GameObject.Transform.Parent.GameObject;
                }
            }
            else if (!IsDetailSearch)
            {
                _UserObject = userObject;
                _SearchObject = this.GameObject;
                if (GameObject.Transform.Parent != null)
                {
                    _SearchObject = GameObject.Transform.Parent.GameObject;
                }

                // The slot check uses the Item resolved in doAwake. When it fails, neither the
                // event nor the pickup starts.
                if (SingletonBehavior<InventoryManager>.Instance.checkItemSlotIn(_WeaponItem))
                {// アイテムスロットに入るなら実行可能
                    // With a get event configured, the pickup is deferred: the EndHandler set in
                    // doAwake calls getWeapon when the event ends for this same user.
                    if (this.IsGetEventEnabled && this.InteractEventAction != null)
                    {
                        this.InteractEventAction.startInteract();
                    }
                    else
                    {
                        this.getWeapon(_UserObject);
                    }
                }
                else
                {// アイテムスロットに入らないなら
                    GameManager.getFsmGlobalBoolValue("PL_NoOpenInventory");
                }
            }

            // Subscribers are notified on every call: in event mode, during detail search, and
            // whether or not a pickup happened.
            _SetInteractHandler();
            return;
        }

        /// <summary>
        /// 外部公開用の武器取得処理
        /// </summary>
        public void getWeapon(bool isForceEquip = true)
        {
            // Outside event mode this does nothing. It uses whatever user setInteract last stored,
            // and its default isForceEquip is true, unlike the private overload.
            if (IsEventMode)
            {
                this.getWeapon(_UserObject, isForceEquip);
            }
        }

        /// <summary>
        /// 内部的に使う武器取得処理
        /// </summary>
        private void getWeapon(GameObject userObject, bool isForceEquip = false)
        {
            // Returns before the success and FSM calls if there is no user, Inventory or
            // EquipManager.
            if (userObject == null) return;

            // ユーザーのインベントリ取得
            Inventory inventry = null;
            inventry = userObject.getComponent<Inventory>();
            if (inventry == null) return;

            // ユーザーの装備マネージャ取得
            EquipManager equipManager = null;
            equipManager = userObject.getComponent<EquipManager>();
            if (equipManager == null) return;

            // インベントリに空きがある
            if (inventry.isCanAddItem(this.findItemBehavior()))
            {
                // insertInventry returns the weapon's GameObject. The weapon is equipped first,
                // then onPickUp is called on its Weapon component.
                GameObject weaponGameObj = this.insertInventry(userObject);
                Weapon weather = weaponGameObj.getComponent<Weapon>();
                this.equipWeapon(inventry, equipManager, weaponGameObj, isForceEquip);
                weather.onPickUp();
            }
            else
            {// インベントリがいっぱい
                // A full inventory shows the message for 2 seconds. lateUpdate counts _Timer down
                // by frame time and clears _NonPickupFlag once it is at or below zero.
                this._Timer = 2f;
                this._NonPickupFlag = true;
            }

            // These run whether or not the weapon fit into the inventory.
            this.successInteract();
            this.FsmExecute();
        }

        /// <summary>
        /// 拾った武器を装備する
        /// </summary>
        private void equipWeapon(Inventory inventry, EquipManager equipManager, GameObject weaponGameObj, bool isForceEquip = false)
        {
            Weapon weapon = weaponGameObj.getComponent<Weapon>();
            if (weapon == null) return;

            //LEDの場合はライトをON
            if (weapon.weaponID == WeaponID.HandLight)
            {
                // A hand light is never equipped as an item. Picking it up only turns the light on
                // and skips the quick slot logic.
                equipManager.IsLightOn = true;
                return;
            }

            if (weaponGameObj != null)
            {
                Item item = weaponGameObj.getComponent<Item>();
                var orderInterface = Util.getCharacterOrder<IPlayerOrder>(_UserObject);
                if (orderInterface != null && item != null)
                {
                    // 引数の強制装備フラグか、拾ったアイテムがクイックスロットにあるなら
                    isForceEquip = isForceEquip || this.IsForceEquip;
                    // Equips when the argument or the IsForceEquip field is true, and otherwise
                    // only if item.isQuickSlot is true for the user. Example: argument false,
                    // field false, not in a quick slot gives no requestUseItem.
                    bool isEquipIfes = isForceEquip ? true : item.isQuickSlot(_UserObject);
                    if (isEquipIfes)
                    {
                        orderInterface.requestUseItem(item);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// リソース取得時処理
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            // Category and type are assigned after base.doAwake, so these are the values that
            // remain.
            _InteractCategory = Category.ManualInteract;
            _InteractType = Type.ManualDetailSearch;


            // 指定武器コンポーネント取得
            _Weapon = this.GameObject.getComponent<Weapon>();
            // The Weapon is looked for on this object first, then on the direct parent only.
            if (_Weapon == null)
            {
                // 親オブジェクトを探索
                if (this.GameObject.Transform.Parent != null)
                {
                    _Weapon = this.GameObject.Transform.Parent.GameObject.getComponent<Weapon>();
                }
            }

            // _WeaponItem is the Item that setInteract passes to the slot check.
            _WeaponItem = this.GameObject.getComponent<Item>();
            if (_Weapon == null)
            {
                // 親オブジェクトを探索
                if (this.GameObject.Transform.Parent != null)
                {
                    _WeaponItem = this.GameObject.Transform.Parent.GameObject.getComponent<Item>();
                }
            }

            // 取得イベントコンポーネント取得
            this.InteractEventAction = Util.getComponentInParent<InteractEventAction>(this.GameObject);
            // Only an InteractEventAction found in the parent chain enables the deferred pickup.
            // The handler ignores ends for any target other than the stored user and picks up
            // without force equip.
            if (this.InteractEventAction != null)
            {
                this.InteractEventAction.EndHandler += (target, result) =>
                {
                    if (this._UserObject == target)
                    {
                        this.getWeapon(this._UserObject, false);
                    }
                };
            }
        }

        protected override void doStart()
        {
            base.doStart();

            //アイテム取得
            ItemBase = GameObject.getComponent<Item>();
            // ItemBase is resolved the same way, on this object or else its direct parent, but in
            // doStart.
            if (ItemBase == null && GameObject.Transform.Parent != null)
            {
                GameObject parent = GameObject.Transform.Parent.GameObject;
                ItemBase = parent.getComponent<Item>();
            }
        }

        /// <summary>
        /// 毎フレーム処理(必ず最後に更新)
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();

            // 視線チェック用座標を継続的に記憶しておく
            this.CheckPos = GameObject.Transform.Position;


            //ポップ表示処理
            this.nonPickupUiDisp();
            // The draw runs before the countdown, so the flag is cleared on the first frame the
            // timer is already at or below zero, after that frame's message.
            if (0.0f < this._Timer)
            {
                this._Timer -= Application.ElapsedSecond;
            }
            else
            {
                this._NonPickupFlag = false;
            }
        }

        /// <summary>
        /// ピックアップ不能UI表示
        /// </summary>
        private void nonPickupUiDisp()
        {
            if (this._NonPickupFlag)
            {
                // The parameters are rewritten and DispText is called on every frame the flag is
                // set.
                TinyTextParam.Text = "インベントリがいっぱいでこれ以上このアイテムを持つことができない・・・";
                TinyTextParam.IsCentering = true;
                TinyTextParam.Top = 0.5f;
                TinyTextParam.FontSize = 20.0f;
                TinyTextParam.FontScale = 0.05f;
                TinyTextParam.StrColor = via.Color.Red;
                TinyTextDisp.DispText(TinyTextParam);
            }
        }
    }
}
