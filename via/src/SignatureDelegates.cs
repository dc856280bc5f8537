/// <summary>
/// Delegates whose names spell their signature, as in Delegates.cs: the return type first, then the
/// parameter types in order (s32 = int, u32 = uint, via_X_Y = via.X.Y, via_string = string, NativeUserId as int).
/// </summary>
public delegate bool bool___();
/// <summary>
/// Takes two parameters, the navigation info first and the node info second; the delegate below
/// takes the node info alone.
/// </summary>
public delegate bool bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___(via.navigation.NavigationInfo arg0, via.navigation.map.NodeInfo arg1);
public delegate bool bool__via_navigation_map_NodeInfo___(via.navigation.map.NodeInfo arg0);
/// <summary>
/// Has the same shape as System.Action, but C# does not convert between distinct delegate types, so
/// an Action must be wrapped, as in new void___(action), before it is passed here.
/// </summary>
public delegate void void___();
public delegate void void__bool_(bool arg0);
/// <summary>
/// This delegate and void__s32__bool_ below take the same two types in opposite order, so a handler
/// written for one does not fit the other.
/// </summary>
public delegate void void__bool__s32_(bool arg0, int arg1);
public delegate void void__bool__via_network_Error___(bool arg0, via.network.Error arg1);
/// <summary>
/// Differs from void__u32_ only in signedness; a lambda whose parameter is declared int fits this
/// one alone.
/// </summary>
public delegate void void__s32_(int arg0);
public delegate void void__s32__bool_(int arg0, bool arg1);
public delegate void void__s32__via_network_service_Session_MemberInfo___(int arg0, via.network.service.Session.MemberInfo arg1);
public delegate void void__s32__via_network_utility_BinaryInfo___(int arg0, via.network.utility.BinaryInfo arg1);
public delegate void void__u32_(uint arg0);
public delegate void void__u32__string__u32__u32_(uint arg0, string arg1, uint arg2, uint arg3);
public delegate void void__u32__via_motion_TransitionState_(uint arg0, via.motion.TransitionState arg1);
public delegate void void__via_GameLiveStreamingStatus_(via.GameLiveStreamingStatus arg0);
public delegate void void__via_GameObject___(via.GameObject arg0);
public delegate void void__via_GameObject____via_clr_Variable_(via.GameObject arg0, via.clr.Variable arg1);
public delegate void void__via_GameObject____via_motion_ExpressionUpdate_(via.GameObject arg0, via.motion.ExpressionUpdate arg1);
public delegate void void__via_GameObject____via_wwise_RequestInfo____u32_(via.GameObject arg0, via.wwise.RequestInfo arg1, uint arg2);
/// <summary>
/// Like the delegate above, but with a string between the request info and the u32.
/// </summary>
public delegate void void__via_GameObject____via_wwise_RequestInfo____via_string__u32_(via.GameObject arg0, via.wwise.RequestInfo arg1, string arg2, uint arg3);
/// <summary>
/// Both parameters are int here, so the compiler cannot catch the user id and the s32 being passed
/// in swapped order.
/// </summary>
public delegate void void__via_NativeUserId__s32_(int arg0, int arg1);
public delegate void void__via_NativeUserId__s32__bool_(int arg0, int arg1, bool arg2);
public delegate void void__via_SharePlayConnectionStatus_(via.SharePlayConnectionStatus arg0);
public delegate void void__via_SharePlayControllerMode_(via.SharePlayControllerMode arg0);
public delegate void void__via_SharePlayLevel_(via.SharePlayLevel arg0);
public delegate void void__via_SystemServiceAppParamIndex_(via.SystemServiceAppParamIndex arg0);
public delegate void void__via_UserIndex_(via.UserIndex arg0);
public delegate void void__via_VideoRecordingStatus_(via.VideoRecordingStatus arg0);
public delegate void void__via_browser_Error___(via.browser.Error arg0);
public delegate void void__via_browser_utility_Request___(via.browser.utility.Request arg0);
public delegate void void__via_browser_utility_Request____via_browser_Error___(via.browser.utility.Request arg0, via.browser.Error arg1);
public delegate void void__via_collision_Contact__via_physics_Collidable___(via.collision.Contact arg0, via.physics.Collidable arg1);
public delegate void void__via_fsm_Fsm____u32_(via.fsm.Fsm arg0, uint arg1);
public delegate void void__via_gui_Control___(via.gui.Control arg0);
/// <summary>
/// As in every delegate here, the arguments are named only by position, from arg0 onward; the fade
/// mode comes first and the u32 second.
/// </summary>
public delegate void void__via_gui_FadeMode__u32_(via.gui.FadeMode arg0, uint arg1);
