/// <summary>
/// Declares callback delegate types at global scope, outside namespace via, so code inside the
/// namespace names them without a qualifier, as AccountPicker does for ResultListenerEvent. Every
/// one returns void, so a handler must take the listed parameters in order and return nothing.
/// </summary>
public delegate void void__via_gui_TypingEventArg___(via.gui.TypingEventArg eventArg);
/// <summary>
/// Both parameters have the same type, so callers must keep the first and second order; the
/// delegate itself cannot tell them apart.
/// </summary>
public delegate void void__via_hid_DeviceKindDetails__via_hid_DeviceKindDetails_(via.hid.DeviceKindDetails first, via.hid.DeviceKindDetails second);
public delegate void void__via_hid_GamePadDevice___(via.hid.GamePadDevice device);
/// <summary>
/// AccountPicker.ResultListenerEvent has this type, so its handlers receive the gamepad involved
/// and the picker outcome, such as UserChanged or Cancelled.
/// </summary>
public delegate void void__via_hid_GamePadDevice____via_AccountPickerResult_(via.hid.GamePadDevice device, via.AccountPickerResult result);
public delegate void void__via_hid_KeyboardDevice___(via.hid.KeyboardDevice keyboard);
public delegate void void__via_hid_MouseDevice___(via.hid.MouseDevice mouse);
public delegate void void__via_hid_VrTracker_ResultData_(via.hid.VrTrackerResultData resultData);
public delegate void void__via_hid_camera_PlayStationCameraDevice___(via.hid.camera.PlayStationCameraDevice camera);
public delegate void void__via_hid_hmd_MorpheusDevice___(via.hid.hmd.MorpheusDevice hmd);
/// <summary>
/// The status type is nested inside Morpheus, so the parameter is written with its outer class as
/// qualifier.
/// </summary>
public delegate void void__via_hid_hmd_Morpheus_VrModeStatus_(via.hid.hmd.Morpheus.VrModeStatus status);
public delegate void void__via_motion_Motion_(via.motion.Motion motion);
public delegate void void__via_motion_Motion____via_motion_TreeLayer___(via.motion.Motion motion, via.motion.TreeLayer layer);
public delegate void void__via_navigation_FailReport___(via.navigation.FailReport report);
public delegate void void__via_navigation_NavigationInfo___(via.navigation.NavigationInfo info);
public delegate void void__via_navigation_PathQueryReport___(via.navigation.PathQueryReport report);
public delegate void void__via_network_Error___(via.network.Error error);
/// <summary>
/// Both trailing parameters are plain int. The first is named userId and the second value, so a
/// handler that swaps them compiles but reads the wrong numbers.
/// </summary>
public delegate void void__via_network_Error____via_NativeUserId__s32_(via.network.Error error, int userId, int value);
public delegate void void__via_network_Error____via_network_Core_ShowErrorParam___(via.network.Error error, via.network.Core.ShowErrorParam showErrorParam);
public delegate void void__via_network_service_Session_SearchResultList___(via.network.service.Session.SearchResultList resultList);
public delegate void void__via_network_utility_BinaryInfo___(via.network.utility.BinaryInfo binaryInfo);
/// <summary>
/// The size arrives as ulong, so a handler that stores it in an int can overflow once it is above
/// int.MaxValue.
/// </summary>
public delegate void void__via_network_utility_BinaryInfo____size_t_(via.network.utility.BinaryInfo binaryInfo, ulong size);
/// <summary>
/// Like the device-kind delegate above, both arguments share one type and are only told apart by
/// position.
/// </summary>
public delegate void void__via_network_utility_BinaryInfo____via_network_utility_BinaryInfo___(via.network.utility.BinaryInfo first, via.network.utility.BinaryInfo second);
public delegate void void__via_network_utility_FriendList___(via.network.utility.FriendList friendList);
public delegate void void__via_network_utility_HttpClient_ResponseHeader___(via.network.utility.HttpClient.ResponseHeader header);
public delegate void void__via_network_utility_HttpClient_ResponseHeader____via_network_utility_BinaryInfo___(via.network.utility.HttpClient.ResponseHeader header, via.network.utility.BinaryInfo binaryInfo);
/// <summary>
/// Many delegates that follow take a Request first, so a handler can tell which request a result
/// belongs to.
/// </summary>
public delegate void void__via_network_utility_Request___(via.network.utility.Request request);
public delegate void void__via_network_utility_Request____bool_(via.network.utility.Request request, bool value);
public delegate void void__via_network_utility_Request____s32__via_network_service_Session_MemberInfo____via_network_utility_SessionInfo___(via.network.utility.Request request, int index, via.network.service.Session.MemberInfo memberInfo, via.network.utility.SessionInfo sessionInfo);
/// <summary>
/// As with the BinaryInfo size delegate, the size is ulong and needs a wide enough type on the
/// handler side.
/// </summary>
public delegate void void__via_network_utility_Request____size_t_(via.network.utility.Request request, ulong size);
/// <summary>
/// Here the user id is a single int, without the extra int value the network error delegate
/// carries.
/// </summary>
public delegate void void__via_network_utility_Request____via_NativeUserId_(via.network.utility.Request request, int userId);
public delegate void void__via_network_utility_Request____via_network_Error___(via.network.utility.Request request, via.network.Error error);
public delegate void void__via_network_utility_Request____via_network_service_Ranking_ScoreList___(via.network.utility.Request request, via.network.service.Ranking.ScoreList scoreList);
public delegate void void__via_network_utility_Request____via_network_service_Storage_StorageInfoTbl___(via.network.utility.Request request, via.network.service.Storage.StorageInfoTbl storageInfoTable);
public delegate void void__via_network_utility_Request____via_network_utility_BinaryInfo___(via.network.utility.Request request, via.network.utility.BinaryInfo binaryInfo);
public delegate void void__via_network_utility_Request____via_network_utility_StorageInfo___(via.network.utility.Request request, via.network.utility.StorageInfo storageInfo);
public delegate void void__via_network_utility_SessionInfo___(via.network.utility.SessionInfo sessionInfo);
public delegate void void__via_physics_GateEventArgs___(via.physics.GateEventArgs eventArgs);
/// <summary>
/// Handlers get the event type alongside its argument, so a single handler can branch on the type
/// to serve several kinds of event.
/// </summary>
public delegate void void__via_telemetry_TelemetryManager_EventType__via_telemetry_TelemetryManager_EventArg_(via.telemetry.TelemetryManager.EventType eventType, via.telemetry.TelemetryManager.EventArg eventArg);
/// <summary>
/// Position and rotation come as separate values, so a handler that rebuilds a transform must apply
/// both.
/// </summary>
public delegate void void__via_vec3__via_Quaternion_(via.vec3 position, via.Quaternion rotation);
public delegate void void__via_wwise_PostedEventInfo___(via.wwise.PostedEventInfo eventInfo);
public delegate void void__via_wwise_RequestInfo___(via.wwise.RequestInfo requestInfo);
