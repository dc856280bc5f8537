/*
 * Spaces priorities from TimeCritical at 0 through Normal at 16383 to Idle at 32767.
 */
namespace via {
    [via.attribute.NativeType()]
    public enum FileAccessPriority {
        TimeCritical = 0,
        Normal = 16383,
        Idle = 32767,
    }
}
