/*
 * Attention parameters for a look-at marker. The copy constructor takes every tuning value from a
 * base parameter set but replaces the level with the marker's own attention level.
 */
namespace app
{
    /// <summary>
    /// 注目マーカーパラメータ
    /// </summary>
    public class AttentionMarkerParam : app.AttentionParam
    {
        public AttentionMarkerParam()
        {

        }

        public AttentionMarkerParam(AttentionMarkerParam baseParam, LookAtMarker marker)
        {
            // The int cast drops any fractional part before the value is stored in the float
            // level.
            level = (int)marker.AttentionLevel;
            distanceMax = baseParam.distanceMax;
            distanceMin = baseParam.distanceMin;
            time = baseParam.time;
            disableTime = baseParam.disableTime;
            randomParam = baseParam.randomParam;
            limitAngle = baseParam.limitAngle;
        }

    }
}
