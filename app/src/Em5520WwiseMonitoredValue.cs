/*
 * Adds nothing to EnemyWwiseMonitoredValue; its constructor is empty.
 */
namespace app
{
    public class Em5520WwiseMonitoredValue : EnemyWwiseMonitoredValue
    {
        public Em5520WwiseMonitoredValue()
        {
        }
    }
}
