/*
 * Binds the shared AI state set to this enemy's ThinkState enum.
 */
namespace app.Em8500
{
    public class Em8500ThinkStateSet : app.AI.AIThinkStateSet<ThinkState>
    {
    }
}
