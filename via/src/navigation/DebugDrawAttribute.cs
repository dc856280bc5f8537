/*
 * Debug draw choices: None 0 and Fill 1.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum DebugDrawAttribute : int
    {
        None = 0,
        Fill,
    }
}
