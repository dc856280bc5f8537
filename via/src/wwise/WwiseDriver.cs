/*
 * Exposes an audio driver to managed code as a static class whose every method and property
 * accessor is an InternalCall, so its logic and state live in the runtime rather than in C#. Calls
 * are tied together by plain UInt32 keys: listener indexes, game object ids, request ids and
 * playing ids, each passed back into other members that take the same kind of key. Several members
 * come in add/delete, add/sub or get/set pairs over shared runtime-side state. The managed code
 * enforces no call order among setup, update, finalize and terminate; any such order is kept by
 * callers.
 */
namespace via.wwise
{
    /// <summary>
    /// The class is static and holds no fields, so it cannot be instantiated and keeps no managed
    /// state. Adding a member here needs a matching implementation supplied by the runtime, because
    /// InternalCall declares a body that C# does not contain.
    /// </summary>
    [via.attribute.NativeType()]
    public static class WwiseDriver
    {
        /// <summary>
        /// The listener_index passed here is the same key taken by deactivateListener,
        /// isActivateListener, the getListener getters and setListenerPosition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void activateListener(System.UInt32 listener_index);

        /// <summary>
        /// Three overloads register a path under game_object_id: from a GameObject, from a
        /// GameObject plus a joint name, or from a name string alone. releaseGameObjectPath takes
        /// only that id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addGameObjectPath(System.UInt32 game_object_id, via.GameObject game_object);

        /// <summary>
        /// The joint string carries the ExternString tag, while the name overload below and the
        /// other strings in this class carry AppString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addGameObjectPath(System.UInt32 game_object_id, via.GameObject game_object, [via.attribute.NativeType(Type = "ExternString")] System.String joint);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addGameObjectPath(System.UInt32 game_object_id, [via.attribute.NativeType(Type = "AppString")] System.String name);

        /// <summary>
        /// addGetGameParameter and deleteGetGameParameter take the same WwiseGetGameParameterParam
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addGetGameParameter(WwiseGetGameParameterParam param);

        /// <summary>
        /// Sizes are UInt64, so a decrease cannot be passed as a negative value here;
        /// subUsedApuMemorySize takes it instead. UsedApuMemorySize and MaxApuMemorySize expose the
        /// totals as read-only UInt64 values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addUsedApuMemorySize(System.UInt64 size);

        /// <summary>
        /// No member with a matching remove operation for state group ids appears in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void addUsingStateGroupId(System.UInt32 id);

        /// <summary>
        /// playing_id is the same kind of key that setPlayingIdToAudioInput takes, and
        /// game_object_id is the same key used by the game-object path and id-info members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void callbackEndOfEvent(System.UInt32 playing_id, System.UInt32 game_object_id);

        /// <summary>
        /// last_call is the only input; the Boolean distinguishes calls without passing any id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void callbackGlobal(System.Boolean last_call);

        /// <summary>
        /// Works alongside the CheckHeadphoneEvent flag and the HeadphoneEvent property further
        /// down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void clearHeadphoneEvent();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void deactivateListener(System.UInt32 listener_index);

        /// <summary>
        /// Takes the same GameObject and additional_id pair as getGameObjectId, so an entry can be
        /// removed by the arguments used to look it up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void deleteGameObjectIdInfo(via.GameObject game_object_ptr, System.UInt32 additional_id);

        /// <summary>
        /// Removes by the UInt32 id alone, for callers that kept the id returned by getGameObjectId
        /// rather than the GameObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void deleteGameObjectIdInfo(System.UInt32 game_object_id);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void deleteGetGameParameter(WwiseGetGameParameterParam param);

        /// <summary>
        /// The surround state toggled by this method and enableHeadphoneSurround is readable only
        /// through HeadphoneSurroundOn, which has no setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void disableHeadphoneSurround();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void enableHeadphoneSurround();

        /// <summary>
        /// Being static and lower-case, this is an ordinary method and not a C# finalizer, so the
        /// garbage collector never invokes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void finalize();

        /// <summary>
        /// Takes a via.vec3 and returns a via.Point, changing the value type between input and
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.Point from3Dto2D(via.vec3 pos);

        /// <summary>
        /// The returned string carries the AppString tag, the same tag getIdFromString and
        /// RootAssetPath use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [via.attribute.NativeType(Type = "AppString")]
        public static extern System.String getFullpath(via.GameObject game_object);

        /// <summary>
        /// The additional_id argument lets one GameObject be asked for more than one UInt32 id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.UInt32 getGameObjectId(via.GameObject game_object_ptr, System.UInt32 additional_id);

        /// <summary>
        /// Turns an AppString into the same UInt32 key type used by the other id parameters in this
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.UInt32 getIdFromString([via.attribute.NativeType(Type = "AppString")] System.String id_string);

        /// <summary>
        /// Only the Y and Z axes and the position can be read back; setListenerPosition has
        /// matching enabled_axis_y and inverted_axis_z flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.vec3 getListenerAxisY(System.UInt32 listener_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.vec3 getListenerAxisZ(System.UInt32 listener_index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.vec3 getListenerPosition(System.UInt32 listener_index);

        /// <summary>
        /// Unlike the other getters here, the result is a signed Int32 keyed by a request id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.Int32 getSourcePlayPosition(System.UInt32 request_id);

        /// <summary>
        /// hasInstance and the Started property are separate Boolean queries, each read through its
        /// own InternalCall.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.Boolean hasInstance();

        /// <summary>
        /// Returns a UInt32 that matches the type of the RequestId property and of the request_id
        /// parameters taken by unloadBank, getSourcePlayPosition and setPlayingIdToAudioInput.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.UInt32 incRequestId();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern System.Boolean isActivateListener(System.UInt32 listener_index);

