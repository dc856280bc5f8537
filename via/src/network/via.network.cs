namespace via.network
{
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public abstract class Achievement : via.network.NodeObject
    {
#if !CODE_DOCUMENTATION
        [via.attribute.NativeType]
#endif
        public class IdList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void add(int achievement);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clear();
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern bool contains(int achievement);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void remove(int achievement);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqRead(int user_id, via.network.Achievement.IdList id_list);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqWrite(int user_id, via.network.Achievement.IdList id_list);
        public extern void__via_network_Error___ OnNtcAchievementRelease { get; set; }
        public extern void__via_NativeUserId__s32_ OnNtcAchievementWriteSucceed { get; set; }
        public extern void__via_network_Error____via_NativeUserId__s32_ OnNtcAchievementWriteFail { get; set; }
        public extern void__via_network_utility_Request____via_NativeUserId_ OnAnsAchievementWrite { get; set; }
        public extern void__via_NativeUserId__s32__bool_ OnNtcAchievementReadSucceed { get; set; }
        public extern void__via_network_Error____via_NativeUserId__s32_ OnNtcAchievementReadFail { get; set; }
        public extern void__via_network_utility_Request____via_NativeUserId_ OnAnsAchievementRead { get; set; }
    }
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public abstract class User : via.network.NodeObject
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void initialize(int user_id);
        public extern int NativeUserId { get; }
        public extern bool Authorized { get; }
        public extern bool AllowedMultiplay { get; }
        public extern void__bool__via_network_Error___ OnNtcUserAuthChange { get; set; }
        public extern void___ OnNtcUserInviteAccept { get; set; }
        public extern void__via_network_utility_SessionInfo___ OnNtcUserInviteAcceptSucceed { get; set; }
        public extern void__via_network_Error___ OnNtcUserInviteAcceptFail { get; set; }
    }
}

namespace via.network.service
{
#if !CODE_DOCUMENTATION
    [via.attribute.NativeType]
#endif
    public abstract class Context : via.network.NodeObject
    {
#if !CODE_DOCUMENTATION
        [via.attribute.NativeType]
#endif
        public enum Option
        {
            None        = 0x00000000,
            WithTicket  = 0x00000001,
            OnlyTicket  = 0x00000002,
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getFriendList(via.network.utility.FriendList friend_list);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getUniqueId(via.network.utility.UniqueId uniq_id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqStart();
        public extern ServiceType ServiceType { get; }
        public virtual extern int NativeUserId { get; }
        public extern bool StartSucceed { get; }
        public extern Country Country { get; }
        public extern void__via_network_Error___ OnNtcContextRelease { get; set; }
        public extern void__via_network_utility_FriendList___ OnNtcContextFriendListChange { get; set; }
        public extern void__via_network_utility_Request___ OnAnsContextStartSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsContextStartFail { get; set; }
    }
}
