/*
 * Declares the effect debug drawing calls as virtual methods with empty bodies, so calls do
 * nothing unless a subclass overrides them. EffectDebugDrawCustom adds no overrides.
 */
namespace app
{
    /// <summary>
    /// エフェクトで使うデバッグ表示描きこみ
    /// からカラでやれ
    /// </summary>
    public class EffectDebugDraw
    {
        /// <summary>
        /// On every method here, the sec argument defaults to 0f.
        /// </summary>
        public virtual void drawString(string msg, via.Point pos, via.Size size, via.Color color, float sec = 0f) { }
        public virtual void drawString(string msg, via.vec3 pos, via.Size size, via.Color color, float sec = 0f) { }

        public virtual void drawSphere(via.Sphere sphere, via.Color color, float sec = 0f) { }

        public virtual void drawPoint(via.vec3 pos, float size, via.Color color, float sec = 0f) { }
        public virtual void drawLine(via.vec3 start, via.vec3 end, via.Color color, float sec = 0f) { }
        public virtual void drawArrow(via.vec3 start, via.vec3 end, float size, via.Color col, float sec = 0f) { }
   }

    public class EffectDebugDrawCustom : EffectDebugDraw
    {

    }
}
