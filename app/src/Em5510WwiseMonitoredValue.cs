using app;

namespace app
{
    public class Em5510WwiseMonitoredValue : app.EnemyWwiseMonitoredValue
    {
        public Em5510WwiseMonitoredValue()
        {
        }
    }
}
