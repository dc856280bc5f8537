/*
 * Common base for enemy command actions. setup caches the owner's status, enemy action controller,
 * think component and motion, and the helpers below rely on them. isPermitToNext decides cancels
 * from the next action's Category, using the matching status cancel flag, and falls back to the
 * base rule. The requestEasyAction overloads fill RequestParam with a tag hash or motion group
 * plus a turn speed, then request. The homing and pivot helpers turn the enemy toward its target
 * or its navigation path. registerAnimAndHash binds a tag to a motion group and records it for the
 * handler.
 */
using via;
using via.motion;
using via.navigation;

namespace app {
    //========================================================================================================
    /// <summary>
    /// エネミー用 共通Actionベース
    /// </summary>
    public abstract class EnemyCommandActionBase : CommandAction
    {
        //--------------------------------------------------------------------------
        public virtual int Category { get { return 0; } }

        //--------------------------------------------------------------------------
        // メンバ変数
        protected EnemyActionController  enemyActionController{ get; private set; }    // ActionController
        protected EnemyThinkBase         enemyThink{ get; private set; }               // Think
        /// <summary>
        /// Read directly by the methods here; it stays null until setup runs.
        /// </summary>
        private   IEnemyStatus           EmStatus;                                     // Status
        protected IEnemyStatus           enemyStatus { get { return EmStatus; } }      // Status(アクセス用)
        protected via.motion.Motion      motion{ get; private set; }                   // motion
                                
        /// <summary>
        /// 初期化
        /// (◆)各Actionで必要初期化処理
        /// </summary>
        public override void setup( GameObject owner, CommandActionController actionController )
        {
            // The component lookups below read Owner, so they come after the base setup.
            base.setup( owner, actionController );

            // The status is fetched through Util from the owner argument, while the other
            // components come from Owner.
            EmStatus			                                  = Util.getCharacterStatus<IEnemyStatus>( owner );
            enemyActionController = Owner.getComponent<EnemyActionController>();
            enemyThink = Owner.getComponent<EnemyThinkBase>();
            motion = Owner.getComponent<via.motion.Motion>();
        }

        /// <summary>
        /// 次のアクションへ移行が可能か？
        /// </summary>
        public override bool isPermitToNext( ActionCode next )
        {
            // Without an enemy action controller the next action cannot be looked up, so the plain
            // base rule decides.
            if (enemyActionController == null)
                return base.isPermitToNext( next );

            CommandAction nextCommandAction = enemyActionController.findCommandAction( next.No );

            // Actions outside this hierarchy have no Category, so they also fall back to the base
            // rule.
            EnemyCommandActionBase castCommandAction = nextCommandAction as EnemyCommandActionBase;

            if (castCommandAction == null)
                return base.isPermitToNext( next );

            // A Category outside 0 to 4 leaves this false, and only the base rule can then permit
            // the switch.
            bool ret = false;

            // The Category checked is the next action's: 3 damage, 4 grapple, 1 move, 2 attack, 0
            // other. For example, switching into Em0010's Attack (Category 2) needs
            // IsCancelToAttack or the base permission.
            if (castCommandAction.Category == 3)      ret = EmStatus.IsCancelToDamage;	// ダメージ行動
            else if (castCommandAction.Category == 4) ret = EmStatus.IsCancelToGrapple;	// 掴み行動
            else if (castCommandAction.Category == 1) ret = EmStatus.IsCancelToMove;	// 移動
            else if (castCommandAction.Category == 2) ret = EmStatus.IsCancelToAttack;	// 攻撃行動
            else if (castCommandAction.Category == 0) ret = EmStatus.IsCancelToAction;	// その他の行動

            // Either the status flag or the base rule is enough to permit the switch.
            return ret || base.isPermitToNext( next );
        }

        /// <summary>
        /// アクションコードをセットし、アクション要求用関数を実行させる
        /// (タグによって行動を変更したい時に使用)
        /// </summary>
        protected bool requestEasyAction( uint hash )
        {
            // The default turn speed of 200 matches updateHoming's default.
            return requestEasyAction( hash, ( 200.0f ) );
        }
        protected bool requestEasyAction( uint hash, float rotationSpeed )
        {
            RequestParam.TagHash    = hash;
            RequestParam.RotateSpeed = rotationSpeed;

            // requestAction reads the RequestParam values set just above.
            return requestAction();
        }

