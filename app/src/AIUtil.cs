/*
 * Static helpers for AI code. They find AI maps and map handles in the current scene, and pass
 * context or memory values to objects that implement the matching interfaces. They also turn a
 * transform about the Y axis toward a heading, with the turn per frame limited by a speed.
 */
using via;
using via.navigation;

namespace app
{
    /// <summary>
    /// AIロジックユーティリティ
    /// </summary>
    public static class AIUtil
    {
        /// <summary>
        /// AIMapを探す
        /// </summary>
        public static AIMap findAIMap()
        {
            var mapAry = SceneManager.CurrentScene.findComponents<AIMap>();

            if (mapAry != null && mapAry.Length > 0)
            {
                // Returns the first map found; which one that is when there are several depends on
                // the order findComponents gives.
                return mapAry[0];
            }

            return null;
        }

        /// <summary>
        /// MapHandleを探す
        /// </summary>
        public static MapHandle findMapHandle(string mapName = "", via.navigation.map.MapType mapType = default(via.navigation.map.MapType))
        {
            var mapAry = SceneManager.CurrentScene.findComponents<AIMap>();
            if (mapAry == null)
            {
                return null;
            }
            foreach (var map in mapAry)
            {
                // An empty or whitespace name means a search by type alone. A name lookup must
                // also match mapType, so a call that passes only a name requires the enum's
                // default type.
                if( string.IsNullOrWhiteSpace( mapName) )
                {
                    var handle = map.findMapHandle(mapType);
                    if (handle != null)
                    {
                        return handle;
                    }
                }
                else
                {
                    var handle = map.findMapHandle(mapName);
                    if (handle != null &&
                        handle.MapType == mapType)
                    {
                        return handle;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// 任意の値をHasContext情報として送る
        /// </summary>
        public static void callTransferContext<T>(object target, T context)
        {
            // Uses an as-cast, so targets that do not implement IHasContext are silently skipped.
            // The same pattern is used for IHasMemory below.
            var hasContext = (target as IHasContext);
            if( hasContext != null)
            {
                hasContext.transferContext(context);
            }
        }
        /// <summary>
        /// 任意の値をHasMemory情報として送る
        /// </summary>
        public static void callTransferMemory<M>(object target, M memory)
        {
            var hasMemory = (target as IHasMemory);
            if( hasMemory != null)
            {
                hasMemory.transferMemory(memory);
            }
        }

        /// <summary>
        /// 指定角度の方向に回転させる。
        /// </summary>
        public static float rotateAngleYForDirection(Transform my, float targetAngle, float rotationSpeed)
        {
            // Gets the current heading in degrees from the local Z axis projected onto the XZ
            // plane, then takes the signed difference to the target angle.
            var myXZAngle = MathEx.xzAngleDeg(my.AxisZ);

            var xzAngle = MathEx.diffAngleDeg(myXZAngle, targetAngle);

            return rotateAngleY(my, xzAngle, rotationSpeed);
        }
        /// <summary>
        /// 指定角度、進行方向に向けて回転させる
        /// </summary>
        public static float rotateAngleY(Transform my, float xzAngle, float rotationSpeed)
        {
            // The turn allowed this frame is speed times elapsed time. For example, 180 degrees
            // per second at 0.016 s gives 2.88 degrees.
            var limitAngle = (rotationSpeed * Application.ElapsedSecond);

            // A 3-degree dead zone: smaller differences return 0 and the transform is not rotated.
            if (math.abs(xzAngle) <= (3.0f))
            {
                return 0.0f;
            }

            // Gives the step the sign of the remaining angle, so the turn takes the direction of
            // the difference.
            if (xzAngle < 0.0f)
            {
                limitAngle = -limitAngle;
            }

            // 回転限界量が残り角度より大きければ丁度良いところで止める。
            if (math.abs(limitAngle) > math.abs(xzAngle))
            {
                limitAngle = xzAngle;
            }

            // Rotates about the world Y axis, with the step converted to radians.
            my.rotateAxis(vec3.AxisY, math.deg2rad(limitAngle));

            // Returns the speed rather than the angle applied, so callers can tell turning
            // (non-zero) from the dead zone (0).
            return rotationSpeed;
        }
    }
}
