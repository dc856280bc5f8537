using app.AI;
using app.Em8940;
using app.Em8940.Struct;

namespace app.Em8940
{
    /// <summary>
    /// Think order message typed on ThinkOrder.
    /// </summary>
    public class Em8940ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
    {
        public Em8940ThinkOrderSet() { }
    }
}
