using System;

namespace app.Em5510
{
    /// <summary>
    /// Em5510's appear set: the generic AI appear set typed to Em5510Order.Appear.Type, with
    /// nothing added.
    /// </summary>
    public class Em5510ThinkAppearSet : app.AI.AIThinkAppearSet<Em5510Order.Appear.Type>
    {
        public Em5510ThinkAppearSet() : base()
        {
        }
    }
}
