/*
 * Phases: AfterUpdate 0, CharacterControl 1, AfterLateUpdate 2, with Max 3 as their count.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum PhaseType : int {
        AfterUpdate = 0,
        CharacterControl,
        AfterLateUpdate,
        Max,
    }
}
