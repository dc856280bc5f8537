/*
 * Supplies the point-light creation that EffectLight requires, plus two presets that set
 * Intensity, Radius and ReferenceEffectiveRange. createLight makes a child object under the
 * effect, tags it with a LightID owned by this effect, and copies the serialized light and shadow
 * fields onto a new PointLight.
 */
using via;
using via.behavior;

namespace app
{
    public abstract class EffectPointLight : EffectLight
    {
		#region privateメソッド
		protected override LightElement createLight( string name )
		{
			var pointLightObj = GameObject.create( "PointLight "+name );
			var id = pointLightObj.createComponent<LightID>();
			id.owner = this;
			var pointLight = pointLightObj.createComponent<via.render.PointLight>();
			// Starts at the effect's origin; EffectLight later moves it to the particle's world
			// position each update.
			pointLightObj.Transform.Parent = this.GameObject.Transform;
			pointLightObj.Transform.LocalPosition = vec3.Zero;
			pointLightObj.Transform.LocalRotation = Quaternion.Identity;

			pointLight.ImportantLevel       = this.ImportantLevel;
			pointLight.Intensity            = this.Intensity;
			pointLight.Unit                 = via.render.LightPowerUnitType.CYCLE;
			pointLight.Radius               = this.Radius;
			pointLight.ReferenceEffectiveRange = this.ReferenceEffectiveRange;
			pointLight.ShadowEnable         = this.ShadowEnable;
			pointLight.ShadowVariance       = this.ShadowVariance;
			pointLight.ShadowBias           = this.ShadowBias;
			pointLight.ShadowDepthBias      = this.ShadowDepthBias;
			pointLight.ShadowSlopeBias      = this.ShadowSlopeBias;
			// The forced shadow cache is copied only when shadows are enabled.
			if(ShadowEnable) { pointLight.ForceShadowCacheEnable = ForceShadowCacheEnable; }

			return new LightElement{ Light = pointLight };
		}
		#endregion
    }

    /// <summary>
    /// 大きな白い光
    /// </summary>
    public class EffectLight1500lm : EffectPointLight
    {
		/// <summary>
		/// The two presets differ only in Intensity: 6640 here and 21914 in the other.
		/// </summary>
		public EffectLight1500lm()
		{
			// 光度調整
			this.Intensity = 6640.0f;
			this.Radius = 0.03f;
			this.ReferenceEffectiveRange = 20.0f;
		}
    }
    /// <summary>
    /// 中くらいの白い光
    /// </summary>
    public class EffectLight5000lm : EffectPointLight
    {
		public EffectLight5000lm()
		{
			// 光度調整
			this.Intensity = 21914.0f;
			this.Radius = 0.03f;
			this.ReferenceEffectiveRange = 20.0f;
		}
    }

}
