/*
 * Exposes the engine's Wwise audio manager to managed code as one static class. Nearly all of its
 * members are extern: the methods are marked InternalCall and the properties have extern
 * accessors, so the work happens in the runtime host, and the managed side only passes ids, game
 * objects and parameter objects across. Five nested wrapper classes turn a native count accessor
 * plus an index accessor into an IList view. Two of these wrappers are writable and three are
 * read-only. The writable wrappers resize a list through its set-count call and read the count
 * back to see whether the resize took, and Remove and RemoveAt undo their own shifting before they
 * throw.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.wwise {
    /// <summary>
    /// The class is static, so it has no instances and every member is reached as
    /// WwiseManager.member.
    /// </summary>
    [via.attribute.NativeType()]
    public static class WwiseManager {
        /// <summary>
        /// InternalCall on an extern method means the runtime host supplies the body. No managed
        /// code stands behind any method marked this way, so what happens on null or invalid
        /// arguments is decided on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addEffectiveGameParameterInfo(via.GameObject game_object_ptr, via.wwise.WwiseEffectiveGameParameterParam effective_game_parameter_param_ptr);

        /// <summary>
        /// Unlike the game-parameter and switch forms, this takes no game object, only the
        /// parameter object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addEffectiveStateInfo(via.wwise.WwiseEffectiveStateParam effective_state_param_ptr);

        /// <summary>
        /// Takes a game object and then a switch parameter object, the same argument order as
        /// addEffectiveGameParameterInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addEffectiveSwitchInfo(via.GameObject game_object_ptr, via.wwise.WwiseEffectiveSwitchParam effective_switch_param_ptr);

        /// <summary>
        /// Takes both a via.GameObject and a separate uint game_object_id after the parameter
        /// object. deleteGameParameter takes the parameter object and only the uint id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addGameParameter(via.wwise.WwiseGameParameterParam game_parameter_param_ptr, via.GameObject game_object_ptr, uint game_object_id);

        /// <summary>
        /// Has a delete counterpart with the same single parameter type,
        /// deleteGlobalUserVariablesSetStateParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addGlobalUserVariablesSetStateParam(via.wwise.WwiseGlobalUserVariablesSetStateParam param_ptr);

        /// <summary>
        /// Has no arguments and no result. subHalfwayPlayListCount is declared with the same empty
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addHalfwayPlayListCount();

        /// <summary>
        /// Passes one MaterialObsOclParam straight to the native side, without the
        /// MaterialObsOclParamList wrapper or its count read-back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addMaterialObsOclParamList(via.wwise.MaterialObsOclParam material_param);

        /// <summary>
        /// Like addMaterialObsOclParamList, this goes directly to the native side and bypasses the
        /// ObsOclTargetParamList wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addObsOclTargetParamList(via.wwise.ObsOclTargetParam target_param);

        /// <summary>
        /// Overloaded: this form takes only the component, and the next one adds a WwiseBankParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addResidualResources(via.wwise.Wwise component);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addResidualResources(via.wwise.Wwise component, via.wwise.WwiseBankParam bank);

        /// <summary>
        /// Takes a generator list object. deleteSpaceGenerator takes the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addSpaceGenerator(via.wwise.WwiseSpaceDeterminationGeneratorList ptr);

        /// <summary>
        /// Takes a state list object. deleteSpaceState takes the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addSpaceState(via.wwise.WwiseSpaceDeterminationStateList ptr);

        /// <summary>
        /// addState, deleteState and setState all take a WwiseStateParam. setStateWithSave takes
        /// raw group and state ids instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addState(via.wwise.WwiseStateParam state_param_ptr);

        /// <summary>
        /// Unlike addGameParameter, the trial form takes plain uint ids and a float value instead
        /// of a parameter object. is_global is passed to the native side as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addTrialGameParameterInfo(uint game_object_id, uint game_parameter_id, float game_parameter_value, bool is_global);

        /// <summary>
        /// deleteTrialStateInfo takes only the group id and restore_previous, not a state id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addTrialStateInfo(uint state_group_id, uint state_id, bool auto_release);

        /// <summary>
        /// deleteTrialSwitchInfo likewise takes only switch_group_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addTrialSwitchInfo(uint switch_group_id, uint switch_id);

        /// <summary>
        /// Takes a name string. getTriggerIdName goes the other way, from a uint id to a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addTriggerIdName(string name);

        /// <summary>
        /// releaseTriggerInfo takes the same two uint arguments in the same order and returns a
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void addTriggerInfo(uint trigger_info_id, uint trigger_id);

        /// <summary>
        /// Takes the same playing_id and game_object_id pair as deleteRequest, without the is_valid
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void callbackEndOfEvent(uint playing_id, uint game_object_id);

        /// <summary>
        /// Takes one uint, the same argument type that the Marker property's Action&lt;uint&gt;
        /// carries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void callbackMarker(uint marker);

        /// <summary>
        /// Only a clear is declared for the save-data state list. The SaveDataStateList wrapper's
        /// own Clear throws NotSupportedException instead of calling this.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void clearSaveDataStateList();

        /// <summary>
        /// Two overloads: this one names a specific parameter object, and the other takes only the
        /// game object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteEffectiveGameParameterInfo(via.GameObject game_object_ptr, via.wwise.WwiseEffectiveGameParameterParam effective_GameParameter_param_ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteEffectiveGameParameterInfo(via.GameObject game_object_ptr);

        /// <summary>
        /// Takes only the parameter object, matching addEffectiveStateInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteEffectiveStateInfo(via.wwise.WwiseEffectiveStateParam effective_state_param_ptr);

        /// <summary>
        /// Two overloads, as with deleteEffectiveGameParameterInfo: with a switch parameter object,
        /// or with the game object alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteEffectiveSwitchInfo(via.GameObject game_object_ptr, via.wwise.WwiseEffectiveSwitchParam effective_switch_param_ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteEffectiveSwitchInfo(via.GameObject game_object_ptr);

        /// <summary>
        /// Here the game object is identified only by its uint id, not by a via.GameObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteGameParameter(via.wwise.WwiseGameParameterParam game_parameter_param_ptr, uint game_object_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteGlobalUserVariablesSetStateParam(via.wwise.WwiseGlobalUserVariablesSetStateParam param_ptr);

        /// <summary>
        /// Goes straight to the native list, so it skips the wrapper's Remove shifting and
        /// rollback.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteMaterialObsOclParamList(via.wwise.MaterialObsOclParam material_param);

        /// <summary>
        /// Goes straight to the native target list, so it skips the wrapper's Remove shifting and
        /// rollback.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteObsOclTargetParamList(via.wwise.ObsOclTargetParam target_param);

        /// <summary>
        /// Takes playing_id before game_object_id, the same order that callbackEndOfEvent uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteRequest(uint playing_id, uint game_object_id, bool is_valid);

        /// <summary>
        /// Takes the same generator list type as addSpaceGenerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteSpaceGenerator(via.wwise.WwiseSpaceDeterminationGeneratorList ptr);

        /// <summary>
        /// Takes the same state list type as addSpaceState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteSpaceState(via.wwise.WwiseSpaceDeterminationStateList ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteState(via.wwise.WwiseStateParam state_param_ptr);

        /// <summary>
        /// Takes no value, unlike addTrialGameParameterInfo. The two ids and is_global are its only
        /// inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteTrialGameParameterInfo(uint game_object_id, uint game_parameter_id, bool is_global);

        /// <summary>
        /// Takes the group id only. restore_previous is passed through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteTrialStateInfo(uint state_group_id, bool restore_previous);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void deleteTrialSwitchInfo(uint switch_group_id);

        /// <summary>
        /// Takes a WwiseSetGameParameterParam, a different parameter type from the
        /// WwiseGameParameterParam used by addGameParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void executeSetGameParameter(via.wwise.WwiseSetGameParameterParam set_game_parameter_param_ptr, uint game_object_id);

        /// <summary>
        /// finalize is an ordinary static method. With a lowercase f it is not a C# finalizer,
        /// which a static class cannot declare anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void finalize();

        /// <summary>
        /// An array argument is the caller's own object, so a callee can write into its elements.
        /// It cannot change the array's length, which the caller fixes when allocating it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getArrays(string namespace_name, string class_name, string[] arrays);

        /// <summary>
        /// Indexed by a ulong position. getAuxBusIdNameFromId takes a uint id instead, and
        /// AuxBusIdNamesCount has the matching ulong type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getAuxBusIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getAuxBusIdNameFromId(uint id);

        /// <summary>
        /// Indexed by a ulong position. BankIdNamesCount is the ulong count property declared with
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getBankIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getClassName(string fqn, string namespace_name, string enum_name, string class_name);

        /// <summary>
        /// The string[] is the caller's array, with its length fixed before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getClasses(string namespace_name, string[] classes);

        /// <summary>
        /// Same shape as getClasses: a namespace string and a caller-owned string array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getComponents(string namespace_name, string[] components);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getEnumFQNName(string namespace_name, string component_name, string array_name, string property_name, string enum_fqn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getEnumList(string namespace_name, string class_name, string[] enum_list);

        /// <summary>
        /// Takes a fully qualified enum name and a caller-allocated string array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getEnumMemberList(string enum_fqn, string[] enum_member_list);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getEnumName(string fqn, string namespace_name, string enum_name);

        /// <summary>
        /// Maps a uint event id to a name. getEventIdNames takes a bank id and a caller-supplied
        /// string[] instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getEventIdName(uint event_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getEventIdNames(uint bank_id, string[] event_id_names);

        /// <summary>
        /// Takes a parent game object and returns a via.GameObject. No other method here returns
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public via.GameObject getGameObjectForEffectEvent(via.GameObject parent_ptr);

        /// <summary>
        /// ulong index form. getGameParameterIdNameFromId takes a uint id, and
        /// GameParameterIdNamesCount has the matching ulong type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getGameParameterIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getGameParameterIdNameFromId(uint id);

        /// <summary>
        /// Two overloads resolve a material id, one from a System.Guid and one from a string. C#
        /// picks the overload by the static argument type, so a null literal resolves to the string
        /// overload, because Guid is a struct and cannot be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint getMaterialId(System.Guid guid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint getMaterialId(string material);

        /// <summary>
        /// The ulong overload is the one that is not marked obsolete. The MaterialName wrapper
        /// calls the uint overload instead, and its cast selects that one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getMaterialName(ulong index);

        /// <summary>
        /// Superseded by the MaterialName wrapper, which reads through this same overload.
        /// </summary>
        [Obsolete("method via::wwise::WwiseManager::getMaterialName() is deprecated. use wrapped property via::wwise.WwiseManager.MaterialName instead.", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getMaterialName(uint id);

        /// <summary>
        /// Read by every MaterialName wrapper member before indexing. The (int) cast there turns a
        /// count of 2^31 into -2147483648 in an unchecked context, so the loops run zero times.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public ulong getMaterialNameCount();

        /// <summary>
        /// Superseded by the MaterialObsOclParamList wrapper, which also checks bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseManager::getMaterialObsOclParamList() is deprecated. use wrapped property via::wwise.WwiseManager.MaterialObsOclParamList instead.", false)]
        extern static public via.wwise.MaterialObsOclParam getMaterialObsOclParamList(ulong index);

        /// <summary>
        /// Each writable-wrapper member reads this count before it changes anything and compares it
        /// again after every resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public ulong getMaterialObsOclParamListCount();

        /// <summary>
        /// NamespacesCount is the ulong count property with the same index type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getNamespace(ulong index);

        [Obsolete("method via::wwise::WwiseManager::getObsOclTargetParamList() is deprecated. use wrapped property via::wwise.WwiseManager.ObsOclTargetParamList instead.", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public via.wwise.ObsOclTargetParam getObsOclTargetParamList(ulong index);

        /// <summary>
        /// The target-list wrapper uses this count the same way the material wrapper uses
        /// getMaterialObsOclParamListCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public ulong getObsOclTargetParamListCount();

        /// <summary>
        /// Maps a playing id to a request id. setPlayingId takes the pair the other way round, with
        /// request_id first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint getRequestId(uint playing_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseManager::getSaveDataStateList() is deprecated. use wrapped property via::wwise.WwiseManager.SaveDataStateList instead.", false)]
        extern static public via.wwise.WwiseSavableSetStateParam getSaveDataStateList(ulong index);

        /// <summary>
        /// The SaveDataStateList wrapper reads only through this count and getSaveDataStateList. No
        /// set-count member is declared for this list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public ulong getSaveDataStateListCount();

        /// <summary>
        /// ulong index form. getStateGroupIdNameFromId takes a uint id, and StateGroupIdNamesCount
        /// has the ulong type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getStateGroupIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getStateGroupIdNameFromId(uint id);

        /// <summary>
        /// Needs both the group id and the state id. getStateIdNames takes only the group id and a
        /// caller-owned string[].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getStateIdName(uint state_group_id, uint state_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getStateIdNames(uint state_group_id, string[] state_id_names);

        /// <summary>
        /// ulong index form. SwitchGroupIdNamesCount has the matching ulong type, and
        /// SwitchGroupIdList returns uint ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getSwitchGroupIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getSwitchGroupIdNameFromId(uint id);

        /// <summary>
        /// Needs both the switch group id and the switch id. getSwitchIdNames takes only the group
        /// id and a string array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getSwitchIdName(uint switch_group_id, uint switch_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getSwitchIdNames(uint switch_group_id, string[] switch_id_names);

        /// <summary>
        /// Maps a uint trigger id to a string. addTriggerIdName takes a string only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getTriggerIdName(uint trigger_id);

        /// <summary>
        /// Takes a game object and a string[] supplied by the caller, whose length the callee
        /// cannot change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void getTriggerIdNameList(via.GameObject game_object, string[] trigger_id_name_list);

        /// <summary>
        /// Marked obsolete with the error flag false, so calls still compile, with a warning only.
        /// The TriggerIdNames wrapper calls it after checking bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseManager::getTriggerIdNames() is deprecated. use wrapped property via::wwise.WwiseManager.TriggerIdNames instead.", false)]
        extern static public string getTriggerIdNames(ulong index);

        /// <summary>
        /// TriggerIdNames reads this count on every Count, indexer and loop call, so its length is
        /// never cached between calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public ulong getTriggerIdNamesCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public via.wwise.WwiseContainer getWwiseContainer(via.GameObject game_object);

        /// <summary>
        /// ulong index form. WwiseTriggerIdNamesCount has the matching ulong type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getWwiseTriggerIdName(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public string getWwiseTriggerIdNameFromId(uint id);

        /// <summary>
        /// No managed member of this class calls this before making its native calls, so any caller
        /// that needs the check must make it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void outputPlayingSounds();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void playClipHalfway();

        /// <summary>
        /// The overloads differ only in how many of joint_hash and trigger_info_id are passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint postEvent(via.GameObject game_object_ptr, via.wwise.RequestInfo request_info_ptr, uint joint_hash, uint trigger_info_id);

        /// <summary>
        /// Three-argument form, leaving out trigger_info_id. postEventLockFree has no shorter
        /// overload like this.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint postEvent(via.GameObject game_object_ptr, via.wwise.RequestInfo request_info_ptr, uint joint_hash);

        /// <summary>
        /// Two-argument form, with neither joint_hash nor trigger_info_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint postEvent(via.GameObject game_object_ptr, via.wwise.RequestInfo request_info_ptr);

        /// <summary>
        /// Has the same parameter list as the four-argument postEvent. The PostEventLockFree
        /// property differs from this method's name only in the case of its first letter, which C#
        /// treats as a separate member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint postEventLockFree(via.GameObject game_object_ptr, via.wwise.RequestInfo request_info_ptr, uint joint_hash, uint trigger_info_id);

        /// <summary>
        /// The only release- or delete-style call here that returns a bool. All the delete calls
        /// return void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public bool releaseTriggerInfo(uint trigger_info_id, uint trigger_id);

        /// <summary>
        /// reset, resetState, setup, start, update, terminate and finalize all return void, and no
        /// managed code here enforces any order among them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void resetState(uint state_group_id);

        /// <summary>
        /// Maps a request id to a trigger info id. TriggerInfoId is a separate read-only property
        /// with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public uint searchTriggerInfoId(uint request_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setCollisionFilterResource();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setCurrentVerticalAngle(float angle);

        /// <summary>
        /// Obsolete with the error flag false, so it still compiles, and the
        /// MaterialObsOclParamList wrapper writes through it. The wrapper's indexer setter checks
        /// the index against the live count before calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseManager::setMaterialObsOclParamList() is deprecated. use wrapped property via::wwise.WwiseManager.MaterialObsOclParamList instead.", false)]
        extern static public void setMaterialObsOclParamList(ulong index, via.wwise.MaterialObsOclParam material_param);

        /// <summary>
        /// The wrapper resizes only through this call. Add and Insert raise the count by one before
        /// writing, Remove and RemoveAt lower it by one after shifting, and Clear sets it to zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setMaterialObsOclParamListCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseManager::setObsOclTargetParamList() is deprecated. use wrapped property via::wwise.WwiseManager.ObsOclTargetParamList instead.", false)]
        extern static public void setObsOclTargetParamList(ulong index, via.wwise.ObsOclTargetParam material_param);

        /// <summary>
        /// Plays the same resize role for the target list as setMaterialObsOclParamListCount does
        /// for the material list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setObsOclTargetParamListCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setObsOclZoneFilterResource();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setPauserPause(bool is_pause);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setPlayingId(uint request_id, uint playing_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setSpaceDeterminationZoneFilterResource();

        /// <summary>
        /// Takes the same WwiseStateParam as addState and deleteState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setState(via.wwise.WwiseStateParam state_param_ptr);

        /// <summary>
        /// Takes raw ids instead of a WwiseStateParam. clearSaveDataStateList and the
        /// SaveDataStateList wrapper are the other save-data members here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setStateWithSave(uint state_group_id, uint state_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setSwitch(via.wwise.WwiseSwitchParam switch_param_ptr, uint game_object_id);

        /// <summary>
        /// setSwitch and setSwitchByName share the trailing game_object_id and differ only in the
        /// type of parameter object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setSwitchByName(via.wwise.WwiseSwitchByNameParam switch_by_name_param_ptr, uint game_object_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void setup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void start();

        /// <summary>
        /// The full form of stopAll. The other overload takes no arguments at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopAll(via.GameObject target_ptr, via.GameObject game_object_ptr, float duration, via.wwise.EvaluatesEstimatedDurationType evaluates_estimated_duration_type, bool limited_duration, float threshold_duration);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopAll();

        /// <summary>
        /// Three stopEvent overloads: by game object and event id with a duration, the same without
        /// a duration, or by an array of request ids with a duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopEvent(via.GameObject game_object, uint event_id, float duration);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopEvent(via.GameObject game_object, uint event_id);

        /// <summary>
        /// An array is a reference type, so the callee receives the caller's array itself, not a
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopEvent(uint[] request_id_list, float duration);

        /// <summary>
        /// Same argument shape as the three-argument stopEvent, but the game object parameter is
        /// named as a target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void stopEventTarget(via.GameObject target_game_object, uint event_id, float duration);

        /// <summary>
        /// Declared with the same empty signature as addHalfwayPlayListCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void subHalfwayPlayListCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void terminate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void update();

        /// <summary>
        /// Takes playing_id and callback_type, both uint, the same shape as the two uint arguments
        /// of the MusicSync property's Action&lt;uint, uint&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern static public void updateMusicSyncBeatAndBar(uint playing_id, uint callback_type);


        /// <summary>
        /// Extern property accessors have no managed body either. A getter-only property like this
        /// one cannot be assigned from C#.
        /// </summary>
        extern static public Type TypeInfo { get; }

        /// <summary>
        /// Both get and set are declared, so managed code can write it. The managed side applies no
        /// range check to any float property here.
        /// </summary>
        extern static public float VanishedStopDuration { get; set; }

        extern static public float DefaultAttenuationRadius { get; set; }

        extern static public float MaxObsOclDistance { get; set; }

        /// <summary>
        /// EnableObsOcl, EnableZoneObsOcl and the space-determination flags below are independent
        /// settable bools. Managed code here never reads one to decide another.
        /// </summary>
        extern static public bool EnableObsOcl { get; set; }

        extern static public bool EnableZoneObsOcl { get; set; }

        extern static public bool EnableSpaceDetermination { get; set; }

        extern static public bool SpaceDeterminationMatchingPartially { get; set; }

        extern static public bool EnableListenerSpaceDetermination { get; set; }

        extern static public bool EnableUpdateAux { get; set; }

        extern static public bool CastRayAsync { get; set; }

        /// <summary>
        /// A byte, so a literal above 255 needs an explicit cast, and in an unchecked context a
        /// cast of 300 wraps to 44.
        /// </summary>
        extern static public byte UpdateGeneratorFrame { get; set; }

        /// <summary>
        /// Each name and id pair here is two separate settable properties, and managed code here
        /// never copies one into the other.
        /// </summary>
        extern static public string VolumeFadeInOutGameParameterIdName { get; set; }

        extern static public uint VolumeFadeInOutGameParameterId { get; set; }

        extern static public string VolumeSEGameParameterIdName { get; set; }

        extern static public uint VolumeSEGameParameterId { get; set; }

        extern static public string VolumeDialogGameParameterIdName { get; set; }

        extern static public uint VolumeDialogGameParameterId { get; set; }

        extern static public string VolumeMusicGameParameterIdName { get; set; }

        extern static public uint VolumeMusicGameParameterId { get; set; }

        extern static public string VolumeSystemGameParameterIdName { get; set; }

        extern static public uint VolumeSystemGameParameterId { get; set; }

        /// <summary>
        /// The mute flags and the float volumes below are separate properties, and managed code
        /// here does not relate them.
        /// </summary>
        extern static public bool MuteSE { get; set; }

        extern static public bool MuteDialog { get; set; }

        extern static public bool MuteMusic { get; set; }

        extern static public bool MuteSystem { get; set; }

        extern static public float VolumeSE { get; set; }

        extern static public float VolumeDialog { get; set; }

        extern static public float VolumeMusic { get; set; }

        extern static public float VolumeSystem { get; set; }

        extern static public bool IsEnableHorizontalAngles { get; set; }

        extern static public string HorizontalAnglesGameParameterIdName { get; set; }

        extern static public uint HorizontalAnglesGameParameterId { get; set; }

        extern static public bool IsEnableVerticalAngles { get; set; }

        extern static public string VerticalAnglesGameParameterIdName { get; set; }

        extern static public uint VerticalAnglesGameParameterId { get; set; }

        /// <summary>
        /// Delegate-typed property: PostedEvent += handler compiles to a get, a Delegate.Combine
        /// and a set, so it works through the extern accessors. If the getter returns null, the
        /// combined result is just the handler.
        /// </summary>
        extern static public Action<via.wwise.PostedEventInfo> PostedEvent { get; set; }

        /// <summary>
        /// -= likewise reads the delegate, removes the handler and writes the result back. Removing
        /// a handler that is not present leaves the delegate as it was.
        /// </summary>
        extern static public Action<uint> EndOfEvent { get; set; }

        extern static public Action<uint> Marker { get; set; }

        /// <summary>
        /// Action&lt;uint, uint&gt; matches the two uint parameters of updateMusicSyncBeatAndBar in
        /// count and type.
        /// </summary>
        extern static public Action<uint, uint> MusicSync { get; set; }


        /// <summary>
        /// Takes a uint, the same type as the read-only ListenerSpaceHash.
        /// </summary>
        extern static public Action<uint> ListenerSpaceChanged { get; set; }

        extern static public float SpaceDeterminationDistance { get; set; }

        extern static public string CurrentSpaceName { get; set; }

        extern static public bool ObsOclWholeWall { get; set; }

        extern static public float ObsOclIngnoreDistance { get; set; }

        extern static public float ObsOclDisableDistance { get; set; }

        /// <summary>
        /// These are via.physics.FilterInfo values. setCollisionFilterResource,
        /// setSpaceDeterminationZoneFilterResource and setObsOclZoneFilterResource are argumentless
        /// methods declared beside them.
        /// </summary>
        extern static public via.physics.FilterInfo CollisionFilterInfo { get; set; }

        extern static public via.physics.FilterInfo SpaceDeterminationZoneFilterInfo { get; set; }

        extern static public via.physics.FilterInfo ObsOclZoneFilterInfo { get; set; }

        /// <summary>
        /// The name and hash pairs from here to StateSpaceHash are all getter-only, so managed code
        /// can only read them.
        /// </summary>
        extern static public string ListenerSpaceName { get; }

        extern static public uint ListenerSpaceHash { get; }

        extern static public string AuxSendsSpaceName { get; }

        extern static public uint AuxSendsSpaceHash { get; }

        extern static public string GeneratorSpaceName { get; }

        extern static public uint GeneratorSpaceHash { get; }

        extern static public string StateSpaceName { get; }

        extern static public uint StateSpaceHash { get; }

        /// <summary>
        /// Read-only, like every event id name and event id from here to
        /// HeadphoneSurroundOffEventId.
        /// </summary>
        extern static public string SystemBankName { get; }

        extern static public string PauseAllEventIdName { get; }

        extern static public string ResumeAllEventIdName { get; }

        extern static public string DynamicRangeModeOnEventIdName { get; }

        extern static public string DynamicRangeModeOffEventIdName { get; }

        extern static public string HeadphoneSurroundOnEventIdName { get; }

        extern static public string HeadphoneSurroundOffEventIdName { get; }

        extern static public uint PauseAllEventId { get; }

        extern static public uint ResumeAllEventId { get; }

        extern static public uint DynamicRangeModeOnEventId { get; }

        extern static public uint DynamicRangeModeOffEventId { get; }

        extern static public uint HeadphoneSurroundOnEventId { get; }

        extern static public uint HeadphoneSurroundOffEventId { get; }

        /// <summary>
        /// Settable, unlike the DynamicRangeModeOn and DynamicRangeModeOff event id properties
        /// above.
        /// </summary>
        extern static public bool DynamicRangeMode { get; set; }

        extern static public bool EnableHeadphoneSurround { get; set; }

        extern static public bool IgnoreCaseMotionSwitch { get; }

        extern static public bool ObsOclLog { get; set; }

        /// <summary>
        /// The count properties here are ulong while the wrappers work in int, so code that mixes
        /// them needs an explicit cast.
        /// </summary>
        extern static public ulong BankIdNamesCount { get; }

        extern static public ulong SwitchGroupIdNamesCount { get; }

        /// <summary>
        /// An array is a mutable reference object, so writing into a returned array affects anyone
        /// else holding that same array.
        /// </summary>
        extern static public uint[] SwitchGroupIdList { get; }

        extern static public ulong StateGroupIdNamesCount { get; }

        extern static public uint[] StateGroupIdList { get; }

        /// <summary>
        /// ulong, matching the ulong index of getGameParameterIdName.
        /// </summary>
        extern static public ulong GameParameterIdNamesCount { get; }

        extern static public uint[] GameParameterIdList { get; }

        extern static public ulong AuxBusIdNamesCount { get; }

        extern static public ulong WwiseTriggerIdNamesCount { get; }

        /// <summary>
        /// ulong, matching the ulong index of getNamespace.
        /// </summary>
        extern static public ulong NamespacesCount { get; }

        extern static public bool DebugInfo { get; set; }

        extern static public string PauserEventIdName { get; }

        extern static public bool PauserMatchingPartially { get; }

        extern static public bool PauserMatchingWholly { get; }

        extern static public bool SpaceDeterminationLog { get; set; }

        /// <summary>
        /// InvalidIdError, IsEnableMonitoring and ClipHalfwayPlayStart are getter-only, so managed
        /// code cannot switch them.
        /// </summary>
        extern static public bool InvalidIdError { get; }

        extern static public bool IsEnableMonitoring { get; }

        extern static public bool ClipHalfwayPlayStart { get; }

        extern static public bool IsEnableDrawSphere { get; set; }

        extern static public bool DrawSphere { get; set; }

        extern static public bool DrawObsOclSphere { get; set; }

        /// <summary>
        /// The logging and profiling flags from here to ProfileUpdatePhase are all settable bools.
        /// </summary>
        extern static public bool LogPostEventPhase { get; set; }

        extern static public bool UpdateCurrentValue { get; set; }

        extern static public bool LogPositionUpdateObjectInfoList { get; set; }

        extern static public bool ProfileUpdatePhase { get; set; }

        /// <summary>
        /// Read-only. searchTriggerInfoId is the method that maps a request id to a trigger info
        /// id.
        /// </summary>
        extern static public uint TriggerInfoId { get; }

        extern static public bool PostEventLockFree { get; set; }

        extern static public bool OkGetDevelopInfo { get; }

        extern static public bool InfoListCount { get; set; }

        extern static public bool ChangeSpaceSimulation { get; set; }

        extern static public bool GeneratorLog { get; set; }
        /// <summary>
        /// A new wrapper is created on each access. This is cheap because it holds no data, but two
        /// wrappers always see the same underlying list.
        /// </summary>
        public static WrappedArrayContainer_MaterialObsOclParamList MaterialObsOclParamList { get { return new WrappedArrayContainer_MaterialObsOclParamList(); } }
        /// <summary>
        /// Presents the engine's material obstruction/occlusion list as an IList. The wrapper holds
        /// no state of its own: every member reads the count and elements live through the native
        /// accessors, so changes made elsewhere show up at once.
        /// </summary>
        public class WrappedArrayContainer_MaterialObsOclParamList : System.Collections.Generic.IList<via.wwise.MaterialObsOclParam>
        {
            /// <summary>
            /// Because this body is an iterator, it runs lazily: nothing happens, not even the
            /// count read, until the first MoveNext.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.MaterialObsOclParam> GetEnumerator()
            {
                // The count is read once, when enumeration starts. Resizing the list while
                // enumerating can therefore skip elements or read past the new end.
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // Each element is fetched by its own native call when MoveNext reaches it, not
                // copied up front.
                for (int i = 0; i < num_elements; i++)
                    yield return WwiseManager.getMaterialObsOclParamList((ulong)i);
            }
            /// <summary>
            /// An explicit IEnumerable implementation that forwards to the generic iterator, so a
            /// non-generic foreach sees the same elements.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            /// <summary>
            /// Appends at the end with no duplicate check, so the same item can be added more than
            /// once.
            /// </summary>
            public void Add(via.wwise.MaterialObsOclParam item)
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // The list grows by one slot before anything is written. If the count reads back
                // unchanged, the resize is taken as an allocation failure and nothing is written.
                // For example, with 3 elements the count becomes 4 and the item goes to index 3.
                WwiseManager.setMaterialObsOclParamListCount((ulong)(num_elements + 1));
                // Only an unchanged count counts as failure. A read-back that differs from the old
                // count in any way is accepted.
                if ((int)WwiseManager.getMaterialObsOclParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
                // The old count is the index of the newly created last slot.
                WwiseManager.setMaterialObsOclParamList((ulong)num_elements, item);
            }
            /// <summary>
            /// Clear writes no nulls into slots. It only sets the count to zero.
            /// </summary>
            public void Clear()
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // An empty list is exempt from the check below: there the count stays 0 and equals
                // the old count, which would otherwise throw.
                WwiseManager.setMaterialObsOclParamListCount(0);
                if (num_elements != 0 && (int)WwiseManager.getMaterialObsOclParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
            }
            /// <summary>
            /// A linear scan through IndexOf, costing one native read per element up to the first
            /// match.
            /// </summary>
            public bool Contains(via.wwise.MaterialObsOclParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// An empty list returns without touching dst, even if dst is null. Otherwise a null
            /// dst throws NullReferenceException on the first write.
            /// </summary>
            public void CopyTo(via.wwise.MaterialObsOclParam[] dst, int arrayIndex)
            {
                int src = 0;
                // Only the destination array's own indexing limits the writes. A dst too short for
                // arrayIndex plus Count throws IndexOutOfRangeException partway through, after
                // earlier slots are already written.
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // src always equals i here, so element i lands at dst[arrayIndex + i]. With
                // arrayIndex 2 and 3 elements, slots 2, 3 and 4 are filled.
                for (int i = 0; i < num_elements; i++)
                {
                    dst[arrayIndex + src] = WwiseManager.getMaterialObsOclParamList((ulong)i);
                    src++;
                }
            }
            /// <summary>
            /// Returns false and makes no native writes when no element matches.
            /// </summary>
            public bool Remove(via.wwise.MaterialObsOclParam item)
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // Only the first element equal to the item is removed. Equality is the == operator
                // of the element type.
                for (int i = 0; i < num_elements; i++)
                {
                    // The element type must accept null, as the null written into the last slot
                    // below shows.
                    if (item == WwiseManager.getMaterialObsOclParamList((ulong)i))
                    {
                        // Every element after the match shifts one slot to the left. The last slot
                        // is set to null before shrinking, so the stale reference goes before the
                        // count drops. For example, removing B from [A,B,C] gives [A,C,null], then
                        // the count becomes 2.
                        for (int j = i; j < num_elements; j++)
                            WwiseManager.setMaterialObsOclParamList((ulong)j, (j != (num_elements - 1)) ? WwiseManager.getMaterialObsOclParamList((ulong)(j + 1)) : null);
                        // For a one-element list [A], the shift loop runs once and writes null at
                        // 0, then the count goes to 0.
                        WwiseManager.setMaterialObsOclParamListCount((ulong)(num_elements - 1));
                        // If the shrink did not take, the shift is undone and the removed item
                        // goes back at i before throwing. This is meant to leave the list as it
                        // was.
                        if ((int)WwiseManager.getMaterialObsOclParamListCount() == num_elements)
                        {
                            // Rollback trace for removing B from [A,B,C]: the shifted list is
                            // [A,C,null]. j runs only at 1 and copies C from slot 1 to slot 2,
                            // giving [A,C,C], then B goes back at 1, giving [A,B,C].
                            for (int j = num_elements - 2; j >= i; j--)
                                WwiseManager.setMaterialObsOclParamList((ulong)(j + 1), WwiseManager.getMaterialObsOclParamList((ulong)j));
                            WwiseManager.setMaterialObsOclParamList((ulong)i, item);
                            throw new System.OutOfMemoryException();
                        }
                        // Returns after the first match, so later equal elements stay in the list.
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Reads the native count live on each access; it is never cached.
            /// </summary>
            public int Count { get { return (int)WwiseManager.getMaterialObsOclParamListCount(); } }
            /// <summary>
            /// false, and each mutating member above does change the native list.
            /// </summary>
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the first matching index, or -1. With no elements the loop never runs and -1
            /// comes back.
            /// </summary>
            public int IndexOf(via.wwise.MaterialObsOclParam item)
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    if (item == WwiseManager.getMaterialObsOclParamList((ulong)i))
                        return i;
                }
                return -1;
            }
            /// <summary>
            /// An index equal to Count behaves like Add: inserting X at 3 into [A,B,C] grows the
            /// list to 4, the shift loop starts at i = 2 and stops at once because 2 &gt;= 3 is
            /// false, and X is written at 3.
            /// </summary>
            public void Insert(int index, via.wwise.MaterialObsOclParam item)
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                // The list grows before shifting, so slot num_elements exists when the last
                // element moves into it. Shifting runs from the end down to index so that no
                // element is overwritten before it is copied. For example, inserting X at 1 into
                // [A,B,C] gives [A,X,B,C].
                WwiseManager.setMaterialObsOclParamListCount((ulong)(num_elements + 1));
                // On a failed resize it throws before any shift, so the list keeps its old
                // contents.
                if ((int)WwiseManager.getMaterialObsOclParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
                // Trace for X at 1 into [A,B,C]: after growth there are four slots. i = 2 copies C
                // into slot 3, i = 1 copies B into slot 2, and then X goes to slot 1.
                for (int i = num_elements - 1; i >= index; i--)
                    WwiseManager.setMaterialObsOclParamList((ulong)(i + 1), WwiseManager.getMaterialObsOclParamList((ulong)i));
                WwiseManager.setMaterialObsOclParamList((ulong)index, item);
            }
            /// <summary>
            /// The index is validated first, so an out-of-range call changes nothing and throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public void RemoveAt(int index)
            {
                int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                // The element at index itself is removed, even if an equal element sits before it.
                var item = WwiseManager.getMaterialObsOclParamList((ulong)index);
                // The same shift as Remove: later elements move left, and the last slot gets null
                // before the count drops.
                for (int j = index; j < num_elements; j++)
                    WwiseManager.setMaterialObsOclParamList((ulong)j, (j != (num_elements - 1)) ? WwiseManager.getMaterialObsOclParamList((ulong)(j + 1)) : null);
                WwiseManager.setMaterialObsOclParamListCount((ulong)(num_elements - 1));
                // The rollback on failure mirrors Remove, restoring the item that was saved before
                // shifting.
                if ((int)WwiseManager.getMaterialObsOclParamListCount() == num_elements)
                {
                    for (int j = num_elements - 2; j >= index; j--)
                        WwiseManager.setMaterialObsOclParamList((ulong)(j + 1), WwiseManager.getMaterialObsOclParamList((ulong)j));
                    WwiseManager.setMaterialObsOclParamList((ulong)index, item);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors check against the native count, and the setter replaces in place
            /// without changing the count.
            /// </summary>
            public via.wwise.MaterialObsOclParam this[int index]
            {
                get
                {
                    int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                    // Bounds are checked against the live count before the native call, so an
                    // out-of-range index throws ArgumentOutOfRangeException.
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    return WwiseManager.getMaterialObsOclParamList((ulong)index);
                }
                set
                {
                    // The setter uses the same bounds rule as the getter, so it cannot append at
                    // index Count.
                    int num_elements = (int)WwiseManager.getMaterialObsOclParamListCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    WwiseManager.setMaterialObsOclParamList((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Like MaterialObsOclParamList, each access returns a new stateless wrapper over the same
        /// native list.
        /// </summary>
        public static WrappedArrayContainer_ObsOclTargetParamList ObsOclTargetParamList { get { return new WrappedArrayContainer_ObsOclTargetParamList(); } }
        /// <summary>
        /// Presents the obstruction/occlusion target list the same way as the material list. The
        /// resize checks, shifting and rollback rules are the same.
        /// </summary>
        public class WrappedArrayContainer_ObsOclTargetParamList : System.Collections.Generic.IList<via.wwise.ObsOclTargetParam>
        {
            /// <summary>
            /// The count is read lazily at the first MoveNext and then stays fixed for the rest of
            /// the enumeration.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.ObsOclTargetParam> GetEnumerator()
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                for (int i = 0; i < num_elements; i++)
                    yield return WwiseManager.getObsOclTargetParamList((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            /// <summary>
            /// No duplicate check: adding one item repeatedly stores it repeatedly.
            /// </summary>
            public void Add(via.wwise.ObsOclTargetParam item)
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                // The list grows before the write. An unchanged count is treated as allocation
                // failure, and nothing is written.
                WwiseManager.setObsOclTargetParamListCount((ulong)(num_elements + 1));
                if ((int)WwiseManager.getObsOclTargetParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
                // The old count is the index of the slot just created.
                WwiseManager.setObsOclTargetParamList((ulong)num_elements, item);
            }
            public void Clear()
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                WwiseManager.setObsOclTargetParamListCount(0);
                // An empty list is exempt, since its count stays 0 either way.
                if (num_elements != 0 && (int)WwiseManager.getObsOclTargetParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
            }
            /// <summary>
            /// Equality comes from == on ObsOclTargetParam, the same comparison IndexOf uses.
            /// </summary>
            public bool Contains(via.wwise.ObsOclTargetParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// An empty list returns at once without touching dst. Otherwise element i goes to
            /// dst[arrayIndex + i].
            /// </summary>
            public void CopyTo(via.wwise.ObsOclTargetParam[] dst, int arrayIndex)
            {
                int src = 0;
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    dst[arrayIndex + src] = WwiseManager.getObsOclTargetParamList((ulong)i);
                    src++;
                }
            }
            /// <summary>
            /// Returns false without any native writes when nothing matches, and removes only the
            /// first match.
            /// </summary>
            public bool Remove(via.wwise.ObsOclTargetParam item)
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    if (item == WwiseManager.getObsOclTargetParamList((ulong)i))
                    {
                        // Later elements shift left and the freed last slot is nulled before the
                        // count drops by one.
                        for (int j = i; j < num_elements; j++)
                            WwiseManager.setObsOclTargetParamList((ulong)j, (j != (num_elements - 1)) ? WwiseManager.getObsOclTargetParamList((ulong)(j + 1)) : null);
                        WwiseManager.setObsOclTargetParamListCount((ulong)(num_elements - 1));
                        // A shrink that did not take is undone by shifting back and restoring the
                        // item at i before throwing.
                        if ((int)WwiseManager.getObsOclTargetParamListCount() == num_elements)
                        {
                            // Rollback example: removing Y from [X,Y] leaves [X,null]. j starts at
                            // 0, which is below i = 1, so nothing shifts back, and Y is written at
                            // 1, restoring [X,Y].
                            for (int j = num_elements - 2; j >= i; j--)
                                WwiseManager.setObsOclTargetParamList((ulong)(j + 1), WwiseManager.getObsOclTargetParamList((ulong)j));
                            WwiseManager.setObsOclTargetParamList((ulong)i, item);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// The live native count, cast to int on every access.
            /// </summary>
            public int Count { get { return (int)WwiseManager.getObsOclTargetParamListCount(); } }
            /// <summary>
            /// false, because this list supports the full set of mutations.
            /// </summary>
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the first index whose element compares equal with ==, or -1.
            /// </summary>
            public int IndexOf(via.wwise.ObsOclTargetParam item)
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    if (item == WwiseManager.getObsOclTargetParamList((ulong)i))
                        return i;
                }
                return -1;
            }
            /// <summary>
            /// Inserting at index 0 into [X,Y] grows the list to three slots, copies Y to 2 and X
            /// to 1, then writes the new item at 0.
            /// </summary>
            public void Insert(int index, via.wwise.ObsOclTargetParam item)
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                // The list grows first, then shifts from the end down to index, so each element is
                // copied before its slot is overwritten.
                WwiseManager.setObsOclTargetParamListCount((ulong)(num_elements + 1));
                if ((int)WwiseManager.getObsOclTargetParamListCount() == num_elements)
                    throw new System.OutOfMemoryException();
                for (int i = num_elements - 1; i >= index; i--)
                    WwiseManager.setObsOclTargetParamList((ulong)(i + 1), WwiseManager.getObsOclTargetParamList((ulong)i));
                WwiseManager.setObsOclTargetParamList((ulong)index, item);
            }
            /// <summary>
            /// Bounds are checked before the element is saved for rollback, so a bad index throws
            /// before any element is read.
            /// </summary>
            public void RemoveAt(int index)
            {
                int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                // The element at index itself is removed; later elements shift left.
                var item = WwiseManager.getObsOclTargetParamList((ulong)index);
                for (int j = index; j < num_elements; j++)
                    WwiseManager.setObsOclTargetParamList((ulong)j, (j != (num_elements - 1)) ? WwiseManager.getObsOclTargetParamList((ulong)(j + 1)) : null);
                WwiseManager.setObsOclTargetParamListCount((ulong)(num_elements - 1));
                if ((int)WwiseManager.getObsOclTargetParamListCount() == num_elements)
                {
                    for (int j = num_elements - 2; j >= index; j--)
                        WwiseManager.setObsOclTargetParamList((ulong)(j + 1), WwiseManager.getObsOclTargetParamList((ulong)j));
                    WwiseManager.setObsOclTargetParamList((ulong)index, item);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors bounds-check against the live count, and set replaces an element
            /// without resizing.
            /// </summary>
            public via.wwise.ObsOclTargetParam this[int index]
            {
                get
                {
                    int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    return WwiseManager.getObsOclTargetParamList((ulong)index);
                }
                set
                {
                    int num_elements = (int)WwiseManager.getObsOclTargetParamListCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    WwiseManager.setObsOclTargetParamList((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Returns a new wrapper each time, over a list that managed code can read but not change
        /// through it.
        /// </summary>
        public static WrappedArrayContainer_SaveDataStateList SaveDataStateList { get { return new WrappedArrayContainer_SaveDataStateList(); } }
        /// <summary>
        /// Presents the saved-state list read-only. IsReadOnly is true, and every mutating member
        /// throws NotSupportedException.
        /// </summary>
        public class WrappedArrayContainer_SaveDataStateList : System.Collections.Generic.IList<via.wwise.WwiseSavableSetStateParam>
        {
            /// <summary>
            /// A lazy iterator: the count is read at the first MoveNext, not when GetEnumerator is
            /// called.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSavableSetStateParam> GetEnumerator()
            {
                // The count is captured once at the start of enumeration.
                int num_elements = (int)WwiseManager.getSaveDataStateListCount();
                for (int i = 0; i < num_elements; i++)
                    yield return WwiseManager.getSaveDataStateList((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            /// <summary>
            /// Throws on every call regardless of the item, matching IsReadOnly returning true.
            /// </summary>
            public void Add(via.wwise.WwiseSavableSetStateParam item)
            {
                throw new System.NotSupportedException();
            }
            public void Clear()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Reads are allowed, so Contains and IndexOf work by scanning the native list.
            /// </summary>
            public bool Contains(via.wwise.WwiseSavableSetStateParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// A copy gives a managed snapshot. With 2 elements and arrayIndex 0, dst[0] and dst[1]
            /// are filled, and an empty list leaves dst untouched.
            /// </summary>
            public void CopyTo(via.wwise.WwiseSavableSetStateParam[] dst, int arrayIndex)
            {
                int src = 0;
                int num_elements = (int)WwiseManager.getSaveDataStateListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    dst[arrayIndex + src] = WwiseManager.getSaveDataStateList((ulong)i);
                    src++;
                }
            }
            public bool Remove(via.wwise.WwiseSavableSetStateParam item)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Live count, read natively on every access.
            /// </summary>
            public int Count { get { return (int)WwiseManager.getSaveDataStateListCount(); } }
            public bool IsReadOnly { get { return true; } }
            public int IndexOf(via.wwise.WwiseSavableSetStateParam item)
            {
                int num_elements = (int)WwiseManager.getSaveDataStateListCount();
                for (int i = 0; i < num_elements; i++)
                {
                    // The element type's == decides whether an element matches.
                    if (item == WwiseManager.getSaveDataStateList((ulong)i))
                        return i;
                }
                return -1;
            }
            public void Insert(int index, via.wwise.WwiseSavableSetStateParam item)
            {
                throw new System.NotSupportedException();
            }
            public void RemoveAt(int index)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// get is bounds-checked, and set always throws NotSupportedException, even for a valid
            /// index.
            /// </summary>
            public via.wwise.WwiseSavableSetStateParam this[int index]
            {
                get
                {
                    int num_elements = (int)WwiseManager.getSaveDataStateListCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    return WwiseManager.getSaveDataStateList((ulong)index);
                }
                set
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        /// <summary>
        /// Returns a new wrapper per access, which reads trigger names through the obsolete
        /// ulong-indexed getter.
        /// </summary>
        public static WrappedArrayContainer_TriggerIdNames TriggerIdNames { get { return new WrappedArrayContainer_TriggerIdNames(); } }
        /// <summary>
        /// Presents the trigger name list read-only. Lookups compare strings by value through ==.
        /// </summary>
        public class WrappedArrayContainer_TriggerIdNames : System.Collections.Generic.IList<string>
        {
            /// <summary>
            /// Names are fetched with one native call per step.
            /// </summary>
            public System.Collections.Generic.IEnumerator<string> GetEnumerator()
            {
                int num_elements = (int)WwiseManager.getTriggerIdNamesCount();
                for (int i = 0; i < num_elements; i++)
                    yield return WwiseManager.getTriggerIdNames((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            public void Add(string item)
            {
                throw new System.NotSupportedException();
            }
            public void Clear()
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Because string == compares text, Contains finds a name with equal content even when
            /// it is a different string object.
            /// </summary>
            public bool Contains(string item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// An empty name list leaves dst untouched, even if dst is null.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex)
            {
                int src = 0;
                int num_elements = (int)WwiseManager.getTriggerIdNamesCount();
                for (int i = 0; i < num_elements; i++)
                {
                    dst[arrayIndex + src] = WwiseManager.getTriggerIdNames((ulong)i);
                    src++;
                }
            }
            public bool Remove(string item)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Live count, cast from ulong on every access.
            /// </summary>
            public int Count { get { return (int)WwiseManager.getTriggerIdNamesCount(); } }
            public bool IsReadOnly { get { return true; } }
            /// <summary>
            /// The match is ordinal and case-sensitive, because string == compares ordinally.
            /// </summary>
            public int IndexOf(string item)
            {
                int num_elements = (int)WwiseManager.getTriggerIdNamesCount();
                for (int i = 0; i < num_elements; i++)
                {
                    if (item == WwiseManager.getTriggerIdNames((ulong)i))
                        return i;
                }
                return -1;
            }
            public void Insert(int index, string item)
            {
                throw new System.NotSupportedException();
            }
            public void RemoveAt(int index)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// get checks against the live count first, and set throws even for a valid index.
            /// </summary>
            public string this[int index]
            {
                get
                {
                    int num_elements = (int)WwiseManager.getTriggerIdNamesCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    return WwiseManager.getTriggerIdNames((ulong)index);
                }
                set
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        /// <summary>
        /// Returns a new wrapper per access. All its reads go through getMaterialNameCount and the
        /// uint overload of getMaterialName.
        /// </summary>
        public static WrappedArrayContainer_MaterialName MaterialName { get { return new WrappedArrayContainer_MaterialName(); } }
        /// <summary>
        /// Presents the material name list read-only.
        /// </summary>
        public class WrappedArrayContainer_MaterialName : System.Collections.Generic.IList<string>
        {
            /// <summary>
            /// A lazy iterator: the count is read once, at the first MoveNext.
            /// </summary>
            public System.Collections.Generic.IEnumerator<string> GetEnumerator()
            {
                int num_elements = (int)WwiseManager.getMaterialNameCount();
                // The (uint) cast selects the getMaterialName(uint id) overload, not
                // getMaterialName(ulong index).
                for (int i = 0; i < num_elements; i++)
                    yield return WwiseManager.getMaterialName((uint)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            /// <summary>
            /// Every mutator throws NotSupportedException, and IsReadOnly is true.
            /// </summary>
            public void Add(string item)
            {
                throw new System.NotSupportedException();
            }
            public void Clear()
            {
                throw new System.NotSupportedException();
            }
            public bool Contains(string item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Element i goes to dst[arrayIndex + i]. With arrayIndex 1 and two names, dst[1] and
            /// dst[2] are filled.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex)
            {
                int src = 0;
                int num_elements = (int)WwiseManager.getMaterialNameCount();
                for (int i = 0; i < num_elements; i++)
                {
                    dst[arrayIndex + src] = WwiseManager.getMaterialName((uint)i);
                    src++;
                }
            }
            public bool Remove(string item)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Live count, cast from ulong to int on each access.
            /// </summary>
            public int Count { get { return (int)WwiseManager.getMaterialNameCount(); } }
            public bool IsReadOnly { get { return true; } }
            /// <summary>
            /// Returns the first index of an equal name, or -1 when none match or the list is
            /// empty.
            /// </summary>
            public int IndexOf(string item)
            {
                int num_elements = (int)WwiseManager.getMaterialNameCount();
                for (int i = 0; i < num_elements; i++)
                {
                    // Strings compare by value, so Contains and IndexOf match on text. A null item
                    // matches only a null name.
                    if (item == WwiseManager.getMaterialName((uint)i))
                        return i;
                }
                return -1;
            }
            public void Insert(int index, string item)
            {
                throw new System.NotSupportedException();
            }
            public void RemoveAt(int index)
            {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// The getter range-checks before the native call, and the setter always throws.
            /// </summary>
            public string this[int index]
            {
                get
                {
                    int num_elements = (int)WwiseManager.getMaterialNameCount();
                    if (index < 0 || index >= num_elements) throw new System.ArgumentOutOfRangeException();
                    // This uses the same uint overload as enumeration, so indexing and enumeration
                    // return the same strings.
                    return WwiseManager.getMaterialName((uint)index);
                }
                set
                {
                    throw new System.NotSupportedException();
                }
            }
        }
    }

}
