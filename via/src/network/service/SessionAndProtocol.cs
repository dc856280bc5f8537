/*
 * Declares the managed face of a runtime-implemented networking layer: a Session type whose
 * requests, queries, settings and handler-typed properties are almost all InternalCall externs,
 * plus the nested filter, member and search-result types it passes, and a small Protocol hierarchy
 * for sending data. Nearly every body lives in the host runtime, so the managed side holds no
 * state of its own except one reference, in MemberInfo's Binary wrapper. That wrapper turns the
 * member's byte accessors into a read-only IList<byte>, calling back into the runtime on each
 * access. Callers create the plain data objects (SearchFilter, MemberList, SearchResultList), hand
 * them to Session methods, and read results from their runtime-backed properties.
 */
using System;

namespace via.network.service
{
    /// <summary>
    /// Abstract and marked NativeType; apart from the empty constructor and nested types, every
    /// member is an extern InternalCall, so there are no managed fields and behaviour cannot be
    /// changed by editing C# bodies here.
    /// </summary>
    [via.attribute.NativeType]
    public abstract class Session : NodeObject
    {
        /// <summary>
        /// Protected and empty, so only derived types can construct a Session and any setup happens
        /// elsewhere.
        /// </summary>
        protected Session()
        {
        }

        /// <summary>
        /// The dbg-prefixed methods all take a member_index and return or set an int per member;
        /// nothing here checks the index against MaxNumMember, so validation, if any, happens in
        /// the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int dbgGetMemberRelay(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int dbgGetMemberReliableNum(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int dbgGetMemberReliableSize(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int dbgGetMemberVoiceNum(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int dbgGetMemberVoiceSize(int member_index);

        /// <summary>
        /// Unlike its neighbours this one takes only a bool and no member_index, so it applies to
        /// the session as a whole rather than to one member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void dbgSetHealthCheckTimeout(bool is_enable);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void dbgSetMemberPlp(int member_index, int plp);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void dbgSetMemberRelay(int member_index);

        /// <summary>
        /// Returns void, while reqKick(int) returns a Request object; the two take the same index
        /// argument but differ in what they hand back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void dropMember(int member_index, int cause);

        /// <summary>
        /// getInfo, getMemberList and getSearchResult all return void and take a caller-created
        /// object, so any result can only reach the caller through that object; create the argument
        /// before calling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getInfo(via.network.utility.SessionInfo session_info);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getMemberList(via.network.service.Session.MemberList member_list);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern System.UInt32 getMemberNonce(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getSearchResult(via.network.service.Session.SearchResultList search_result);

        /// <summary>
        /// Every req-prefixed method returns a via.network.utility.Request, giving the caller an
        /// object to hold for each request issued.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqChat(System.String send_str);

