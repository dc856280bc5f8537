using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.wrangler;

namespace via.network.wrangler {

/// <summary>
/// The push overload is chosen by static C# type, so a literal 5 goes to push(int), 5u to
/// push(uint) and 5L to push(long). Cast explicitly to reach the intended native width. pushUserId
/// takes the same int as push(int) but is a separate call.
/// </summary>
[NativeType]
public class EventArguments {

public extern bool Valid {[MethodImpl(MethodImplOptions.InternalCall)] get; }


// void push(str value)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(string value);

// void push(::System::Guid v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(Guid v);

// void push(s32 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(int v);

// void push(u32 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(uint v);

// void push(s64 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(long v);

// void push(u64 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(ulong v);

// void push(f32 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void push(float v);

// void pushUserId(s32 id)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void pushUserId(int id);

} // via.network.wrangler.EventArguments
} // namespace via.network.wrangler
