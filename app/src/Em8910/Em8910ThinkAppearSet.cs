/*
 * Binds the generic AI appear set to Em8910Order.Appear.Type values.
 */
using app.AI;
using app.Em8910;

namespace app.Em8910
{
    public class Em8910ThinkAppearSet : app.AI.AIThinkAppearSet<Em8910Order.Appear.Type>
    {
    }
}