        /// <summary>
        /// Takes two separate slot counts; no managed code relates total_slot_num to
        /// private_slot_num or to MaxNumMember, so any limit on them is enforced outside this
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqCreate(int total_slot_num, int private_slot_num);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqEnd();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqInvite();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqJoin(via.network.utility.SessionInfo info);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqKick(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqLock(bool lock_state);

        /// <summary>
        /// opt_flag is a UInt32, not SearchOption, so passing SearchOption values needs an explicit
        /// cast, for example (uint)(SearchOption.GetBinary | SearchOption.GetPerformance) gives 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqSearch(int search_max, System.UInt32 opt_flag);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqStart();

        /// <summary>
        /// Obsolete overload taking a BinaryInfo; the byte[] overload below is the other choice,
        /// and the compiler warns on every use of this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete]
        public extern void setBinary(via.network.utility.BinaryInfo info);

        /// <summary>
        /// Byte-array overload of setBinary; it has no Obsolete attribute, unlike the BinaryInfo
        /// overload above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setBinary(System.Byte[] binary);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setCanHost(bool can_host);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete]
        public extern void setMemberBinary(via.network.utility.BinaryInfo info);

        /// <summary>
        /// Byte-array counterpart of the obsolete setMemberBinary(BinaryInfo); MemberInfo exposes
        /// member bytes on the reading side through its Binary property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMemberBinary(System.Byte[] binary);

        /// <summary>
        /// Takes a single Byte, so the version value must fit in 0 to 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setP2pVersion(System.Byte p2p_version);

        /// <summary>
        /// Passes a whole SearchFilter object built with its own methods and properties;
        /// setSearchKey below takes a separate SearchKey type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSearchFilter(via.network.service.Session.SearchFilter search_filter);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSearchKey(via.network.utility.SearchKey search_key);

        /// <summary>
        /// The voice methods take a member_index, letting mute, volume, start and stop be set per
        /// member; volume is a float with no managed range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setVoiceSpeakerMute(int member_index, bool is_mute);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setVoiceSpeakerVolume(int member_index, float volume);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void startVoice(int member_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopVoice(int member_index);

        /// <summary>
        /// Get-only: no setter exists on this or the following read-only properties, so their
        /// values can only change through runtime-side logic.
        /// </summary>
        public extern via.network.ServiceType ServiceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Declared virtual as well as extern, so a derived Session type can override NativeUserId
        /// (and SelfNonce below) with managed code.
        /// </summary>
        public virtual extern int NativeUserId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only here; the only shown member that takes a lock state is reqLock(bool), and
        /// OnNtcSessionLockChange has a bool in its type name.
        /// </summary>
        public extern bool Lock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public extern bool Join
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern System.UInt32 SelfNonce
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// VoiceUse and VoiceAutoStart have both accessors as InternalCall, so a value written is
        /// stored by the runtime, not in a managed field.
        /// </summary>
        public extern bool VoiceUse
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool VoiceAutoStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// These On-prefixed properties have runtime-implemented get and set with no managed
        /// backing field; their type names encode argument lists, such as Error here, and assigning
        /// one replaces the stored value rather than adding to it.
        /// </summary>
        public extern void__via_network_Error___ OnNtcSessionRelease
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__s32__via_network_service_Session_MemberInfo___ OnNtcSessionMemberJoin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__s32__via_network_service_Session_MemberInfo___ OnNtcSessionMemberLeave
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__s32__via_network_service_Session_MemberInfo___ OnNtcSessionMemberBinary
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__s32__via_network_service_Session_MemberInfo___ OnNtcSessionHostChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__bool_ OnNtcSessionLockChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_service_Session_SearchResultList___ OnNtcSessionGetSearchResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Type names in this group list a Request first, then a member index and MemberInfo, then
        /// a SessionInfo, which differ from the single-argument types above, so handlers assigned
        /// here must match that longer shape.
        /// </summary>
        public extern void__via_network_utility_Request____s32__via_network_service_Session_MemberInfo____via_network_utility_SessionInfo___ OnAnsSessionCreateSucceed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____via_network_Error___ OnAnsSessionCreateFail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionSearchSucceed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____via_network_Error___ OnAnsSessionSearchFail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____s32__via_network_service_Session_MemberInfo____via_network_utility_SessionInfo___ OnAnsSessionJoinSucceed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____via_network_Error___ OnAnsSessionJoinFail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____bool_ OnAnsSessionLockSucceed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____via_network_Error___ OnAnsSessionLockFail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionKickSucceed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request____via_network_Error___ OnAnsSessionKickFail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionInvite
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern void__via_network_utility_Request___ OnAnsSessionChat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Capacity constants exposed to callers; no managed code in this file compares against
        /// them, so collection sizes are not capped on the C# side.
        /// </summary>
        public const int MaxNumSearchFilter = 8;
        public const int MaxNumSearchResult = 32;
        public const int MaxNumMember = 16;
        public const int MaxLengthName = 32;
        public const int MaxLengthMemberName = 32;

        /// <summary>
        /// Comparison operators with None at 0 and EQ through LE at 1 to 6; pushBackU32Filter takes
        /// one of these as its op argument.
        /// </summary>
        [via.attribute.NativeType]
        public enum CompOperator : int
        {
            None = 0,
            EQ = 1,
            NE = 2,
            GT = 3,
            GE = 4,
            LT = 5,
            LE = 6,
        }

        /// <summary>
        /// Values 1 and 2 are distinct bits, so they can be combined with | into 3;
        /// SearchFilter.Attribute is a uint, so storing such a value there needs a cast.
        /// </summary>
        [via.attribute.NativeType]
        public enum FilterAttr : int
        {
            None = 0,
            Vacant = 1,
            SameCountry = 2,
        }

        /// <summary>
        /// GetBinary (1) and GetPerformance (2) are separate bits, so both together give 3.
        /// </summary>
        [via.attribute.NativeType]
        public enum SearchOption : int
        {
            None = 0,
            GetBinary = 1,
            GetPerformance = 2,
        }

        /// <summary>
        /// A plain object with a public empty constructor whose state sits behind runtime
        /// accessors; build it, then pass it to Session.setSearchFilter.
        /// </summary>
        [via.attribute.NativeType]
        public class SearchFilter
        {
            public SearchFilter()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clear();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clearU32FilterTbl();

            /// <summary>
            /// Appends one entry built from a target int, a CompOperator and a UInt32 key;
            /// clearU32FilterTbl empties those entries, while clear is the broader reset.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void pushBackU32Filter(int target, via.network.service.Session.CompOperator op, System.UInt32 u32Key);

            /// <summary>
            /// UniqueIdFilter below has only a getter, so this method is the only shown way to set
            /// the unique-id part of the filter.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void setUniqueidFilter(via.network.utility.UniqueId uniq_id);

            public extern uint Attribute
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }

            public extern byte Group
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }

