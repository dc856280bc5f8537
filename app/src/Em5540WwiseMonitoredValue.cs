/*
 * Wwise monitored values for this enemy type, with nothing added to the shared enemy version.
 */
using via;
using via.attribute;

namespace app
{
    public class Em5540WwiseMonitoredValue : EnemyWwiseMonitoredValue
    {
    }
}
