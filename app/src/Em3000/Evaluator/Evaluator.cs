/*
 * Defines condition nodes that the Em3000 AI evaluates when choosing behavior. Each class derives
 * from ConditionBase, whose setup resolves the character status, think component, action
 * controller and damage controller from the context's game object. condition() then answers from
 * those references, so setup must have run first. Most conditions compare the think component's
 * battle mode or pass through a flag or status value maintained by the action controller. A few
 * query the player through the ObjectManager singleton and cast terrain rays, and the enemy zone
 * checks also write the matched zone group back onto the action controller.
 */
using System.Collections.Generic;
using via;
using app.Em3000.Action;

namespace app.Em3000.Evaluator
{
    /// <summary>
    /// ThinkState判定
    /// </summary>
    public class SpecifiedThinkState : app.AI.CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="state">指定する思考状態</param>
        public SpecifiedThinkState(ThinkState state) : base(state)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="states">指定する思考状態配列</param>
        public SpecifiedThinkState(ThinkState[] states) : base(states)
        {
        }
    }

    /// <summary>
    /// 情報取得用、基底条件構造体。 
    /// </summary>
    public class ConditionBase : app.AI.CommonEvaluator.ConditionBase
    {
        /// <summary>
        /// These four fields stay null until setup runs, so any subclass's condition depends on
        /// setup having been called on the same node.
        /// </summary>
        protected IEm3000Status MyStatus;
        protected Em3000Think MyThink;
        protected Em3000ActionController MyAction;
        protected DamageController MyDamage;

        public override void setup()
        {
            base.setup();

            // Every reference below is taken from the one game object this condition is evaluated
            // for.
            var go = Context.GameObject;

            MyStatus = Util.getCharacterStatus<IEm3000Status>(go);
            MyThink = go.getComponent<Em3000Think>();
            MyAction = go.getComponent<Em3000ActionController>();
            // Looked up as the base DamageController type. IsHP only reads its health and
            // maxHealth.
            MyDamage = go.getComponent<DamageController>();
        }
    }

    /// <summary>
    /// IDLEか。
    /// </summary>
    public class IsIdle : ConditionBase
    {
        protected override bool condition()
        {
            // Each mode check like this one is a plain equality test on BattleMode with no side
            // effects. Any other mode gives false.
            if (MyThink.BattleMode == Em3000Think.Mode.Idle)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Chapter3Battle1か。
    /// </summary>
    public class IsChapter3Battle1 : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle1)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Chapter3Battle1Finalか。
    /// </summary>
    public class IsChapter3Battle1Final : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle1Final)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// IsChapter3Battle1FinalEndか。
    /// </summary>
    public class IsChapter3Battle1FinalEnd : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle1FinalEnd)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Chapter3Battle2か。
    /// </summary>
    public class IsChapter3Battle2 : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle2)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Chapter3Battle2Finalか。
    /// </summary>
    public class IsChapter3Battle2Final : ConditionBase
    {
        protected override bool condition()
        {
            // Matches only the mode marked do-not-use. When it matches, an error line is logged on
            // every evaluation and the condition still returns true.
            if (MyThink.BattleMode == Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final)
            {
                via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// em8000戦前提か。
    /// </summary>
    public class IsEm8000 : ConditionBase
    {
        protected override bool condition()
        {
            // These are the same three Em8000 modes that switch Em3000DamageController over to its
            // Em8000 handling.
            if (MyThink.BattleMode == Em3000Think.Mode.Em8000Hand ||
                MyThink.BattleMode == Em3000Think.Mode.Em8000Axe ||
                MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Rest命令が出ているか。
    /// </summary>
    public class IsRestOrder : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsRestOrder;
        }
    }

    /// <summary>
    /// 壁を壊す命令が出力されているか
    /// </summary>
    public class IsDestroyWall : ConditionBase
    {
        protected override bool condition()
        {
            // This and the following flag checks pass the action controller's property straight
            // through. The result changes whenever the controller updates that property, and
            // nothing here resets it.
            return this.MyAction.IsDestroyWall;
        }
    }

    /// <summary>
    /// DestroyTable命令か。
    /// </summary>
    public class IsDestroyTableOrder : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsDestroyTable;
        }
    }

    /// <summary>
    /// 窓を越えて見回りするか。
    /// </summary>
    public class IsAppearLookWindow : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsAppearLookWindow;
        }
    }

    /// <summary>
    /// 前方向から登場するか。
    /// </summary>
    public class IsAppearF : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsAppearF;
        }
    }

    /// <summary>
    /// 右方向から登場するか。
    /// </summary>
    public class IsAppearR : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsAppearR;
        }
    }

    /// <summary>
    /// 左方向から登場するか。
    /// </summary>
    public class IsAppearL : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsAppearL;
        }
    }

    /// <summary>
    /// ウォーキングデバック中か
    /// </summary>
    public class IsDebugWalk : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em3000Think.Mode.DebugWalk)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// テスト用パクロw
    /// </summary>
    public class ToWander : ConditionBase
    {
        protected override bool condition()
        {
            // Reads a test switch on the think component rather than the battle mode.
            return MyThink.isWanderTest;
        }
    }

    /// <summary>
    /// プレイヤが前方ください。
    /// </summary>
    public class IsTargetFront : ConditionBase
    {
        protected override bool condition()
        {
            // With no player the result is false. isFrontDeg receives the player's transform and
            // this enemy's position with a 180-degree span, so the test is made from the player's
            // side.
            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (player != null && MathEx.isFrontDeg(player.Transform, this.Context.GameObject.Transform.Position, 180.0f))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 進路に障害物ありますか。
    /// </summary>
    public class IsObstacle : ConditionBase
    {
        protected override bool condition()
        {
            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (player != null)
            {
                // Measures horizontal distance only, so a height difference between the two does
                // not count.
                float l_Distance = MathEx.distanceXZ(player.Transform.Position, this.Context.GameObject.Transform.Position);

                // Stays zero unless the mode below supplies a range. For modes without a case, the
                // ray is cast only when the player stands at exactly the same XZ point.
                float l_TerrianCheckDistance = 0.0f;
                // Switches on MyThink._Mode rather than BattleMode. Axe and Chapter3Battle1Final
                // share the axe directive's middle distance.
                switch (MyThink._Mode)
                {
                    case Em3000Think.Mode.Chapter3Battle1:
                        l_TerrianCheckDistance = MyThink.BattleDirective.chapter3Battle1.DistanceMid;
                        break;

                    case Em3000Think.Mode.Em8000Axe:
                    case Em3000Think.Mode.Chapter3Battle1Final:
                        l_TerrianCheckDistance = MyThink.BattleDirectiveAxe.DistanceMid;
                        break;

                    case Em3000Think.Mode.Chapter3Battle2:
                        l_TerrianCheckDistance = MyThink.BattleDirective.chapter3Battle2.DistanceMid;
                        break;

                    case Em3000Think.Mode.Em8000Hand:
                        l_TerrianCheckDistance = MyThink.Em8000BattleDirective.BattleHand.BaseParameter.DistanceMid;
                        break;

                    case Em3000Think.Mode.Em8000Scissors:
                        l_TerrianCheckDistance = MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceMid;
                        break;

                    case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                        // The do-not-use mode logs an error and reports false without any ray
                        // test.
                        via.debug.errorLine("[" + base.ToString() + "]Old ThinkMode Seted !!");
                        return false;

                    default:
                        break;
                }

                // 地形チェック
                if (l_Distance <= l_TerrianCheckDistance)
                {
                    // The ray starts 0.2 above the enemy's position and ends at the player's
                    // position. For example, with a middle distance of 5 and the player 4 away, a
                    // terrain hit gives false. At 6 away no ray is cast and the result is true.
                    via.vec3 beginningPos = this.Context.GameObject.Transform.Position;
                    beginningPos.y += 0.2f;
                    if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(beginningPos, player.Transform.Position, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false))
                    {
                        return false;
                    }
                }
            }
            // True covers three cases: no player, a player beyond the check range, or a clear ray.
            // False comes only from a terrain hit or the do-not-use mode.
            return true;
        }
    }

    /// <summary>
    /// プレイヤがしゃがみます。
    /// </summary>
    public class IsTargetCrouch : ConditionBase
    {
        protected override bool condition()
        {
            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (player != null)
            {
                // Requires both a player and a player status. A missing status counts as not
                // crouching.
                var status = Util.getCharacterStatus<IPlayerStatus>(player);
                if (status != null && status.isCrouch)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// PL死んでいるか。
    /// </summary>
    public class IsPLDead : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isPLDead();
        }
    }

    /// <summary>
    /// PLがゾーンに入っているか
    /// </summary>
    public class IsPLSafeZone : ConditionBase
    {
        protected override bool condition()
        {
            return this.MyAction.IsPLSafeZone;
        }
    }

    /// <summary>
    /// Action判定(短)
    /// </summary>
    public class IsCheckActionShort : ConditionBase
    {
        private List<int> _ActionShortType;

        public IsCheckActionShort(List<int> _ActionShortType)
        {
            this._ActionShortType = _ActionShortType;
        }

        protected override bool condition()
        {
            // Scans the list in order for the controller's current short action type, and an empty
            // list gives false. The list is stored by reference, so later changes to the caller's
            // list change the result.
            for (int lLoop = 0; lLoop < _ActionShortType.Count; lLoop++)
            {
                if (MyAction.ActionShortType == _ActionShortType[lLoop])
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Action判定(中)
    /// </summary>
    public class IsCheckActionMid : ConditionBase
    {
        private List<int> _ActionMidType;

        public IsCheckActionMid(List<int> _ActionMidType)
        {
            this._ActionMidType = _ActionMidType;
        }

        protected override bool condition()
        {
            // Uses the same scan as the short check, but against the controller's mid action type.
            for (int l_Loop = 0; l_Loop < _ActionMidType.Count; l_Loop++)
            {
                if (MyAction.ActionMidType == _ActionMidType[l_Loop])
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// HP判定
    /// </summary>
    public class IsHP : ConditionBase
    {
        public float _HPRate;

        public IsHP(float hpRate)
        {
            _HPRate = hpRate;
        }

        protected override bool condition()
        {
            // True once health has fallen to the given fraction of max health or below. With max
            // 200 and rate 0.25 the threshold is 50, so health 50 passes and 51 does not. A rate
            // of 0 passes only at zero health or less.
            if (this.MyDamage.maxHealth * _HPRate >= MyDamage.health)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// ウォーキング中か。
    /// </summary>
    public class IsWalk : ConditionBase
    {
        protected override bool condition()
        {
            // Tests walking alone. IsWalkStepIn below widens this to include zigzag, step-in and
            // Em8000 walking.
            return MyAction.IsWalk;
        }
    }

    /// <summary>
    /// ウォーキング中かステップインからの攻撃を発行しているか
    /// </summary>
    public class IsWalkStepIn : ConditionBase
    {
        protected override bool condition()
        {
            // Checks run in order: walking or zigzag first, then a step-in that the status allows
            // to cancel into an attack, then the Em8000 walk flag. The Em8000 status is read only
            // when both earlier tests fail.
            if (MyAction.IsWalk || MyAction.IsZigzag)
            {
                return true;
            }
            if (MyAction.IsStepIn && MyStatus.IsCancelToAttack)
            {
                return true;
            }

            if (MyAction.Em8000ActionStatus.IsWalkAction)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// うろうろ中か。
    /// </summary>
    public class IsWander : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsWander;
        }
    }

    /// <summary>
    /// 曲がり角をうろうろちゅうか。
    /// </summary>
    public class IsWanderBranch : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsWanderBranch;
        }
    }

    /// <summary>
    /// 回転中か。
    /// </summary>
    public class IsWanderTurn : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsWanderTurn;
        }
    }

    /// <summary>
    /// 攻撃予告中か。
    /// </summary>
    public class IsAttack : ConditionBase
    {
        protected override bool condition()
        {
            // Reads the character status, while IsCombo and IsAttackEnd read the action
            // controller.
            return MyStatus.IsAttack;
        }
    }

    /// <summary>
    /// 攻撃予告中のウエイト時間が終わっているか
    /// </summary>
    public class IsAttackDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return this.MyAction.IsActionDelayEnd;
        }
    }

    /// <summary>
    /// レスト予告中のウエイト時間が終わっているか
    /// </summary>
    public class IsRestDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return this.MyAction.IsRestDelayEnd;
        }
    }

    /// <summary>
    /// 離脱予告中のウエイト時間が終わっているか
    /// </summary>
    public class IsLeaveDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return this.MyAction.IsLeaveDelayEnd;
        }
    }

    /// <summary>
    /// 攻撃中か。
    /// </summary>
    public class IsCombo : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsCombo;
        }
    }

    /// <summary>
    /// ダメージ中か。
    /// </summary>
    public class IsDamage : ConditionBase
    {
        protected override bool condition()
        {
            // Reads the status, while IsDamageEnd below reads the action controller.
            return MyStatus.IsDamage;
        }
    }

    /// <summary>
    /// ダメージ終了か。
    /// </summary>
    public class IsDamageEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsDamageEnd;
        }
    }

    /// <summary>
    /// 死亡中か。
    /// </summary>
    public class IsDead : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsDead;
        }
    }

    /// <summary>
    /// PL捕獲モーションか
    /// </summary>
    public class IsHitAttackToGrapple : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsHitAttackToGrapple;
        }
    }

    /// <summary>
    /// ムーブ終了か。
    /// </summary>
    public class IsFinishMove : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsFinishMove;
        }
    }

    /// <summary>
    /// 攻撃終了か。
    /// </summary>
    public class IsAttackEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsAttackEnd;
        }
    }

    /// <summary>
    /// ターン可能か。
    /// </summary>
    public class IsCanTurn : ConditionBase
    {
        protected override bool condition()
        {
            // Any one of attack end, damage end or the Em8000 turn flag allows a turn. The Em8000
            // status is read only when both of the first two are false.
            if (MyAction.IsAttackEnd || MyAction.IsDamageEnd || MyAction.Em8000ActionStatus.IsTurnAction)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// ターン中か。
    /// </summary>
    public class IsTurn : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsTurn;
        }
    }

    /// <summary>
    /// レスト中か。
    /// </summary>
    public class IsRest : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsRest;
        }
    }

    /// <summary>
    /// ステップインか。
    /// </summary>
    public class IsStepIn : ConditionBase
    {
        protected override bool condition()
        {
            // Reads the status's move step-in flag, which is separate from the action controller's
            // IsStepIn used by IsWalkStepIn.
            return MyStatus.IsMoveStepIn;
        }
    }

    /// <summary>
    /// 怒りか。
    /// </summary>
    public class IsAnger : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsAnger;
        }
    }

    /// <summary>
    /// ドア開く中か。
    /// </summary>
    public class IsOpenDoor : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsOpenDoor;
        }
    }

    /// <summary>
    /// 伏せ中か。
    /// </summary>
    public class IsGetDown : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsGetDown;
        }
    }

    /// <summary>
    /// 武器装備済みか。
    /// </summary>
    public class IsEquip : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.EquipWeapon.isEquip;
        }
    }

    /// <summary>
    /// 武器を取りに行っているか。
    /// </summary>
    public class IsGotoWeapon : ConditionBase
    {
        protected override bool condition()
        {
            // Tests equality with a single GetWeaponStatus value, as do the two weapon checks that
            // follow, each with its own value.
            if (MyAction.GetWeaponStatus == Goal.Base.GetWeaponStatus.GotoWeapon)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 武器が取得できるか。
    /// </summary>
    public class IsCanGetWeapon : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.GetWeaponStatus == Goal.Base.GetWeaponStatus.CanGetWeapon)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 武器を取れたか。
    /// </summary>
    public class IsGetWeapon : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.GetWeaponStatus == Goal.Base.GetWeaponStatus.GetWeapon)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 離脱作業か。
    /// </summary>
    public class IsLeave : ConditionBase
    {
        protected override bool condition()
        {
            // True only when the controller's leave status equals the Leave value of the
            // Chapter3Battle1Rest goal.
            if(MyAction.LeaveStatus == Goal.Chapter3Battle1Rest.LeaveStatus.Leave)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 机にたどり着く作業中か。
    /// </summary>
    public class IsGotoTable : ConditionBase
    {
        protected override bool condition()
        {
            // Each of the three table checks compares the controller's DestroyTableStatus with one
            // value: GotoTable, CanDestroyTable or DestroyTable.
            if(MyAction.DestroyTableStatus == Goal.Chapter3Battle1DestroyTable.DestroyTableStatus.GotoTable)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>机を破壊できる位置か。</summary>
    public class IsCanDestroyTable : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.DestroyTableStatus == Goal.Chapter3Battle1DestroyTable.DestroyTableStatus.CanDestroyTable)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 机を破壊中か。
    /// </summary>
    public class IsDestroyTable : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.DestroyTableStatus == Goal.Chapter3Battle1DestroyTable.DestroyTableStatus.DestroyTable)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 目標残ってるか。
    /// </summary>
    public class IsRemainNode : ConditionBase
    {
        protected override bool condition()
        {
            // A search position must exist first. After that, either a vision node or a hearing
            // node is enough for true.
            if (MyAction.SearchPos != null)
            {
                if (MyAction.VisionNode != null)
                {
                    return true;
                }
                if (MyAction.HearingNode != null)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 前方の障害物が対象か
    /// </summary>
    public class IsNearFrontKnockable : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isNearFrontKnockable();
        }
    }

    /// <summary>
    /// 昇降場所の更に上にいるか、更に下にいるか
    /// </summary>
    public class IsNearLinkUpDown : ConditionBase
    {
        protected override bool condition()
        {
            return this.MyAction.IsNearLinkUpDown;
        }
    }


    /// <summary>
    /// 占有エリアの中にいるか
    /// </summary>
    public class IsInEnemyExistArea : ConditionBase
    {
        protected override bool condition()
        {
            // With no zone assigned, the result is false and the stored group is not touched.
            if (this.MyAction.EnemyExistZone == null)
            {
                return false;
            }

            // findEnemyExist is called twice on a match, and the second result is stored as
            // EnemyExistZoneGroup. A true result leaves the group set for later nodes, while false
            // keeps the previous value.
            if (this.MyAction.EnemyExistZone.findEnemyExist(Context.GameObject) != null)
            {
                MyAction.EnemyExistZoneGroup = this.MyAction.EnemyExistZone.findEnemyExist(Context.GameObject);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// PLの占有エリアの中にいるか
    /// </summary>
    public class IsInPlayerExistArea : ConditionBase
    {
        protected override bool condition()
        {
            if (this.MyAction.PlayerExistZone == null)
            {
                return false;
            }

            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();

            // Needs a player. Unlike the enemy zone checks, this one stores nothing on the action
            // controller.
            if (player != null && this.MyAction.PlayerExistZone.findPlayerExist(player) != null)
            {
                return true;
            }

            return false;
        }
    }


    /// <summary>
    /// 占有エリアの中にいるか
    /// テーブルのエリアに限る
    /// </summary>
    public class IsInEnemyExistAreaTable : ConditionBase
    {
        protected override bool condition()
        {
            if (this.MyAction.EnemyExistZone == null)
            {
                return false;
            }

            app.EnemyExistZoneGroup lZoneGroup = this.MyAction.EnemyExistZone.findEnemyExist(Context.GameObject);
            // Only a group whose game object is named exactly "Table" counts. Any other group
            // found here gives false and is not stored.
            if (lZoneGroup != null && lZoneGroup.GameObject.Name == "Table")
            {
                MyAction.EnemyExistZoneGroup = lZoneGroup;
                return true;
            }

            return false;
        }
    }


    /// <summary>
    /// 目的先テーブルにたどり着いたか
    /// </summary>
    public class IsArriveTableEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsArriveTableEnd;
        }
    }

    /// <summary>
    /// 右側に壁があるか
    /// </summary>
    public class IsTargetRightWall : ConditionBase
    {
        protected override bool condition()
        {
            // Probe length in world units along the ray.
            float l_TerrianCheckDistance = 1.0f;
            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (player != null)
            {
                vec3 playerPos = player.Transform.Position;
                playerPos.y += 0.2f;
                // The ray starts 0.2 above the player's position and runs 1.0 along the negative
                // of the player's local X axis. Any terrain hit within that length returns true,
                // and with no player the result is false.
                if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(playerPos, -player.Transform.AxisX, l_TerrianCheckDistance, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false))
                {
                    return true;
                }
            }
            return false;
        }
    }



    /// <summary>
    /// 車仲間に押し送りをされるか
    /// </summary>
    public class IsForceGetIntoCar : ConditionBase
    {
        protected override bool condition()
        {
            // Either accumulated damage over its limit or the player getting into the car with the
            // key forces the move. The damage total is checked first.
            if (MyAction.isOverDamageTotal())
            {
                return true;
            }

            if (this.MyAction.IsPlayerGetInCarWithKey)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 車に向かえるか
    /// </summary>
    public class IsCanGotoCar : ConditionBase
    {
        protected override bool condition()
        {
            float lPlDistance = 2.0f;

            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            // Both distances come from values cached on the action controller. The player lookup
            // only gates the check, so with no player the result is false.
            if (player != null)
            {



                // There are two ways to get true: the player is more than 2.0 away, or the car is
                // closer than the player. For example, player 1.5 and car 1.0 gives true, while
                // player 1.5 and car 3.0 gives false.
                if (MyAction.DistanceEMPL > lPlDistance)
                {
                    return true;
                }
                if (MyAction.DistanceEMCar < MyAction.DistanceEMPL)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