            public extern int Country
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }

            public extern int NumUsers
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }

            public extern via.network.utility.UniqueId UniqueIdFilter
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Marked Obsolete, as is GameMode; both still have working get and set, but every use
            /// raises a compiler warning.
            /// </summary>
            [System.Obsolete("廃止されます。")]
            public extern uint GameType
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }

            [System.Obsolete("廃止されます。")]
            public extern uint GameMode
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        }

        /// <summary>
        /// Holds one member's data behind runtime getters; all properties are read-only except
        /// Binary, which returns a managed wrapper around this same object.
        /// </summary>
        [via.attribute.NativeType]
        public class MemberInfo
        {
            public const int MaxSizeBufMemberBinary = 1024;

            public MemberInfo()
            {
            }

            /// <summary>
            /// Obsolete, yet the Binary wrapper below calls this and getBinaryCount for every read,
            /// so removing either breaks Binary.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Obsolete("method via::network::service::Session::MemberInfo::getBinary() is deprecated. use wrapped property via::network::service.MemberInfo.Binary instead.")]
            public extern System.Byte getBinary(System.UInt64 index);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Obsolete("廃止されます。Binaryプロパティを使用してください。")]
            public extern System.UInt64 getBinaryCount();

            /// <summary>
            /// Index, NameStr, IsHost, IsPrivate and UniqueId are get-only runtime properties with
            /// no managed caching, so each read goes to the runtime.
            /// </summary>
            public extern System.Int32 Index
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern System.String NameStr
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern System.Boolean IsHost
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern System.Boolean IsPrivate
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern via.network.utility.UniqueId UniqueId
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Builds a new wrapper on every read; the wrapper keeps a reference to this MemberInfo
            /// rather than copying bytes, so the data it yields is whatever the runtime returns at
            /// the time of each access.
            /// </summary>
            public WrappedArrayContainer_Binary Binary
            {
                get { return new WrappedArrayContainer_Binary(this); }
            }

            /// <summary>
            /// A read-only IList&lt;byte&gt; view: reads forward to getBinaryCount and getBinary,
            /// while every mutating member throws NotSupportedException, matching IsReadOnly
            /// returning true.
            /// </summary>
            public class WrappedArrayContainer_Binary : System.Collections.Generic.IList<System.Byte>, System.Collections.Generic.ICollection<System.Byte>, System.Collections.Generic.IEnumerable<System.Byte>, System.Collections.IEnumerable
            {
                /// <summary>
                /// The only state in the wrapper, set once in the constructor; a null argument is
                /// not rejected there and would surface as a NullReferenceException on the first
                /// read.
                /// </summary>
                private via.network.service.Session.MemberInfo _object;

                public WrappedArrayContainer_Binary(via.network.service.Session.MemberInfo v)
                {
                    _object = v;
                }

                public System.Collections.Generic.IEnumerator<System.Byte> GetEnumerator()
                {
                    // Because this is an iterator, the count is read on the first MoveNext, not
                    // when GetEnumerator is called, and only once, so bytes added or removed
                    // mid-loop are not seen; the UInt64-to-int cast is unchecked by default, so a
                    // count above int.MaxValue turns negative and yields nothing.
                    for (int binaryCount = (int)_object.getBinaryCount(), i = 0; i < binaryCount; i++)
                        yield return _object.getBinary((ulong)i);
                }

                /// <summary>
                /// The non-generic enumerator forwards to the generic one, so foreach over an
                /// IEnumerable sees the same lazy sequence.
                /// </summary>
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return this.GetEnumerator();
                }

                /// <summary>
                /// Add, Clear, Remove, Insert and RemoveAt all throw NotSupportedException, as the
                /// ICollection contract expects when IsReadOnly is true.
                /// </summary>
                public void Add(System.Byte item)
                {
                    throw new NotSupportedException();
                }

                public void Clear()
                {
                    throw new NotSupportedException();
                }

                /// <summary>
                /// Delegates to IndexOf, so it costs a linear scan with one runtime call per byte
                /// until the first match.
                /// </summary>
                public bool Contains(byte item)
                {
                    return this.IndexOf(item) != -1;
                }

                public void CopyTo(byte[] dst, int arrayIndex)
                {
                    // Does no up-front null or length checks: with count 3 and arrayIndex 2 it
                    // writes dst[2], dst[3] and dst[4], so dst needs length at least 5; a shorter
                    // array throws IndexOutOfRangeException after the earlier bytes are already
                    // written, and with count 0 dst is never touched.
                    int dstIndex = 0;
                    int binaryCount = (int)_object.getBinaryCount();
                    int i = 0;
                    while (i < binaryCount)
                    {
                        dst[arrayIndex + dstIndex] = _object.getBinary((ulong)i);
                        ++i;
                        ++dstIndex;
                    }
                }

                public bool Remove(byte item)
                {
                    throw new NotSupportedException();
                }

                /// <summary>
                /// Re-read from the runtime on every access, so two reads can differ if the
                /// member's binary changes between them.
                /// </summary>
                public int Count
                {
                    get
                    {
                        return (int)_object.getBinaryCount();
                    }
                }

                /// <summary>
                /// Always true; callers that check IsReadOnly before mutating will skip the
                /// throwing methods.
                /// </summary>
                public bool IsReadOnly
                {
                    get
                    {
                        return true;
                    }
                }

                public int IndexOf(byte item)
                {
                    // Returns the first matching position: for bytes {7, 9, 7}, IndexOf(7) stops
                    // at 0 and IndexOf(5) scans all three and returns -1.
                    int binaryCount = (int)_object.getBinaryCount();
                    for (int index = 0; index < binaryCount; ++index)
                    {
                        if (item == _object.getBinary((ulong)index))
                            return index;
                    }
                    return -1;
                }

                public void Insert(int index, byte item)
                {
                    throw new NotSupportedException();
                }

                public void RemoveAt(int index)
                {
                    throw new NotSupportedException();
                }

                public byte this[int index]
                {
                    get
                    {
                        // Checks the index against a freshly read count before calling getBinary,
                        // so a negative or too-large index throws ArgumentOutOfRangeException
                        // instead of reaching the runtime.
                        int binaryCount = (int)_object.getBinaryCount();
                        if (index < 0 || index >= binaryCount)
                            throw new ArgumentOutOfRangeException();
                        return _object.getBinary((ulong)index);
                    }
                    set
                    {
                        // The setter exists only to satisfy IList<byte> and always throws
                        // NotSupportedException.
                        throw new NotSupportedException();
                    }
                }
            }
        }

        /// <summary>
        /// A caller-created container passed to Session.getMemberList; setMemberInfo and
        /// clearMemberInfo change single entries, and clear resets the list.
        /// </summary>
        [via.attribute.NativeType]
        public class MemberList
        {
            public MemberList()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clear();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clearMemberInfo(int member_index);

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void setMemberInfo(via.network.service.Session.MemberInfo info);

            /// <summary>
            /// ValidNum and MemberTbl are separate runtime getters, and nothing here ties ValidNum
            /// to MemberTbl.Length, so do not assume they match.
            /// </summary>
            public extern int ValidNum
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern via.network.service.Session.MemberInfo[] MemberTbl
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        }

        /// <summary>
        /// Read-only record exposing SessionInfo, UniqueId and NameStr; a SessionInfo taken from
        /// here has the same type that reqJoin accepts.
        /// </summary>
        [via.attribute.NativeType]
        public class SearchResultInfo
        {
            public SearchResultInfo()
            {
            }

            public extern via.network.utility.SessionInfo SessionInfo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern via.network.utility.UniqueId UniqueId
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            public extern System.String NameStr
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        }

        /// <summary>
        /// A caller-created container passed to Session.getSearchResult; ResultTbl reads the
        /// entries, and pushResult and clear change them.
        /// </summary>
        [via.attribute.NativeType]
        public class SearchResultList
        {
            public SearchResultList()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void clear();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void pushResult(via.network.service.Session.SearchResultInfo info);

            public extern via.network.service.Session.SearchResultInfo[] ResultTbl
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        }
    }
}

