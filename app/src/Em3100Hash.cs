/*
 * Holds static hashes of motion FSM variable names and state tag names, each computed once with
 * MotionDelegate.makeHash and grouped by use into nested classes. Actions write Variables such as
 * bEnd through setBoolToMotionFsmVariable. They compare MotionStateTag values against the tag hash
 * passed to their motion handlers.
 */
namespace app
{
    public class Em3100Hash
    {
        // 変数名
        public class Variables
        {
            // 怪しみ
            public static readonly uint fSuspicionAngle = MotionDelegate.makeHash("SuspicionAngle");

            // 死亡関係
            public static readonly uint iDamageTypeNo = MotionDelegate.makeHash("iDamageTypeNo");

            /// <summary>
            /// Each value is the hash of the string given, not of the field name, so only the
            /// string has to match the motion FSM.
            /// </summary>
            public static readonly uint iDeadStartTypeNo = MotionDelegate.makeHash("iDeadStartTypeNo");

            // end変数
            public static readonly uint bEnd = MotionDelegate.makeHash("bEnd");

            // 棒攻撃 定義の場所わからなくて勢いで書いたのでここの位置が妥当かわからない。。
            public static readonly uint StickAttackAngle = MotionDelegate.makeHash("StickAttackAngle");
            public static readonly uint StickAttackDist = MotionDelegate.makeHash("StickAttackDist");

            // ドア開き先
            public static readonly uint bLeft = MotionDelegate.makeHash("bLeft");
            public static readonly uint bRight = MotionDelegate.makeHash("bRight");

        } // end of class Variables

        // ステート
        public class MotionStateTag
        {
            // 死亡
            public static readonly uint DeadStart = MotionDelegate.makeHash("DeadStart");
            public static readonly uint DeadLoop = MotionDelegate.makeHash("DeadLoop");
            public static readonly uint DeadEnd = MotionDelegate.makeHash("DeadEnd");
            // ドア開き
            public static readonly uint DoorOpenStart = MotionDelegate.makeHash("DoorOpenStart");
            public static readonly uint DoorOpenEnd = MotionDelegate.makeHash("DoorOpenEnd");
            public static readonly uint DoorOpenLookBack_L = MotionDelegate.makeHash("DoorOpenLookBack_L");
            public static readonly uint DoorOpenLookBack_R = MotionDelegate.makeHash("DoorOpenLookBack_R");

            // 炎ダメージ
            public static readonly uint FireDamageStart = MotionDelegate.makeHash("FireDamageStart");
            public static readonly uint FireDamageLoop = MotionDelegate.makeHash("FireDamageLoop");
            public static readonly uint FireDamageEnd = MotionDelegate.makeHash("FireDamageEnd");

            // 気絶
            public static readonly uint StunStart = MotionDelegate.makeHash("StunStart");
            public static readonly uint StunLoop = MotionDelegate.makeHash("StunLoop");
            public static readonly uint StunEnd = MotionDelegate.makeHash("StunEnd");

            // バグ穴指示
            public static readonly uint BugHoleInstructStart = MotionDelegate.makeHash("BugHoleInstructStart");
            /// <summary>
            /// BugHoleInstruct's Enter handler spawns on Start, and its Run handler times Loop and
            /// finishes on End.
            /// </summary>
            public static readonly uint BugHoleInstructLoop = MotionDelegate.makeHash("BugHoleInstructLoop");
            public static readonly uint BugHoleInstructEnd = MotionDelegate.makeHash("BugHoleInstructEnd");

            // オーダー指示テスト
            public static readonly uint OrderStunStart = MotionDelegate.makeHash("OrderStunStart");
            /// <summary>
            /// DLC_TestAction's Run handler times OrderStunLoop and finishes on OrderStunEnd;
            /// OrderStunStart is only registered.
            /// </summary>
            public static readonly uint OrderStunLoop = MotionDelegate.makeHash("OrderStunLoop");
            public static readonly uint OrderStunEnd = MotionDelegate.makeHash("OrderStunEnd");

        } // end of class MotionStateTag

        public class EventActionStateTag
        {
            public static readonly uint MotherFallDead = MotionDelegate.makeHash("MotherFallDead");
            public static readonly uint MotherCloseDoor = MotionDelegate.makeHash("MotherCloseDoor");
            public static readonly uint MotherFloorBreak = MotionDelegate.makeHash("MotherFloorBreak");
        } // end of class EventActionStateTag

    } // end of class Em3100Hash

} // end of namespace app
