/*
 * Binds the generic AI appear set to Em8940Order.Appear.Type values.
 */
using app.AI;
using app.Em8940;

namespace app.Em8940
{
    public class Em8940ThinkAppearSet : app.AI.AIThinkAppearSet<Em8940Order.Appear.Type>
    {
    }
}
