/*
 * Declares a native-typed class that has no members of its own.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwisePackageParam {
    }
}
