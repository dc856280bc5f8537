using System.Runtime.CompilerServices;

namespace via.wwise {

	/// <summary>
	/// Script-side view of a native trigger parameter, holding both a name and a numeric id.
	/// </summary>
	[via.attribute.NativeType]
	public class WwiseTriggerParam {

		public extern string TriggerIdName {
			get;
			set;
		}

		public extern string WwiseTriggerIdName {
			get;
			set;
		}

		public extern uint TriggerId {
			get;
			set;
		}

		public extern uint WwiseTriggerId {
			get;
			set;
		}
	}
}