namespace via.network
{
    /// <summary>
    /// Abstract base with a protected empty constructor; it adds no members of its own beyond the
    /// two nested enums shared by derived protocols.
    /// </summary>
    [via.attribute.NativeType]
    public abstract class Protocol : NodeObject
    {
        protected Protocol()
        {
        }

        [via.attribute.NativeType]
        public enum SendOption : int
        {
            /// <summary>
            /// None and Unreliable both have the value 0, so a zero option compares equal to either
            /// and ToString may print either name; ReliableBuffer is 3, which contains Reliable's
            /// bit 1, so (option &amp; Reliable) != 0 is true for both.
            /// </summary>
            None = 0,
            Unreliable = 0,
            Reliable = 1,
            ReliableBuffer = 3,
            FastCallback = 4,
            CheckAbsent = 8,
        }

        [via.attribute.NativeType]
        public enum MemberIndex : int
        {
            /// <summary>
            /// All values are negative, so they cannot clash with any non-negative member index;
            /// passing one where an int member_index is expected needs a cast, for example
            /// (int)MemberIndex.All is -2.
            /// </summary>
            None = -1,
            All = -2,
            Other = -3,
            Self = -4,
            Host = -5,
        }
    }

    /// <summary>
    /// The only concrete class here; its public constructor lets callers create it directly, unlike
    /// Protocol and Session.
    /// </summary>
    [via.attribute.NativeType]
    public class ProtocolMinimum : via.network.Protocol
    {
        public const uint HEAD_SIZE = 2;
        public const uint DATA_SIZE = 255;

        public ProtocolMinimum()
        {
        }

        /// <summary>
        /// member_index is an int, so it accepts either a real index or a cast MemberIndex value;
        /// option is a SendOption, and values can be combined with | such as Reliable | CheckAbsent
        /// giving 9.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void send(int member_index, via.network.Protocol.SendOption option, via.network.utility.BinaryInfo info);

        /// <summary>
        /// Runtime-backed get and set with no managed field; the type name lists a member index and
        /// a BinaryInfo, the same BinaryInfo type that send takes.
        /// </summary>
        public extern void__s32__via_network_utility_BinaryInfo___ OnReceive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