        /// <summary>
        /// Takes no arguments and returns nothing, so any result leaves the call only through side
        /// effects in the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void outputCurrentStates();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void releaseGameObjectPath(System.UInt32 game_object_id);

        /// <summary>
        /// Takes a UInt64 size, the same width as the memory-size members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void resizeFileElementList(System.UInt64 size);

        /// <summary>
        /// Takes both a Transform and an explicit listener_pos vec3, plus two axis flags, in one
        /// call for a single listener_index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void setListenerPosition(System.UInt32 listener_index, via.Transform transform, System.Boolean enabled_axis_y, System.Boolean inverted_axis_z, via.vec3 listener_pos);

        /// <summary>
        /// Links the playing_id of a playback to a request_id, joining the two id spaces used by
        /// the callback and request members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void setPlayingIdToAudioInput(System.UInt32 playing_id, System.UInt32 request_id);

        /// <summary>
        /// Takes no arguments, while the three SpeakerAngle properties below each have a setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void setSpeakerAngle();

        /// <summary>
        /// setup, update, finalize and terminate take no arguments, so any configuration they
        /// depend on has to be in place before they are called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void setup();

        /// <summary>
        /// Operates on the same list that getGameObjectId and deleteGameObjectIdInfo work with,
        /// going by its shared name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void shrinkGameObjectIdInfoList();

        /// <summary>
        /// Counterpart to addUsedApuMemorySize, taking the same UInt64 size type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void subUsedApuMemorySize(System.UInt64 size);

        /// <summary>
        /// terminate and finalize are distinct entry points with identical signatures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void terminate();

        /// <summary>
        /// Keyed by request_id rather than by a bank name or id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void unloadBank(System.UInt32 request_id);

        /// <summary>
        /// update and updateRtpcValue are separate calls with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void update();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void updateRtpcValue();

        /// <summary>
        /// A static extern property with only a getter, so the Type value always comes from the
        /// runtime.
        /// </summary>
        public static extern System.Type TypeInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.Boolean Started
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only; new values are obtained through incRequestId, since no setter exists.
        /// </summary>
        public static extern System.UInt32 RequestId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The AppString tag sits on the property itself, so it applies to the string its getter
        /// returns.
        /// </summary>
        [via.attribute.NativeType(Type = "AppString")]
        public static extern System.String RootAssetPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The three speaker-angle properties are Single values with both accessors;
        /// setSpeakerAngle takes none of them as arguments.
        /// </summary>
        public static extern System.Single SpeakerAngleLR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public static extern System.Single SpeakerAngleLsRs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public static extern System.Single SpeakerAngleLbRb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DrawListener, DrawShape and IsEnableDrawSphere are independent Boolean switches, each
        /// with its own getter and setter.
        /// </summary>
        public static extern System.Boolean DrawListener
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public static extern System.Boolean DrawShape
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// TriggerLog and SpeakerAngleLog are separate Boolean flags, both settable from managed
        /// code.
        /// </summary>
        public static extern System.Boolean TriggerLog
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public static extern System.Boolean SpeakerAngleLog
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A Single rather than an integer, so fractional values can be stored.
        /// </summary>
        public static extern System.Single MaxWaitTimeMsec
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// IsEnableMonitoring, IsEnableCallStack and IsEnableStreamingSpeed have getters only, so
        /// managed code can read these flags but not change them.
        /// </summary>
        public static extern System.Boolean IsEnableMonitoring
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.Boolean IsEnableCallStack
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.Boolean IsEnableStreamingSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only UInt32 in the same id width as the other id members.
        /// </summary>
        public static extern System.UInt32 PlayAudioInputEventId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.Boolean HeadphoneSurroundOn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The only member typed via.Language, readable and settable from managed code.
        /// </summary>
        public static extern via.Language Language
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Typed void__u32_ with both accessors, so a caller can both read and replace the stored
        /// value.
        /// </summary>
        public static extern void__u32_ ChannelNumberChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A Byte, so the reported count lies in the range 0 to 255.
        /// </summary>
        public static extern System.Byte Channels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.Boolean IsEnableDrawSphere
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// MaxApuMemorySize and UsedApuMemorySize are both read-only; the used total changes only
        /// through addUsedApuMemorySize and subUsedApuMemorySize.
        /// </summary>
        public static extern System.UInt64 MaxApuMemorySize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public static extern System.UInt64 UsedApuMemorySize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Profile and ProfileUpdatePhase are separate Boolean flags with setters.
        /// </summary>
        public static extern System.Boolean Profile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public static extern System.Boolean ProfileUpdatePhase
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Settable Boolean kept beside HeadphoneEvent and clearHeadphoneEvent.
        /// </summary>
        public static extern System.Boolean CheckHeadphoneEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Typed void__bool_ with both accessors, stored through the runtime like
        /// ChannelNumberChanged.
        /// </summary>
        public static extern void__bool_ HeadphoneEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only; no member here sets the headphone connection state.
        /// </summary>
        public static extern System.Boolean ConnectedHeadphone
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Typed void__u32__string__u32__u32_; IsEnableLocalOutputFunc is a separate Boolean, so
        /// setting this value and switching it on are two steps.
        /// </summary>
        public static extern void__u32__string__u32__u32_ LocalOutputFunc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read and written independently of LocalOutputFunc, so it can be true while that value is
        /// unset.
        /// </summary>
        public static extern System.Boolean IsEnableLocalOutputFunc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
