/*
 * Runtime-backed holder of exactly four WwiseAuxSend slots, Slot0 to Slot3, each an extern
 * property.
 */
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class WwiseAuxSends {

		public extern WwiseAuxSend Slot0 {
			get;
			set;
		}

		public extern WwiseAuxSend Slot1 {
			get;
			set;
		}

		public extern WwiseAuxSend Slot2 {
			get;
			set;
		}

		public extern WwiseAuxSend Slot3 {
			get;
			set;
		}
		/// <summary>
		/// InternalCall that takes another WwiseAuxSends; its body lives in the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void copy(via.wwise.WwiseAuxSends aux_sends);
	}
}
