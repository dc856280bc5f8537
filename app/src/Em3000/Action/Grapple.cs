/*
 * Starts this enemy's grab attacks. request casts ActionCode.Type to the Type enum, and each case
 * writes safe-space values into fields, passes them to MyEnemyGrapple.setupSafeSpaceParam, and
 * then starts the grab with requestGrapple or requestGrappleOwnerWait, keyed by the enum member's
 * name. Flags set in request stay on the instance until end(). end() resets anger, raises
 * IsCommonTurnEnd after a turn, and sets the action delay from the battle mode unless the type
 * opted out. isPermitToNext lets a Damage action cut in at any time and anything else only once
 * isActionEnd is true. Because request writes the state that end() reads, each end applies the
 * choices of the latest request.
 */
namespace app.Em3000.Action
{
    /// <summary>
    /// Starts a grab attack of the given Type, setting a safe-space check per type, and on end sets
    /// the attack delay unless the type opts out.
    /// </summary>
    public class Grapple : Base
    {
        /// <summary>
        /// Cast from ActionCode.Type, so the order fixes the numbers callers send; the name text is
        /// also passed as the grab key, so renaming a member changes the key.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// CommonTurn is pinned to 0 and each later member counts up by one. For example, an
            /// ActionCode.Type of 5 means CommonThrowL and 20 means CommonFinishMove.
            /// </summary>
            CommonTurn = 0,
            CommonHeadButt,
            CommonKnee,
            CommonShovelLift,
            CommonThrowR,
            CommonThrowL,
            CommonGetOut,
            CommonFinishNeck,
            CommonMount,
            Chapter3Battle1NeckSlash,
            Chapter3Battle1NoNeckSlash,
            Chapter3Battle1CutLeg,
            Chapter3Battle1FinalClimax,
            Chapter3Battle2FinalCutting,
            Chapter3Battle2FinalCuttingBack,
            Chapter3Battle2FinalShotGunGuard,
            Em8000BattleOfSaw,
            Em8000LegCut,
            Em8000CuttingHead,
            Em8000CuttingFinal,
            /// <summary>
            /// No case in request handles this value, so requesting it returns false. Its name is
            /// used only as the wait motion key started by CommonFinishNeck.
            /// </summary>
            CommonFinishMove,
        }

        /// <summary>
        /// Set by types whose end must not start an attack delay.
        /// </summary>
        private bool _IsNotSetDelayTimer = false;//アクション終了時にディレイタイマーを設定しない
        /// <summary>
        /// Nothing here sets it above zero, so end() always takes the delay from the battle mode
        /// table.
        /// </summary>
        private float _DelayTimer = 0f;//ディレイタイマー
        /// <summary>
        /// Set only by the CommonTurn case and read in end(), where it raises
        /// MyAction.IsCommonTurnEnd once the turn grab finishes.
        /// </summary>
        private bool _IsCommonTurn = false;//ターンフラグ

        //初期セーフスペース
        private float _SafeSpaceTimer = 0f;
        /// <summary>
        /// Forward and back are offsets along local Z; for example forward (0,0,1.5) and back
        /// (0,0,-1.5) check 1.5 units ahead and behind with radius 0.5.
        /// </summary>
        private float _SafeSpaceRadius = 0f;
        /// <summary>
        /// Every case that sets up a safe space rewrites both offsets just before calling
        /// setupSafeSpaceParam, so they hold only the values of the most recent such request.
        /// </summary>
        private via.vec3 _SafeSpaceOffsetForward;
        private via.vec3 _SafeSpaceOffsetBack;

        // アクションの登録用のID
        public override int ID
        {
            // The registration number comes from the ActionNo enum, so it follows whatever value
            // ActionNo gives Grapple.
            get { return (int)ActionNo.Grapple; }
        }

