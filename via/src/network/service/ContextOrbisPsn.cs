/*
 * Context subclass adding one native call, setProgressStr, which passes a string to the engine.
 */
using System.Runtime.CompilerServices;

namespace via.network.service {
[via.attribute.NativeType]
public class ContextOrbisPsn : Context {

// void setProgressStr(str str_ptr)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void setProgressStr(string str_ptr);

} // via.network.service.ContextOrbisPsn

} // namespace via.network.service
