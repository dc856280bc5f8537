/*
 * Gives get-only access to a bank parameter's empty flag and bank name, both served by runtime
 * internal calls.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwiseBankParam {
        public extern bool Empty { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern string BankName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
