namespace app.Em4000.Evaluator
{
    /// <summary>
    /// 経路が見つかっているか: the navigation's current path result is valid and a path exists.
    /// </summary>
    public class FoundCurrentPath : ConditionBase
    {
        protected override bool condition()
        {
            var pathInfo = myThink.navigation.currentPathInfo;
            return pathInfo != null && pathInfo.valid && pathInfo.exist;
        }
    }
}