        /// <summary>
        /// アクションコードをセットし、アクション要求用関数を実行させる
        /// (モーショングループによって行動を変更したい時に使用)
        /// </summary>
        protected bool requestEasyAction( MotionGroupID motionGroupID )
        {
            return requestEasyAction( motionGroupID, ( 200.0f ) );
        }
        protected bool requestEasyAction( MotionGroupID motionGroupID, float rotationSpeed )
        {
            RequestParam.GroupID     = motionGroupID;

            RequestParam.RotateSpeed = rotationSpeed;

            return requestAction();
        }

        /// <summary>
        /// エネミーの向き更新(親子関係を無視して求められた角度から計算)
        /// </summary>
        protected void updateHoming(float rotationSpeed = 200.0f)
        {
            // Homing runs only when a status exists and allows it; otherwise the facing is left
            // alone.
            if ((EmStatus != null && EmStatus.IsHomingable))
            {
				// Starts from the current yaw in degrees, so with no target the difference below
				// is zero and the heading is held.
				float targetAngle = via.math.rad2deg(Owner.Transform.EulerAngle.y);

				if ( enemyThink.Target != null ) {
					// Yaw in the XZ plane of the vector from this enemy to its target, in degrees.
					targetAngle = MathEx.xzAngleDeg( enemyThink.Target.Transform.Position - enemyActionController.GameObject.Transform.Position );
				}

				// The turn is passed as a relative angle: with the target at 90 degrees and the
				// enemy facing 30, the turn is 60.
				updateMoveDirectionLocal(targetAngle - via.math.rad2deg(Owner.Transform.EulerAngle.y), rotationSpeed);
            }
        }

        /// <summary>
        /// Overload for a caller-supplied world yaw in degrees, using the same relative conversion.
        /// </summary>
        protected void updateHoming(float angle, float rotationSpeed)
        {
            if ((EmStatus != null && EmStatus.IsHomingable))
            {
                updateMoveDirectionLocal(angle - via.math.rad2deg(Owner.Transform.EulerAngle.y), rotationSpeed);
            }
        }

        /// <summary>
        /// エネミーの向き更新(4方向移動の方向からの計算)
        /// </summary>
        protected void updateHomingToMoveDirection( float speed )
        {
            if (EmStatus != null && EmStatus.IsHomingable) {
                // Turns toward the direction carried by the shared MoveDirection command instead
                // of toward the target.
                updateMoveDirection( app.Command.CommonID.MoveDirection, speed );
            }
        }

        /// <summary>
        /// AIの経路を目指す向きを設定
        /// </summary>
        protected void updatePivotAngleFromNavi()
        {
            // Stays 0 when there is no think component or no navigation.
            float navigationAngle = 0.0f;

            if ( enemyThink!=null && enemyThink.navigation!=null ) {
                // The inverse world matrix brings the navigation vector into the enemy's local
                // space, so this angle is relative to the current facing.
                navigationAngle = MathEx.xzAngleDeg( MathEx.multiplyNormal( MathEx.inverse( enemyActionController.GameObject.Transform.WorldMatrix ), enemyThink.navigation.navigationVector) );

                //　もし有効なナビを取得できなければ、ターゲットの方向をむく
                if ( !enemyThink.navigation.currentPathInfo.valid && enemyThink.Target!=null ) {
                    // Without a valid path, this fallback uses the world-space direction to the
                    // target.
                    navigationAngle = MathEx.xzAngleDeg( enemyThink.Target.Transform.Position - enemyActionController.GameObject.Transform.Position );
                }
            }                        
            // Published as a motion variable on every call, even when it is still 0.
            MotionMgr.setFloatToMotionVariable( MoldedMotionHash.Variables.PivotAngleFromNavi, navigationAngle );
        }

        protected void updatePivotAngleFromTarget()
        {
            float angle = 0.0f;

            if ( enemyThink!=null && enemyThink.Target!=null ) {
                // Fills the same motion variable as the navigation version, using the world-space
                // angle to the target, or 0 without one.
                angle = MathEx.xzAngleDeg( enemyThink.Target.Transform.Position - enemyActionController.GameObject.Transform.Position );
            }                        
            MotionMgr.setFloatToMotionVariable( MoldedMotionHash.Variables.PivotAngleFromNavi, angle );
        }

        //--------------------------------------------------------------------------
        // アクションを登録する
        protected void registerAnimAndHash( MotionDelegate.AddTagHandlerParam param, uint tag, MotionGroupID anim )
        {
			// Binds the tag to the motion group as an attack action, then adds it to the hashes
			// this handler is registered under.
			BasicAnimController.registerAttackAction( tag, anim );
			param.Hashes.Add( tag );
		}

    }

} //app
