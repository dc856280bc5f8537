/*
 * Hashes each motion tag name once, at type initialization, into the uint keys that actions put in
 * RequestParam.TagHash and that motion handlers compare against.
 * registerToBasicAnimationController hands every one of those tags to a BasicAnimationController,
 * pairing it with its em3100 motion group or groups under a kind of action. Idle, one-motion and
 * attack actions take a single group; normal move and pivot turn actions take a left group and a
 * right group.
 */
namespace app
{
    /// <summary>
    /// Only static fields. Their values come from the name strings, so renaming a field keeps its
    /// hash, while editing a string changes it everywhere the tag is requested.
    /// </summary>
    public class Em3100ActionTag
    {

        /*
         * Tag番号
         */

        // 待機
        public static readonly uint Idle = MotionDelegate.makeHash("Idle");
        // 歩き
        public static readonly uint Walk = MotionDelegate.makeHash("Walk");
        // 走り
        public static readonly uint Run = MotionDelegate.makeHash("Run");
        // 方向転換
        public static readonly uint Turn = MotionDelegate.makeHash("Turn");
        // OverLook（見下ろし）
        public static readonly uint OverLook_L = MotionDelegate.makeHash("OverLook_L");
        /// <summary>
        /// The L and R variants are separate tags, each mapped below to its own one-motion group.
        /// </summary>
        public static readonly uint OverLook_R = MotionDelegate.makeHash("OverLook_R");
        // 発見向き
        public static readonly uint DiscoveryTurn = MotionDelegate.makeHash("DiscoveryTurn");
        // 発見ループ
        public static readonly uint DiscoveryLoop = MotionDelegate.makeHash("DiscoveryLoop");
        // 咳
        public static readonly uint Cough = MotionDelegate.makeHash("Cough");
        // 訝し
        public static readonly uint Suspicion = MotionDelegate.makeHash("Suspicion");
        // 前髪
        public static readonly uint SetHair = MotionDelegate.makeHash("SetHair");
        // 恐れ
        public static readonly uint Fret = MotionDelegate.makeHash("Fret");
        // 歩き憂慮
        public static readonly uint WalkFret = MotionDelegate.makeHash("WalkFret");
        // 歩き回避
        public static readonly uint WalkEvade_L = MotionDelegate.makeHash("WalkEvade_L");
        public static readonly uint WalkEvade_R = MotionDelegate.makeHash("WalkEvade_R");
        // バグ穴-待機
        public static readonly uint BugHoleIdle = MotionDelegate.makeHash("BugHoleIdle");
        // バグ穴-被ダメ-汎用
        public static readonly uint BugHoleDamage = MotionDelegate.makeHash("BugHoleDamage");
        // バグ穴-死亡-汎用
        public static readonly uint BugHoleDead = MotionDelegate.makeHash("BugHoleDead");
        // ドア開け
        public static readonly uint DoorOpenL = MotionDelegate.makeHash("DoorOpenL");
        public static readonly uint DoorOpenR = MotionDelegate.makeHash("DoorOpenR");
        // バグ穴-気絶
        public static readonly uint BugHoleStun = MotionDelegate.makeHash("BugHoleStun");
        // バグ穴-炎ダメージ-汎用
        public static readonly uint BugHoleFireDamage = MotionDelegate.makeHash("BugHoleFireDamage");
        // バグ穴-錯乱待機
        public static readonly uint BugHoleCrazyIdle = MotionDelegate.makeHash("BugHoleCrazyIdle");
        // バグ指示
        public static readonly uint BugInstruct = MotionDelegate.makeHash("BugInstruct");
        // バグ穴生成指示
        public static readonly uint BugHoleInstruct = MotionDelegate.makeHash("BugHoleInstruct");
        // 見下ろし移動
        public static readonly uint WalkOverLook_L = MotionDelegate.makeHash("WalkOverLook_L");
        public static readonly uint WalkOverLook_R = MotionDelegate.makeHash("WalkOverLook_R");
        // 振り返り移動
        public static readonly uint WalkLookBack_L = MotionDelegate.makeHash("WalkLookBack_L");
        public static readonly uint WalkLookBack_R = MotionDelegate.makeHash("WalkLookBack_R");
        // 方法転換
        public static readonly uint DiscoveryTurnChap33 = MotionDelegate.makeHash("DiscoveryTurnChap33");
        // 発見ループ
        public static readonly uint DiscoveryLoopChap33 = MotionDelegate.makeHash("DiscoveryLoopChap33");
        // 走りCh.33
        public static readonly uint RunChap33 = MotionDelegate.makeHash("RunChap33");
        // バグ指示(巡回中)
        public static readonly uint PatrolBugInstruct = MotionDelegate.makeHash("PatrolBugInstruct");
        //ループ歩きの差分
        public static readonly uint WalkFretLoop1 = MotionDelegate.makeHash("WalkFretLoop1");
        /// <summary>
        /// Both loop variants are separate tags, and both are registered below as normal moves.
        /// </summary>
        public static readonly uint WalkFretLoop2 = MotionDelegate.makeHash("WalkFretLoop2");
        //リバース歩きの差分
        public static readonly uint BugHoleDeadWait = MotionDelegate.makeHash("BugHoleDeadWait");
        // 連続振り返り
        public static readonly uint WalkLookBackTurn = MotionDelegate.makeHash("WalkLookBackTurn");
        // 死亡
        public static readonly uint Dead = MotionDelegate.makeHash("Dead");
        // Chapter33テスト用
        // オーダー停止
        public static readonly uint OrderBugholeInstructEnd = MotionDelegate.makeHash("OrderBugholeInstructEnd");
        /// <summary>
        /// These three are requested by DLC_TestAction; OrderStun's inner states are in
        /// Em3100Hash.MotionStateTag.
        /// </summary>
        public static readonly uint OrderBugInstructEnd = MotionDelegate.makeHash("OrderBugInstructEnd");
        public static readonly uint OrderStun = MotionDelegate.makeHash("OrderStun");
        /// <summary>
        /// Each tag declared above is registered exactly once here, and a tag's kind of action
        /// decides how many motion groups it needs.
        /// </summary>
        public static void registerToBasicAnimationController(BasicAnimationController bac)
        {
            bac.registerIdleAction(Idle, MotionGroupIDList.em3100.Idle);
            // Normal moves take a left motion group and then a right one.
            bac.registerNormalMoveAction(Walk, MotionGroupIDList.em3100.Walk_Left, MotionGroupIDList.em3100.Walk_Right);
            bac.registerNormalMoveAction(Run, MotionGroupIDList.em3100.Run_Left, MotionGroupIDList.em3100.Run_Right);
            // Pivot turns also take a left group and then a right group.
            bac.registerPivotTurnAction(Turn, MotionGroupIDList.em3100.Turn_Left, MotionGroupIDList.em3100.Turn_Right);
            bac.registerOneMotionAction(OverLook_L, MotionGroupIDList.em3100.OverLook_Left);
            bac.registerOneMotionAction(OverLook_R, MotionGroupIDList.em3100.OverLook_Right);
            bac.registerPivotTurnAction(DiscoveryTurn, MotionGroupIDList.em3100.DiscoveryTurn_Left, MotionGroupIDList.em3100.DiscoveryTurn_Right);
            // DiscoveryLoop is registered as an idle action, so, like Idle, it takes a single
            // group.
            bac.registerIdleAction(DiscoveryLoop, MotionGroupIDList.em3100.DiscoveryLoop);
            bac.registerOneMotionAction(Cough, MotionGroupIDList.em3100.Cough);
            bac.registerOneMotionAction(Suspicion, MotionGroupIDList.em3100.Suspicion);
            bac.registerOneMotionAction(SetHair, MotionGroupIDList.em3100.SetHair);
            bac.registerOneMotionAction(Fret, MotionGroupIDList.em3100.Fret);
            bac.registerOneMotionAction(WalkEvade_L, MotionGroupIDList.em3100.WalkEvade_Left);
            bac.registerOneMotionAction(WalkEvade_R, MotionGroupIDList.em3100.WalkEvade_Right);
            bac.registerIdleAction(BugHoleIdle, MotionGroupIDList.em3100.BugHoleIdle);
            bac.registerOneMotionAction(BugHoleDamage, MotionGroupIDList.em3100.BugHoleDamage);
            bac.registerOneMotionAction(BugHoleDead, MotionGroupIDList.em3100.BugHoleDead);
            bac.registerOneMotionAction(DoorOpenL, MotionGroupIDList.em3100.DoorOpen_Left);
            bac.registerOneMotionAction(DoorOpenR, MotionGroupIDList.em3100.DoorOpen_Right);
            bac.registerOneMotionAction(BugHoleStun, MotionGroupIDList.em3100.BugHoleStun);
            bac.registerOneMotionAction(BugHoleFireDamage, MotionGroupIDList.em3100.BugHoleFireDamage);
            bac.registerIdleAction(BugHoleCrazyIdle, MotionGroupIDList.em3100.BugHoleCrazyIdle);
            bac.registerOneMotionAction(BugInstruct, MotionGroupIDList.em3100.BugInstruct);
            // BugHoleInstruct is one one-motion action; its Start, Loop and End phases are FSM
            // states inside it, which the BugHoleInstruct handlers see through
            // Em3100Hash.MotionStateTag.
            bac.registerOneMotionAction(BugHoleInstruct, MotionGroupIDList.em3100.BugHoleInstruct);
            bac.registerOneMotionAction(WalkOverLook_L, MotionGroupIDList.em3100.WalkOverLook_Left);
            bac.registerOneMotionAction(WalkOverLook_R, MotionGroupIDList.em3100.WalkOverLook_Right);
            bac.registerOneMotionAction(WalkLookBack_L, MotionGroupIDList.em3100.WalkLookBack_Left);
            bac.registerOneMotionAction(WalkLookBack_R, MotionGroupIDList.em3100.WalkLookBack_Right);
            bac.registerOneMotionAction(WalkFret, MotionGroupIDList.em3100.WalkFret);
            bac.registerPivotTurnAction(DiscoveryTurnChap33, MotionGroupIDList.em3100.DiscoveryTurnChap33_Left, MotionGroupIDList.em3100.DiscoveryTurnChap33_Right);
            bac.registerIdleAction(DiscoveryLoopChap33, MotionGroupIDList.em3100.DiscoveryLoopChap33);
            bac.registerNormalMoveAction(RunChap33, MotionGroupIDList.em3100.RunChap33_Left, MotionGroupIDList.em3100.RunChap33_Right);
            // PatrolBugInstruct is the only tag here registered as an attack action.
            bac.registerAttackAction(PatrolBugInstruct, MotionGroupIDList.em3100.PatrolBugInstruct);
            // Both loop variants pass the same group for left and right, so the side chosen makes
            // no difference to them.
            bac.registerNormalMoveAction(WalkFretLoop1, MotionGroupIDList.em3100.WalkFretLoop1, MotionGroupIDList.em3100.WalkFretLoop1);
            bac.registerNormalMoveAction(WalkFretLoop2, MotionGroupIDList.em3100.WalkFretLoop2, MotionGroupIDList.em3100.WalkFretLoop2);
            bac.registerOneMotionAction(BugHoleDeadWait, MotionGroupIDList.em3100.BugHoleDeadWait);
            bac.registerOneMotionAction(WalkLookBackTurn, MotionGroupIDList.em3100.WalkLookBackTurn);
            bac.registerOneMotionAction(Dead, MotionGroupIDList.em3100.Dead);
            bac.registerOneMotionAction(OrderBugholeInstructEnd, MotionGroupIDList.em3100.OrderBugholeInstructEnd);
            bac.registerOneMotionAction(OrderBugInstructEnd, MotionGroupIDList.em3100.OrderBugInstructEnd);
            bac.registerOneMotionAction(OrderStun, MotionGroupIDList.em3100.OrderStun);
        }
    }
}
