// automatically generated
#pragma warning disable 1591

using via.attribute;

namespace via.motion {
    /// <summary>
    /// Empty base type that CppSampleAppendData derives from.
    /// </summary>
    [NativeType]
    public class AppendData{
    }
}
