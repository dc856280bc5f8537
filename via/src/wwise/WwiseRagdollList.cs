/*
 * Abstract runtime type that adds nothing to WwisePhysicsList and inherits all of its list
 * behavior.
 */
using System.Runtime.CompilerServices;

using via;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public abstract class WwiseRagdollList : WwisePhysicsList {

        protected WwiseRagdollList() {
        }
    }
}
