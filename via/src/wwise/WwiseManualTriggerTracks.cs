/*
 * Adds no members; it only subclasses WwiseTriggerTracks as a distinct native type.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwiseManualTriggerTracks : via.wwise.WwiseTriggerTracks {
}
}
