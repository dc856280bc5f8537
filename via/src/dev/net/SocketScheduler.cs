/*
 * Declares the connection-state numbering and a static SocketScheduler whose members are all
 * InternalCall externs, so every call runs in native code.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.dev.net
{
    /// <summary>
    /// Initialize is 0 and each later state counts up by one, so Connected is 7 and
    /// Disconnected_Recover is 10.
    /// </summary>
    [via.attribute.NativeType]
    public enum ConnectionState
    {
        Initialize = 0,
        OpenConnection,
        WaitForConnection,
        HandShake_1,
        HandShake_2,
        HandShake_3,
        Connecting,
        Connected,
        ConnectionError,

        Disconnected,
        Disconnected_Recover
    }

    [via.attribute.NativeType]
    public static class SocketScheduler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void beginTransaction();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void endTransaction();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void onDisconnectServerClientSocket(int socket);

        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
