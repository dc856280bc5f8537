/*
 * Abstract component base of AutoMaster, RemoteProcedure and RemoteProcedureBuffer, exposing a
 * Guid held in native code.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.network {

[NativeType]
public abstract class RemoteProcedureBase : Component {
/// <summary>
/// 32768 bytes, twice ProtocolReliable.DATA_SIZE.
/// </summary>
public const uint MAX_DATA_SIZE = 32768;

// ::System::Guid m_guid
public extern Guid Guid {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}

} // via.network.RemoteProcedureBase
} // namespace via.network
