namespace via.network
{
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class Error
    {
        public const int              None                                  =       0;    // エラーが無い(error does not exist)
        public const int                Level_None                          =       0;
        public const int                Level_Request                       =       1;
        public const int                Level_Service                       =       2;
        public const int                Level_Context                       =       3;
        public const int                Level_App                           =       4;
        public const int              Service_None                          =       0;
        public const int              Service_Context                       =       1;
        public const int              Service_P2p                           =       2;
        public const int              Service_Session                       =       3;
        public const int              Service_Ranking                       =       4;
        public const int              Service_Achievement                   =       5;
        public const int              Service_Storage                       =       6;
        public const int              Service_Protocol                      =       7;
        public const int                Cause_CommonDebug                   =       1;    // デベロッパーが意図的に生成したエラー
        public const int                Cause_CommonActiveRelease           =       2;    // 自分がプロセスを継続できなくした事によるリリース
        public const int                Cause_CommonNoEnoughMemory          =      17;    // メモリが足りない(不正終了)
        public const int                Cause_CommonInvalidArgument         =      18;    // 呼び出しに不正な引数などを与えた
        public const int                Cause_CommonNotProvided             =      19;    
        public const int                Cause_CommonAlreadyInitialized      =      20;    // 呼び出しに不正な引数などを与えた(初期化済みを指示した)
        public const int                Cause_CommonNotInitialized          =      21;    // 呼び出しに不正な引数などを与えた(初期化されていない状態での指示)
        public const int                Cause_CommonEarlyDestruct           =      22;    // まだ終了していないのにオブジェクトを破棄しようとした
        public const int                Cause_CommonNoDependentObject       =      23;    // 必要なオブジェクトが存在しない
        public const int                Cause_CommonDataBroken              =      24;    // データが壊れている
        public const int                Cause_CommonDataLeftover            =      25;    // データが残っていた
        public const int                Cause_CommonDataMismatch            =      26;    // 与えたデータが不正だった
        public const int                Cause_CommonSizeOverflow            =      27;    // サイズ計算を誤った
        public const int                Cause_CommonNumOverflow             =      28;    // あるサイズ範囲より大きい数を与えた
        public const int                Cause_CommonOutOfRange              =      29;    // あるサイズ範囲外データを与えた
        public const int                Cause_CommonAbort                   =      49;    // 中止した
        public const int                Cause_CommonTimeout                 =      65;    // ひたすら待っていたらタイムアウトした(低レイヤーからのエラー)
        public const int                Cause_CommonDnsTimeout              =      66;
        public const int                Cause_CommonLowLevel                =      81;    // 低レイヤーからのエラー
        public const int                Cause_CommonNativeApi               =      82;    // APIエラー
        public const int                Cause_CommonAppSuspend              =      97;    // アプリのサスペンドの為、処理を中断します
        public const int                Cause_CommonAppShutdown             =      98;    // アプリのシャットダウンの為、処理を中断します
        public const int                Cause_ContextLinkStateInactive      =     129;    // Live Connection System が Inactiveな状況に陥った 
        public const int                Cause_ContextLostAuth               =     130;    // 認証が剥奪された
        public const int                Cause_ContextNotAuth                =     131;    // 認証されていない
        public const int                Cause_ContextBanned                 =     132;    // 認証はされたが、Bannedされている(警告ではない)
        public const int                Cause_ContextExpire                 =     133;    // 期限切れ
        public const int                Cause_ContextServerFull             =     134;    // サーバー(クラスタ)容量が一杯
        public const int                Cause_ContextServerAccessLimited    =     135;    // アプリケーションへの同時接続数が制限中
        public const int                Cause_ContextUserAccessLimited      =     136;    // ユーザーの同時接続数が制限中
        public const int                Cause_ContextUserChanged            =     137;    // user has changed
        public const int              Method_ContextUpdate                  =       0;
        public const int              Method_ContextStart                   =       1;
        public const int                Cause_P2pDisconnectByPeer           =     129;    // 相手側からの切断要求/セッション開始
        public const int                Cause_P2pCloseByPeer                =     130;    // 自分が作成していない接続を相手側からCloseされた
        public const int                Cause_P2pSendSelf                   =     131;    // 送信側のエラー (ESP内で発生したエラー含)
        public const int                Cause_P2pSendPeer                   =     132;    // 相手側の送信エラーを検知
        public const int                Cause_P2pRecvSelf                   =     133;    // 受信側のエラー (ESP内で発生したエラー含)
        public const int                Cause_P2pRecvPeer                   =     134;    // 相手側の受信エラーを検知
        public const int              Method_P2pUpdate                      =       0;
        public const int              Method_P2pConnect                     =       1;
        public const int                Cause_SessionPeerOpenTimeout        =     129;    // 接続完了(一部除く)待ちタイムアウト
        public const int                Cause_SessionPeerNumOverflow        =     130;    // 保持数を超えた
        public const int                Cause_SessionPeerNorecvTimeout      =     131;    // 受信がなかったのでタイムアウト
        public const int                Cause_SessionPeerReliableOverflow   =     132;    // 信頼性通信の保持数が超えた
        public const int                Cause_SessionPeerDropBySync         =     133;    // 同期しなかったためPeerをドロップさせた
        public const int                Cause_SessionPeerDropAll            =     134;    // pingで定められた告知回数を超えたのでsession中断を通知
        public const int                Cause_SessionPeerUnstableAll        =     135;    // pingで定められた不安定敷居値を下回ったのでsession中断を通知
        public const int                Cause_SessionCannotOpenAllPeer      =     144;    // 通信path構築失敗
        public const int                Cause_SessionNoHost                 =     145;    // host(master)がいない
        public const int                Cause_SessionFull                   =     146;    // 枠がないため、session作成や入室が不可能
        public const int                Cause_SessionLocked                 =     147;    // 対象sessionが閉じられている
        public const int                Cause_SessionIsNotExist             =     148;    // 指定session無い
        public const int                Cause_SessionAlreadyExist           =     149;    // 既に指定session名がある
        public const int                Cause_SessionHostDeny               =     150;    // hostが相手の入室を拒絶した。
        public const int                Cause_SessionDuplicateJoin          =     151;    // 既に参加済みであるため入室を拒絶した。
        public const int                Cause_SessionPortNotOpen            =     152;    // 接続する際、PortがReadyでなかった
        public const int                Cause_SessionDisallow               =     153;    // sessionへの参加が認められない(banned, sns blockなど)
        public const int                Cause_SessionIncompatible           =     154;    // 非互換なネットワーク方式なためjoinを拒否された
        public const int                Cause_SessionIsNotStarted           =     155;    // active／inactiveへの変更に対して、それを行える状態ではなかった
        public const int                Cause_SessionAlreadyStarted         =     156;    // sessionへの参加申請を行ったがすでにsessionは開始済み
        public const int                Cause_SessionNoResponse             =     157;    // 応答がなかった。
        public const int                Cause_SessionDifferentVersion       =     158;    // 接続相手とのバージョンが異なる。
        public const int                Cause_SessionNotReady               =     159;    // 接続相手のstartが完了していない。
        public const int              Method_SessionUpdate                  =       0;
        public const int              Method_SessionCreate                  =       1;
        public const int              Method_SessionSearch                  =       2;
        public const int              Method_SessionJoin                    =       3;
        public const int              Method_SessionLock                    =       4;
        public const int              Method_SessionKick                    =       5;
        public const int              Method_SessionInvite                  =       6;
        public const int              Method_SessionStart                   =       7;
        public const int              Method_SessionEnd                     =       8;
        public const int              Method_SessionChat                    =       9;
        public const int              Method_RankingInitialize              =       0;
        public const int              Method_RankingUpdate                  =       1;
        public const int              Method_RankingRegister                =       2;
        public const int              Method_RankingGetScoreListByRange     =       3;
        public const int              Method_RankingGetScoreListByUniqueId  =       4;
        public const int              Method_RankingGetAttach               =       5;
        public const int              Method_AchievementUpdate              =       0;
        public const int              Method_AchievementWrite               =       1;
        public const int              Method_AchievementRead                =       2;
        public const int                Cause_StorageFileNotFound           =     129;    // 指定の記録がありません。
        public const int              Method_StorageUpdate                  =       0;
        public const int              Method_StorageGetInfo                 =       1;
        public const int              Method_StorageUnlink                  =       2;
        public const int              Method_StorageOpen                    =       3;
        public const int              Method_StorageWrite                   =       4;
        public const int              Method_StorageRead                    =       5;
        public const int                Cause_ComponentSendWindowFull       =     129;    // 送信向け処理に対してウィンドウ不足
        public const int                Cause_ComponentEntryMismatch        =     130;    // sendする際に相手が存在していなかった
        public const int              Method_ComponentUpdate                =       0;
        public const int              Method_ComponentSendMember            =       1;
        public const int                Cause_XboxOne_Multiplayer_Write_Session_Async                          = 218169345;
        public const int                Cause_XboxOne_Multiplayer_Set_Activity_Async                           = 218169346;
        public const int                Cause_XboxOne_Multiplayer_Get_Current_Session_Async                    = 218169347;
        public const int                Cause_XboxOne_Multiplayer_Try_Write_Session_Async                      = 218169348;
        public const int                Cause_XboxOne_Party_Register_Game_Session_Async                        = 218234881;
        public const int                Cause_XboxOne_Party_Add_Local_Users_Async                              = 218234882;
        public const int                Cause_XboxOne_Party_Register_Match_Session_Async                       = 218234883;
        public const int                Cause_XboxOne_Party_Register_Match_Session_Compare_Async               = 218234884;
        public const int                Cause_XboxOne_Matchmaking_Create_Match_Ticket_Async                    = 218300417;
        public const int                Cause_XboxOne_Matchmaking_Delete_Match_Ticket_Async                    = 218300418;
        public const int                Cause_XboxOne_Securedviceaddress_Frombase64string                      = 218365953;
        public const int                Cause_XboxOne_Socialservice_Set_Presence_Async                         = 218431489;
        public const int                Cause_XboxOne_Socialservice_Get_Presence_For_Social_Group_Async        = 218431490;
        public const int                Cause_XboxOne_Profileservice_Get_User_Profile_For_Social_Group_Async   = 218497025;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copy(via.network.Error errorPtr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void set(int level, int service, int method, int cause, int sub, int native);
        public extern bool Valid { get; }
        public extern int Level { get; }
        public extern int Service { get; }
        public extern int Method { get; }
        public extern int Cause { get; }
        public extern int No { get; }
        public extern int Sub { get; }
        public extern int Native { get; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class ErrorWithNativeUserId : via.network.Error
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copy(via.network.ErrorWithNativeUserId errorPtr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void set(int user_id, via.network.Error err);
        public extern int NativeUserId { get; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public abstract class NodeObject
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void releaseNode();
    }
}

namespace via.network.utility
{
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class UniqueId
    {
        public const uint BufSize = 48;
        public const uint HeadSize = 4;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int serialize(ref byte buf_ptr, uint buf_size);
        public extern bool Valid { get; }
        public extern ServiceType ServiceType { get; }
        public extern int ValidSize { get; }
        public extern string IdStr { get; }
        public extern ulong Hash { get; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class BinaryInfo
    {
        public class WrappedArrayContainer_Data : System.Collections.Generic.IList<byte>
        {
            BinaryInfo _object;
            public WrappedArrayContainer_Data(BinaryInfo v) { _object = v; }
            public System.Collections.Generic.IEnumerator<byte> GetEnumerator() { int count = (int)_object.getDataCount(); for(int i=0; i<count; i++) { yield return _object.getData((ulong)i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	        public void Add(byte item) { int count = (int)_object.getDataCount(); _object.setDataCount((ulong)(count + 1)); if((int)_object.getDataCount()==count) {throw new System.OutOfMemoryException();}; _object.setData((ulong)count, item); }
	        public void Clear() { int count = (int)_object.getDataCount(); _object.setDataCount(0); if(count!=0 && (int)_object.getDataCount()==count) {throw new System.OutOfMemoryException();}; }
            public bool Contains(byte item) { return IndexOf(item) != -1;}
	        public void CopyTo(byte[] dst, int arrayIndex) { int cur = 0; int count = (int)_object.getDataCount(); for(int i=0; i<count; i++) { dst[arrayIndex + cur] = _object.getData((ulong)i); cur++; } }
	        public bool Remove(byte item) { int count = (int)_object.getDataCount(); for(int i=0; i<count; i++) {if(item==_object.getData((ulong)i)) { byte tmp = item; for(int n=i; n<count; n++) { _object.setData((ulong)n, (n!=count-1)? _object.getData((ulong)n+1): (byte)0);} _object.setDataCount((ulong)(count-1)); if((int)_object.getDataCount()==count) { for(int n=count-2; n>=i; n--) { _object.setData((ulong)n+1, _object.getData((ulong)n));} _object.setData((ulong)i, tmp); throw new System.OutOfMemoryException();} return true;}} return false; }
	        public int Count { get { return (int)_object.getDataCount(); } }
	        public bool IsReadOnly { get { return false; } }
            public int IndexOf(byte item) { int count = (int)_object.getDataCount(); for(int i=0; i<count; i++) {if(item==_object.getData((ulong)i)) { return i; }} return -1; }
            public void Insert(int index, byte item) { int count = (int)_object.getDataCount(); _object.setDataCount((ulong)(count + 1)); if((int)_object.getDataCount()==count) {throw new System.OutOfMemoryException();}; for(int i=count-1; i>=index; i--) {_object.setData((ulong)i+1, _object.getData((ulong)i));} _object.setData((ulong)index, item); }
	        public void RemoveAt(int index) { int count = (int)_object.getDataCount(); if(index < 0 || index>=count){throw new System.ArgumentOutOfRangeException();} byte tmp = _object.getData((ulong)index); for(int n=index; n<count; n++) { _object.setData((ulong)n, (n!=count-1)? _object.getData((ulong)n+1): (byte)0);} _object.setDataCount((ulong)(count-1)); if((int)_object.getDataCount()==count) { for(int n=count-2; n>=index; n--) { _object.setData((ulong)n+1, _object.getData((ulong)n));} _object.setData((ulong)index, tmp); throw new System.OutOfMemoryException();} }
	        public byte this[int index] { get { int count = (int)_object.getDataCount(); if(index<0 || index>=count){throw new System.ArgumentOutOfRangeException();} return _object.getData((ulong)index); } set { int count = (int)_object.getDataCount(); if(index<0 || index>=count){throw new System.ArgumentOutOfRangeException();} _object.setData((ulong)index, value); } }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::network::utility::BinaryInfo::getData() is deprecated. use wrapped property via::network::utility.BinaryInfo.Data instead.")]
        public extern byte getData(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getDataCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::network::utility::BinaryInfo::setData() is deprecated. use wrapped property via::network::utility.BinaryInfo.Data instead.")]
        public extern void setData(ulong index, byte data);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setDataCount(ulong count);
        public WrappedArrayContainer_Data Data { get { return new WrappedArrayContainer_Data(this); } }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class FriendList
    {
        public const int MaxNumFriend = 100;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void add(via.network.utility.UniqueId uniq_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool isFriend(via.network.utility.UniqueId uniq_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool isSame(via.network.utility.UniqueId uniq_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void remove(via.network.utility.UniqueId uniq_id);
        public extern int Num { get; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class SearchKey
    {
        public const int MaxNumU32Key = 6;
        public const byte SearchKeyGroup_None   = 0;
        public const byte SearchKeyGroup_Develop= 1;
        public const byte SearchKeyGroup_QA     = 2;
        public const byte SearchKeyGroup_Master = 3;
        public const byte SearchKeyGroup_Pub    = 4;
        public const byte SearchKeyGroup_Event  = 5;

#if !CODE_DOCUMENTATION
        [via.attribute.NativeType]
#endif
        public enum SearchKeyAttr
        {
            None                = 0x00000000,
            SameCountry         = 0x00000001,
        }

        public class WrappedArrayContainer_U32Key : System.Collections.Generic.IList<uint>
        {
            SearchKey _object;
            public WrappedArrayContainer_U32Key(SearchKey v) { _object = v; }
            public System.Collections.Generic.IEnumerator<uint> GetEnumerator() { int count = (int)_object.getU32KeyCount(); for(int i=0; i<count; i++) { yield return _object.getU32Key((ulong)i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	        public void Add(uint item) { int count = (int)_object.getU32KeyCount(); _object.setU32KeyCount((ulong)(count + 1)); if((int)_object.getU32KeyCount()==count) {throw new System.OutOfMemoryException();}; _object.setU32Key((ulong)count, item); }
	        public void Clear() { int count = (int)_object.getU32KeyCount(); _object.setU32KeyCount(0); if(count!=0 && (int)_object.getU32KeyCount()==count) {throw new System.OutOfMemoryException();}; }
            public bool Contains(uint item) { return IndexOf(item) != -1;}
	        public void CopyTo(uint[] dst, int arrayIndex) { int cur = 0; int count = (int)_object.getU32KeyCount(); for(int i=0; i<count; i++) { dst[arrayIndex + cur] = _object.getU32Key((ulong)i); cur++; } }
	        public bool Remove(uint item) { int count = (int)_object.getU32KeyCount(); for(int i=0; i<count; i++) {if(item==_object.getU32Key((ulong)i)) { uint tmp = item; for(int n=i; n<count; n++) { _object.setU32Key((ulong)n, (n!=count-1)? _object.getU32Key((ulong)n+1): 0u);} _object.setU32KeyCount((ulong)(count-1)); if((int)_object.getU32KeyCount()==count) { for(int n=count-2; n>=i; n--) { _object.setU32Key((ulong)n+1, _object.getU32Key((ulong)n));} _object.setU32Key((ulong)i, tmp); throw new System.OutOfMemoryException();} return true;}} return false; }
	        public int Count { get { return (int)_object.getU32KeyCount(); } }
	        public bool IsReadOnly { get { return false; } }
            public int IndexOf(uint item) { int count = (int)_object.getU32KeyCount(); for(int i=0; i<count; i++) {if(item==_object.getU32Key((ulong)i)) { return i; }} return -1; }
            public void Insert(int index, uint item) { int count = (int)_object.getU32KeyCount(); _object.setU32KeyCount((ulong)(count + 1)); if((int)_object.getU32KeyCount()==count) {throw new System.OutOfMemoryException();}; for(int i=count-1; i>=index; i--) {_object.setU32Key((ulong)i+1, _object.getU32Key((ulong)i));} _object.setU32Key((ulong)index, item); }
	        public void RemoveAt(int index) { int count = (int)_object.getU32KeyCount(); if(index < 0 || index>=count){throw new System.ArgumentOutOfRangeException();} uint tmp = _object.getU32Key((ulong)index); for(int n=index; n<count; n++) { _object.setU32Key((ulong)n, (n!=count-1)? _object.getU32Key((ulong)n+1): 0u);} _object.setU32KeyCount((ulong)(count-1)); if((int)_object.getU32KeyCount()==count) { for(int n=count-2; n>=index; n--) { _object.setU32Key((ulong)n+1, _object.getU32Key((ulong)n));} _object.setU32Key((ulong)index, tmp); throw new System.OutOfMemoryException();} }
	        public uint this[int index] { get { int count = (int)_object.getU32KeyCount(); if(index<0 || index>=count){throw new System.ArgumentOutOfRangeException();} return _object.getU32Key((ulong)index); } set { int count = (int)_object.getU32KeyCount(); if(index<0 || index>=count){throw new System.ArgumentOutOfRangeException();} _object.setU32Key((ulong)index, value); } }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::network::utility::SearchKey::getU32Key() is deprecated. use wrapped property via::network::utility.SearchKey.U32Key instead.")]
        public extern uint getU32Key(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getU32KeyCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::network::utility::SearchKey::setU32Key() is deprecated. use wrapped property via::network::utility.SearchKey.U32Key instead.")]
        public extern void setU32Key(ulong index, uint value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setU32KeyCount(ulong count);
        public WrappedArrayContainer_U32Key U32Key { get { return new WrappedArrayContainer_U32Key(this); } }
        public extern SearchKeyAttr Attribute { get; set; }
        public extern byte Group { get; set; }
        public extern int Country { get; set; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class SessionInfo
    {
        public const int MaxSizeBufBinary = 1024;

        public class WrappedArrayContainer_Binary : System.Collections.Generic.IList<byte>
        {
            SessionInfo _object;
            public WrappedArrayContainer_Binary(SessionInfo v) { _object = v; }
            public System.Collections.Generic.IEnumerator<byte> GetEnumerator() { int count = (int)_object.getBinaryCount(); for(int i=0; i<count; i++) { yield return _object.getBinary((ulong)i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	        public void Add(byte item) { throw new System.NotSupportedException(); }
	        public void Clear() { throw new System.NotSupportedException(); }
            public bool Contains(byte item) { return IndexOf(item) != -1;}
	        public void CopyTo(byte[] dst, int arrayIndex) { int cur = 0; int count = (int)_object.getBinaryCount(); for(int i=0; i<count; i++) { dst[arrayIndex + cur] = _object.getBinary((ulong)i); cur++; } }
	        public bool Remove(byte item) { throw new System.NotSupportedException(); }
	        public int Count { get { return (int)_object.getBinaryCount(); } }
	        public bool IsReadOnly { get { return true; } }
            public int IndexOf(byte item) { int count = (int)_object.getBinaryCount(); for(int i=0; i<count; i++) {if(item==_object.getBinary((ulong)i)) { return i; }} return -1; }
            public void Insert(int index, byte item) { throw new System.NotSupportedException(); }
	        public void RemoveAt(int index) { throw new System.NotSupportedException(); }
	        public byte this[int index] { get { int count = (int)_object.getBinaryCount(); if(index<0 || index>=count){throw new System.ArgumentOutOfRangeException();} return _object.getBinary((ulong)index); } set { throw new System.NotSupportedException(); } }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::network::utility::SessionInfo::getBinary() is deprecated. use wrapped property via::network::utility.SessionInfo.Binary instead.")]
        public extern byte getBinary(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("廃止されます。Binaryプロパティを使用してください。")]
        public extern ulong getBinaryCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int serialize(ref byte buf_ptr, uint buf_size);
        public extern ServiceType ServiceType { get; }
        public extern via.network.utility.SearchKey SearchKey { get; }
        public extern int SlotTotalUse { get; }
        public extern int SlotTotalMax { get; }
        public extern int SlotPrivateUse { get; }
        public extern int SlotPrivateMax { get; }
        public extern int SlotPublicUse { get; }
        public extern int SlotPublicMax { get; }
        public WrappedArrayContainer_Binary Binary { get { return new WrappedArrayContainer_Binary(this); } }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class StorageInfo
    {
        public extern string NameStr { get; }
        public extern ulong MaxSize { get; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public class Request
    {
        public const int MaxNumArgument = 8;
        public const int MaxNumGenericPtr = 8;

#if !CODE_DOCUMENTATION
        [via.attribute.NativeType]
#endif
        public enum State
        {
            Dead            =   0,
            Start           =   1,
            StartFail       =   2,
            Update          =   3,
            Finish          =   4,
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void abort();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getFatal(via.network.Error err);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int getState();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool isAbort(uint abort_point);
        public extern int NativeUserId { get; }
        public extern int Id { get; }
        public extern uint Sequence { get; }
        public extern int Phase { get; }
        public extern bool Fatal { get; }
        public extern bool Finish { get; }
    }
}
