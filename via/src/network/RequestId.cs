/*
 * Request codes grouped by value / 0x100: 1 context, 2 peer-to-peer, 3 session, 4 ranking, 5
 * achievement, 6 storage. The low byte numbers requests within a group. For example, SessionJoin
 * 0x303 / 0x100 = 3 (session), and 0x303 & 0xFF = 3 (third). The ranking group starts at 0x402.
 */
namespace via.network
{
    [via.attribute.NativeType]
    public enum RequestId : int {
        ContextStart = 0x101,
        P2pConnect = 0x201,
        SessionCreate = 0x301,
        SessionSearch = 0x302,
        SessionJoin = 0x303,
        SessionLock = 0x304,
        SessionKick = 0x305,
        SessionInvite = 0x306,
        SessionStart = 0x307,
        SessionEnd = 0x308,
        SessionChat = 0x309,
        RankingRegister = 0x402,
        RankingGetScoreListByRange = 0x403,
        RankingGetScoreListByUniqueId = 0x404,
        RankingGetAttach = 0x405,
        AchievementWrite = 0x501,
        AchievementRead = 0x502,
        StorageGetInfo = 0x601,
        StorageUnlink = 0x602,
        StorageOpen = 0x603,
        StorageWrite = 0x604,
        StorageRead = 0x605,
    }
}