        /// <summary>
        /// Only forwards to the base setup. No grab state is prepared here; all of it is set per
        /// request.
        /// </summary>
        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
        }

        /// <summary>
        /// Decides whether a newly requested action may replace the running grab.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            // A next action with the Damage number is let through at once, so a Damage action can
            // take over before the grab motion finishes.
            if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            else if (next.No == (int)ActionNo.Damage)
            {
                return true;
            }
            // Apart from the three damage reactions, the grab cannot be cut until it has ended.
            return isActionEnd;
        }

        /// <summary>
        /// Returns whatever the chosen grab call returns, and false for any type without a case.
        /// The case alone decides which grab call is made and with what start and constraint modes.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            // Reset on each request because the same instance serves every type and would
            // otherwise keep the last type's flags.
            _IsNotSetDelayTimer = false;
            _DelayTimer = 0f;
            _IsCommonTurn = false;
            // Cleared here and set again only in end() of a turn grab, so readers see it only
            // after that turn finishes.
            MyAction.IsCommonTurnEnd = false;


            // Starts as None, but every case that passes it to setupSafeSpaceParam overwrites it
            // first, so None never reaches that call.
            GrappleBase.SafeSpaceParam.FindType findType = GrappleBase.SafeSpaceParam.FindType.None;

            // The cast is unchecked. A number outside the enum, or 20 (CommonFinishMove), falls to
            // default. For example, a Type of 1 lands in CommonHeadButt.
            switch ((Type)actionCode.Type)
            {
                case Type.CommonTurn:
                    // A turn sets no delay and marks IsCommonTurnEnd when it ends.
                    _IsNotSetDelayTimer = true;//タイム設定しない
                    _IsCommonTurn = true;

                    // The turn uses a 0.3 timer and a 0.5 radius.
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    // The turn checks 1.5 units ahead on local Z, farther than the 1.0 used by the
                    // head butt and knee. Its zero back offset adds no distance behind.
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = via.vec3.Zero;
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    // Every setup call here uses the same terrain filter, the full-turn angle 2π
                    // and the default base object. Only the find type, timer, radius and the two
                    // offsets change between cases.
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    // Player-to-enemy with no position lerp, so the enemy is not moved into place
                    // before the turn.
                    return requestGrapple(Target, Type.CommonTurn.ToString()
                        , EnemyGrappleBase.GrappleStartType.NoPosLerp, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.PlayerToEnemy, true);
                // Head butt uses the shortest timer, 0.1, with the check reaching 1.0 ahead and
                // 1.5 behind.
                case Type.CommonHeadButt:
                    _SafeSpaceTimer = 0.1f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f,-1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    // Sync start with the EnemyToPlayer constraint is the pairing most cases
                    // share. Only the turn, neck slash, cut leg and final cutting back use
                    // PlayerToEnemy.
                    return requestGrapple(Target, Type.CommonHeadButt.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Knee uses the same safe-space values and modes as the head butt; only the grab
                // key differs.
                case Type.CommonKnee:
                    _SafeSpaceTimer = 0.1f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.CommonKnee.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Shovel lift checks farther ahead (1.5) than behind (1.0), with a 0.5 timer.
                case Type.CommonShovelLift:
                    _SafeSpaceTimer = 0.5f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.CommonShovelLift.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // The throws opt out of the attack delay, so end() sets no delay after them.
                case Type.CommonThrowR:
                    _IsNotSetDelayTimer = true;
                    _SafeSpaceTimer = 0.5f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    // In the three Em8000 modes only position is checked, so the throw can start
                    // facing any way.
                    findType = MyThink.BattleMode == Em3000Think.Mode.Em8000Axe
                        || MyThink.BattleMode == Em3000Think.Mode.Em8000Hand
                        || MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors
                        ? GrappleBase.SafeSpaceParam.FindType.Position
                        : GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    // ToString gives the member name, here "CommonThrowR", and that name is the
                    // key requestGrapple receives.
                    return requestGrapple(Target, Type.CommonThrowR.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Mirror of CommonThrowR: same delay opt-out, same values and same mode-dependent
                // find type. Only the key differs.
                case Type.CommonThrowL:
                    _IsNotSetDelayTimer = true;
                    _SafeSpaceTimer = 0.5f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = MyThink.BattleMode == Em3000Think.Mode.Em8000Axe
                        || MyThink.BattleMode == Em3000Think.Mode.Em8000Hand
                        || MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors
                        ? GrappleBase.SafeSpaceParam.FindType.Position
                        : GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.CommonThrowL.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Get-out uses the same values as CommonMount: timer 0.5, radius 0.5, 1.5 ahead
                // and 1.5 behind.
                case Type.CommonGetOut:
                    _SafeSpaceTimer = 0.5f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.CommonGetOut.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Finish neck is the only case that stores MyAction.GrappleType and starts through
                // requestGrappleOwnerWait instead of requestGrapple. That call takes no start
                // type.
                case Type.CommonFinishNeck:
                    //かける側は理想位置でやりたいので待ち状態に飛びたく、分岐に応じて放す先を変えたいので文字列で管理
                    //直つかみの場合は攻撃側が片手で握りっぱなしになるのを防ぐ狙いもあり。
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    // Stores the type name and plays the owner wait motion under the finish-move
                    // name, so which release follows is decided by this string.
                    MyAction.GrappleType = Type.CommonFinishNeck.ToString();
                    // The key passed is "CommonFinishMove", not "CommonFinishNeck". The neck name
                    // reaches the grab code only through the MyAction.GrappleType set just before.
                    return requestGrappleOwnerWait(Target, Type.CommonFinishMove.ToString()
                        , via.motion.InterpolationMode.CrossFade, GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Mount is a Sync, EnemyToPlayer grab with the shared values of 0.5 timer, 0.5
                // radius and 1.5 each way.
                case Type.CommonMount:
                    _SafeSpaceTimer = 0.5f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.CommonMount.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Neck slash, like the turn, starts with NoPosLerp and the PlayerToEnemy
                // constraint, and it also uses a 0.3 timer.
                case Type.Chapter3Battle1NeckSlash:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle1NeckSlash.ToString()
                        , EnemyGrappleBase.GrappleStartType.NoPosLerp, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.PlayerToEnemy, true);
                // The no-neck-slash grab of the same battle uses the same check values but starts
                // with Sync and EnemyToPlayer instead.
                case Type.Chapter3Battle1NoNeckSlash:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle1NoNeckSlash.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // No safe-space setup here, so the check set by the previous request is the one
                // that applies.
                case Type.Chapter3Battle1CutLeg:
                    _IsNotSetDelayTimer = true;
                    // Cut leg opts out of the delay and, like the neck slash, starts with
                    // NoPosLerp and PlayerToEnemy.
                    return requestGrapple(Target, Type.Chapter3Battle1CutLeg.ToString()
                        , EnemyGrappleBase.GrappleStartType.NoPosLerp, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.PlayerToEnemy, true);
                // Final climax keeps the attack delay, so its end() looks up the battle mode
                // delay.
                case Type.Chapter3Battle1FinalClimax:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.5f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.5f);
                    // Position only, so the final climax is not blocked by the direction it faces.
                    findType = GrappleBase.SafeSpaceParam.FindType.Position;
                    // Same setup call as the neck slash cases; only the find type differs from
                    // their values.
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle1FinalClimax.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // The three Chapter3Battle2 final grabs widen the radius to 1.0. Of these, the
                // shotgun guard also reaches 2.0 behind.
                case Type.Chapter3Battle2FinalCutting:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 1.0f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle2FinalCutting.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Same check as FinalCutting, but the constraint runs PlayerToEnemy while the
                // start stays Sync.
                case Type.Chapter3Battle2FinalCuttingBack:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 1.0f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle2FinalCuttingBack.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.PlayerToEnemy, true);
                case Type.Chapter3Battle2FinalShotGunGuard:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 1.0f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -2.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Chapter3Battle2FinalShotGunGuard.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Em8000 saw and leg cut share the 1.0 radius of the Chapter3Battle2 finals, while
                // the two Em8000 cutting grabs go back to 0.5.
                case Type.Em8000BattleOfSaw:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 1.0f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Em8000BattleOfSaw.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                case Type.Em8000LegCut:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 1.0f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Em8000LegCut.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                case Type.Em8000CuttingHead:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -1.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Em8000CuttingHead.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // Cutting final checks position only, with the check reaching 2.0 behind and 1.0
                // ahead.
                case Type.Em8000CuttingFinal:
                    _SafeSpaceTimer = 0.3f;
                    _SafeSpaceRadius = 0.5f;
                    _SafeSpaceOffsetForward = new via.vec3(0f, 0f, 1.0f);
                    _SafeSpaceOffsetBack = new via.vec3(0f, 0f, -2.0f);
                    findType = GrappleBase.SafeSpaceParam.FindType.Position;
                    MyEnemyGrapple.setupSafeSpaceParam(findType, _SafeSpaceTimer, _SafeSpaceRadius
                        , app.Collision.CollisionSystem.Filter.TerrainCheckBoss
                        , _SafeSpaceOffsetForward, _SafeSpaceOffsetBack, MathEx.PI * 2f
                        , GrappleBase.SafeSpaceParam.BaseObjectType.Default);

                    return requestGrapple(Target, Type.Em8000CuttingFinal.ToString()
                        , EnemyGrappleBase.GrappleStartType.Sync, via.motion.InterpolationMode.CrossFade
                        , GrappleBase.ConstModeType.EnemyToPlayer, true);
                // An unknown type starts nothing and returns false.
                default:
                    break;
            }
            // Reached only from default, because every case returns from inside the switch.
            return false;
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            // Cleared so the grab takes priority even if a probing attack has not finished.
            MyAction.IsStepInEnd = false;//おためし攻撃が終わってなくてもつかむ攻撃を優先させる
        }

        /// <summary>
        /// base.end runs first. Then anger is reset, and the turn flag and the delay are applied
        /// from what request left in the fields.
        /// </summary>
        public override void end()
        {
            base.end();
            // Anger is reset after every grab, whatever the type.
            MyStatus.AngerRate = 0f;
            if (_IsCommonTurn)
            {
                MyAction.IsCommonTurnEnd = true;
            }
            // Example: a CommonHeadButt in Chapter3Battle2 ends with the delay taken from
            // chapter3Battle2.AttackMHitDelay, while a CommonThrowR in any mode skips this block
            // and sets no delay.
            if (_IsNotSetDelayTimer == false)
            {
                float setDelayTime = 0f;
                // A positive stored delay takes priority over the table; zero or negative falls
                // through to the battle mode lookup.
                if (_DelayTimer > 0f)
                {
                    setDelayTime = _DelayTimer;
                }
                else
                {
                    // Modes not listed leave the delay at 0, which is still passed to
                    // setActionDelayTimer.
                    switch (MyThink.BattleMode)
                    {
                        // Each listed mode reads AttackMHitDelay from its own directive, so the
                        // per-battle delay value lives there and not in this class.
                        case Em3000Think.Mode.Chapter3Battle1:
                            setDelayTime = MyThink.BattleDirective.chapter3Battle1.AttackMHitDelay;
                            break;
                        case Em3000Think.Mode.Chapter3Battle2:
                            setDelayTime = MyThink.BattleDirective.chapter3Battle2.AttackMHitDelay;
                            break;
                        case Em3000Think.Mode.Chapter3Battle1Final:
                        // The Chapter3Battle1Final mode shares the axe battle's delay value.
                        case Em3000Think.Mode.Em8000Axe:
                            setDelayTime = MyThink.BattleDirectiveAxe.AttackMHitDelay;
                            break;
                    }
                }

                // Called for every type that did not opt out, even when setDelayTime is still 0,
                // for example in Em8000Hand mode.
                MyAction.setActionDelayTimer(setDelayTime);
            }
        }
    }
}
