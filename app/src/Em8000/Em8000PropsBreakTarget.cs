/*
 * Holds an inspector-serialized target type for an object and exposes it read-only through Type.
 */
using via;
using via.attribute;

namespace app.Em8000 {
	public class Em8000PropsBreakTarget : DoomsBehavior {
		public TargetType Type { get { return MyType; } }
		public enum TargetType {
			None,		// 無
			Stretcher,	// 担架
			IronShelf,	// 鉄の棚クズ
		}
		[DataMember]
		[DisplayName("TargetType")]
		TargetType MyType;
	}
}
