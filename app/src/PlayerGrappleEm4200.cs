/*
 * Handles this enemy's grab of the player, including the counter in which a liquid bomb is planted
 * on the enemy. startProcess caches the grabbing enemy's action controller and status and records
 * whether the enemy already carries a bomb. The MountMain handler raises the bomb-counter FSM flag
 * when the player holds a liquid bomb and the enemy can take one. Once the enemy reports the bomb
 * set, the MountBombCounter handler spends one bomb item, spawns a bomb at the enemy's head and
 * hides the weapon until the tag exits.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>ノーマル敵（ガードポスト）用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm4200 : PlayerGrappleBase
    {
        /// <summary>キャラステータス</summary>
        protected ICharacterStatus myStatus;

        /// <summary>装備マネージャー</summary>
        protected EquipManager EquipManager;

        /// <summary>相手の敵ステータス</summary>
        protected EnemyStatus TargetEnemyStatus;

        /// <summary>相手の敵行動コントローラー</summary>
        protected Em4200ActionController TargetEnemyActionController;
        /// <summary>
        /// This is a snapshot taken in startProcess, so a bomb the enemy gains during the grab does
        /// not change the check.
        /// </summary>
        private bool isAlreadyWithBomb;
        /// <summary>
        /// Cleared in startProcess and set by the bomb-counter handler, so the bomb is spawned and
        /// the item spent at most once per grab.
        /// </summary>
        public bool isSet = false;

        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            addProcess(processAimResistance);

            addProcess(processMountMain);
            addProcess(processMountBombCounter);

            // コンポーネント取得
            this.myStatus       = Util.getCharacterStatus<ICharacterStatus>(GameObject);
            this.EquipManager   = GameObject.getComponent<EquipManager>();
        }

        /// <summary>
        /// @override
        /// </summary>
        /// <param name="MotionManager"></param>
        public override void clearVariables(MotionManager MotionManager)
        {
            base.clearVariables(MotionManager);
            if (MotionManager != null)
            {
                Em4200Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionFsmVariable(hash, 0); });
                Em4200Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionVariable(hash); });
            }
        }

        /// <summary>
        /// @override
        /// </summary>
        protected override void startProcess()
        {
            base.startProcess();
            isSet = false;

            // Both components are read from the grabbing enemy's object at the start of each grab.
            // Either one may be missing, and the handlers that use them test for null first.
            this.TargetEnemyActionController    = EnemyGrapple.GameObject.getComponent<Em4200ActionController>();
            this.TargetEnemyStatus              = EnemyGrapple.GameObject.getComponent<EnemyStatus>();

            if (this.TargetEnemyActionController != null)
            {
                isAlreadyWithBomb = this.TargetEnemyActionController.withBomb;
            }
        }

        /// <summary>
        /// ボムを刺す：メイン
        /// </summary>
        /// <param name="param"></param>
        public void processMountMain(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4200Grapple.Hash.Tag.MountMain);
            param.Enter = arg => {
                // The same test runs on Enter and on every Run. This raises the flag on the first
                // frame where all the conditions hold, even if that happens after the tag was
                // entered.
                if (checkResistAttack(0) && TargetEnemyStatus != null)
                {
                    //pキャラの装備ウエポンがリキッドボムなら
                    if (EquipManager.equipWeaponIdRight == WeaponID.LiquidBomb &&
                        TargetEnemyStatus.canSetupBomb &&
                        !isAlreadyWithBomb)
                    {
                        // Only true is ever written here, so setting the flag again on later
                        // frames has no further effect.
                        setBoolToJackFsmBoth(Em4200Grapple.Hash.Fsm.isMountBombCounter, true, 0);
                    }
                }
            };
            param.Run = arg => {
                if (checkResistAttack(0) && TargetEnemyStatus != null)
                {
                    //pキャラの装備ウエポンがリキッドボムなら
                    if (EquipManager.equipWeaponIdRight == WeaponID.LiquidBomb &&
                        TargetEnemyStatus.canSetupBomb &&
                        !isAlreadyWithBomb)
                    {
                        setBoolToJackFsmBoth(Em4200Grapple.Hash.Fsm.isMountBombCounter, true, 0);
                    }
                }
            };
        }

        /// <summary>
        /// ボムを刺す：カウンター
        /// </summary>
        /// <param name="param"></param>
        public void processMountBombCounter(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4200Grapple.Hash.Tag.MountBombCounter);
            param.Run = arg => {
	            // Runs every frame of the tag; once the enemy reports the bomb set, everything
	            // below runs only once per grab.
	            if ( this.TargetEnemyActionController == null ) { return; }
                if ( !this.TargetEnemyActionController.battleCondition.isTriggeredSetupBomb ) { return; }
                if ( isSet ) { return; }
                isSet = true;
                // The weapon is only hidden here; the Exit callback shows it again.
                EquipManager.equipWeaponRight.GameObject.DrawSelf = false;
                var item = ( EquipManager.equipWeaponRight.GameObject.getComponent<Item>() );
                if ( item != null )
                {
                    var inv = GameObject.getComponent<Inventory>();
                    if( inv != null )
                    {
                        // One unit of the equipped weapon's item is removed from the player's
                        // inventory. If the weapon has no Item component or the player has no
                        // Inventory, nothing is spent.
                        inv.reduceItem(item.ItemDataID, 1, true);
                    }
                }
                if (SingletonBehavior<ShellManager>.Instance != null)
                {
                    Joint joint_head = EnemyGrapple.GameObject.Transform.getJointByName("Head");
                    // The bomb is attached to the enemy's Head joint. It is offset along the
                    // joint's Z axis by the 0.13 vector and along its Y axis by the 0.035 vector,
                    // with no extra rotation.
                    SingletonBehavior<ShellManager>.Instance.createBomb(
                        GameObject, joint_head, joint_head.AxisZ * new vec3(0.0f, 0.0f, 0.13f) + joint_head.AxisY * new vec3(0.0f, 0.035f, 0.0f), Quaternion.Identity);

                    //相手が実設置用エネミーなら
                    if ( EnemyGrapple.GameObject.Tag == "Enemy")
                    {
                        // Only an object tagged exactly "Enemy" is told to set up the bomb on its
                        // side, and this happens only when a ShellManager instance exists.
                        var action = EnemyGrapple.GameObject.getComponent<EnemyActionController>();
                        if( action != null )
                        {
                            action.setupBomb();
                        }
                    }
                }
            };
            param.Exit = arg => {
                // When the tag exits, the right weapon's visibility is restored if the player
                // still has one equipped.
                if ( this.EquipManager != null && this.EquipManager.equipWeaponRight != null )
                {
                    EquipManager.equipWeaponRight.GameObject.DrawSelf = true;
                }
            };
        }
    }
}
