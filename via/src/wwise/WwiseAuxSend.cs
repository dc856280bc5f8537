/*
 * Runtime-backed aux send entry whose bus id, id name and volume are all extern properties.
 */
using System.Runtime.CompilerServices;

namespace via.wwise {

	[via.attribute.NativeType]
	public class WwiseAuxSend {

		public extern string AuxBusIdName {
			get;
			set;
		}

		public extern uint AuxBusId {
			get;
			set;
		}

		public extern float Volume {
			get;
			set;
		}
	}
}
