using app.Command;

namespace app.Command
{

    /// <summary>
    /// Em3100用のコマンドID
    /// </summary>
    /// 
    public class Em3100CommandID : EnemyCommonID
    {
        // 見下ろし
        public static readonly uint OverLook = CommandUpdater.commandNameToId("OverLook");

        // 見下ろし移動
        public static readonly uint WalkOverLook = CommandUpdater.commandNameToId("WalkOverLook");

        // 振り返り歩き
        public static readonly uint WalkLookBack = CommandUpdater.commandNameToId("WalkLookBack");

        // 発見方向転換
        public static readonly uint DiscoveryTurn = CommandUpdater.commandNameToId("DiscoveryTurn");

        // 発見ループ
        public static readonly uint DiscoveryLoop = CommandUpdater.commandNameToId("DiscoveryLoop");

        // 咳
        public static readonly uint Cough = CommandUpdater.commandNameToId("Cough");

        // 怪しみ
        public static readonly uint Suspicion = CommandUpdater.commandNameToId("Suspicion");

        // 前髪設定
        public static readonly uint SetHair = CommandUpdater.commandNameToId("SetHair");

        // 恐れ
        public static readonly uint Fret = CommandUpdater.commandNameToId("Fret");

        // 歩き憂慮
        public static readonly uint WalkFret = CommandUpdater.commandNameToId("WalkFret");

        // 歩き回避
        public static readonly uint WalkEvade = CommandUpdater.commandNameToId("WalkEvade");

        // ドア開け
        public static readonly uint DoorOpen = CommandUpdater.commandNameToId("DoorOpen");
    } // end of class Em3100CommandID

} // end of namespace app.Command
