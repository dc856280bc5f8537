/*
 * Drives one engine point light per particle slot of an effect event, placing each light at its
 * particle and setting its brightness and color from the particle each frame. OnInitialize asks
 * the derived class for MaxParticleNum hidden, non-updating lights and clamps the flicker
 * settings. OnStart lets them update, and OnUpdateParticle refreshes the light at ParticleIndex.
 * OnFinish and OnStop switch every light off, and OnTerminate destroys the objects tagged with
 * this instance's LightID. Flicker adds an amplitude that is interpolated over a random frame
 * count toward a random target whose sign alternates.
 */
using System;
using System.Collections.Generic;
using via;
using via.behavior;
using via.attribute;

namespace app
{
    /// <summary>
    /// ライトの親クラス
    /// </summary>
    public abstract class EffectLight : EffectEvent
    {
        /// <summary>
        /// Per-slot state: the light, whether the slot was refreshed in the current pass, and the
        /// two amplitudes that calcAmplitudeRate blends using IntensityTimer's ratio.
        /// </summary>
        protected class LightElement
        {
            /// <summary>
            /// Set when OnUpdateParticle refreshes the slot. Meeting a slot that is already set is
            /// read as the start of a new pass over the particles.
            /// </summary>
            public bool IsProcessed;
            public via.render.PointLight Light;
            public float PrevAmplitude;
            public float NextAmplitude;
            public TinyTimer IntensityTimer = new TinyTimer();
        }

        /// <summary>
        /// Tag component placed on each created light object so that destroyLights removes only the
        /// objects whose owner is this instance.
        /// </summary>
        [BrowsableAttribute(false)]
        protected class LightID : via.Behavior
        {
#region プロパティ
			/// <summary>
			/// 生成主のEffectLight
			/// </summary>
			public EffectLight owner { get; set; }

			#endregion
        }



		#region フィールド
		/// <summary>
        /// 光度
        /// </summary>
        [DataMember, Description("光度")]
		protected float Intensity;
		/// <summary>
        /// 光度の振れ幅の最小
        /// </summary>
        [DataMember, Description("Intensityの揺れ幅(％)の最小値")]
		protected float IntensityAmplitudeMin;
		/// <summary>
        /// 光度の振れ幅の最大
        /// </summary>
        [DataMember, Description("Intensityの揺れ幅(％)の最大値")]
		protected float IntensityAmplitudeMax;
		/// <summary>
        /// フレーム数の最小
        /// </summary>
        [DataMember, Description("Intensityの揺れを変化させる最小フレーム数")]
		protected float IntensityAmplitudeChangeFrameMin;
		/// <summary>
        /// フレーム数の最大
        /// </summary>
        [DataMember, Description("Intensityの揺れを変化させる最大フレーム数")]
		protected float IntensityAmplitudeChangeFrameMax;
		/// <summary>
        /// 光度の影響を受ける範囲
        /// </summary>
        [DataMember, Description("半径")]
		protected float Radius;
		/// <summary>
        /// 影の揺らぎの設定
        /// </summary>
        [DataMember, Description("影のエッジのボケ具合")]
		protected float ShadowVariance = 0.004f;
		/// <summary>
        /// 影の座標のオフセット値
        /// </summary>
        [DataMember, Description("影のバイアス")]
		protected float ShadowBias = 0.000001f;
		/// <summary>
        /// 影の深度のオフセット値
        /// </summary>
        [DataMember, Description("影の深度バイアス")]
		protected float ShadowDepthBias = 0.04f;
		/// <summary>
        /// 影の斜面のオフセット値
        /// </summary>
        [DataMember, Description("影の斜面バイアス")]
		protected float ShadowSlopeBias = 0.04f;
		[DataMember, Description("影響範囲")]
		protected float ReferenceEffectiveRange;
		[DataMember, Description("ライトの重要度。高くするほど優先的に影が割り当てられるようになる")]
		protected via.render.LightImportantLevel ImportantLevel = via.render.LightImportantLevel.Normal;
		[DataMember, Description("影を有効にするか")]
		protected bool ShadowEnable;
		[DataMember, Description("影のキャッシュを強制的に有効にするか")]
		protected bool ForceShadowCacheEnable;
		/// <summary>
		/// Clamped copies of the amplitude settings. A drawn amplitude is added to the alpha ratio
		/// before multiplying by Intensity, so 0.1 adds 0.1 × Intensity.
		/// </summary>
		private via.Range RealIntensityAmplitude;
		private via.Range RealIntensityAmplitudeChangeFrame;
		/// <summary>
		/// Cleared when both clamped amplitude bounds are zero; calcAmplitudeRate then returns 0.
		/// </summary>
		private bool IsEnableAmplitude;
		/// <summary>
		/// Only when this is set are timers polled and new targets drawn. With it cleared, both
		/// amplitudes stay 0 and there is no flicker.
		/// </summary>
		private bool IsEnableAmplitudeTimer;
		/// <summary>
		/// Indexed by ParticleIndex. It stays empty when the update flags are wrong, and
		/// OnUpdateParticle then returns at once.
		/// </summary>
		private List<LightElement> ParticleLights = new List<LightElement>();
		#endregion






		#region publicメソッド
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Lights are created only for particle-driven updates. With the wrong flags only an
			// error is logged.
			if( !EnableParticleUpdate || EnableUpdate )
			{
				debug.errorLine( "EffectLightでは、EnableUpdateのチェックを外し、EnableParticleUpdateにチェックを入れて下さい" );
			}
			else
			{
				// Spawnerで必要な数だけ生成する
				for( var i = 0U; i < this.MaxParticleNum; ++i )
				{
					var elem = this.createLight( "Particle" + i );
					// A new light neither updates nor draws. OnStart turns updating on, and
					// drawing waits for its particle's first refresh.
					elem.Light.GameObject.UpdateSelf = false;
					elem.Light.GameObject.DrawSelf = false ;
					this.ParticleLights.Add( elem );
				}
			}

			// Negative settings become 0, so Min -5 and Max 0.2 give the range 0 to 0.2.
			this.RealIntensityAmplitude.setMinMax(
				math.max( 0.0f, this.IntensityAmplitudeMin ),
				math.max( 0.0f, this.IntensityAmplitudeMax )
			);
			this.RealIntensityAmplitudeChangeFrame.setMinMax(
				math.max( 0.0f, this.IntensityAmplitudeChangeFrameMin ),
				math.max( 0.0f, this.IntensityAmplitudeChangeFrameMax )
			);

			this.IsEnableAmplitude = (RealIntensityAmplitude.getMin() > 0.0f || RealIntensityAmplitude.getMax() > 0.0f);
			this.IsEnableAmplitudeTimer = (RealIntensityAmplitudeChangeFrame.getMin() > 0.0f || RealIntensityAmplitudeChangeFrame.getMax() > 0.0f);
		}
		/// <summary>
		/// 開始する時の処理
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();

			foreach( var elem in this.ParticleLights )
			{
				// DrawSelf stays off here, so a light shows only after its particle is refreshed.
				// Clearing IsProcessed starts a fresh pass.
				elem.Light.GameObject.UpdateSelf = true;
				elem.IsProcessed = false;
			}
		}
		/// <summary>
		/// フレームごとの繰り返し処理
		/// </summary>
		public override void OnUpdateParticle()
		{
			base.OnUpdateParticle();

			if( this.ParticleLights.Count == 0 )
			{
				return ;
			}

			// ParticleIndex is used directly as the list index and must be below MaxParticleNum.
			var lightElem = this.ParticleLights[this.ParticleIndex];

			// A new pass has begun. Every slot is reset and hidden, so lights whose particles are
			// not visited in this pass stop drawing.
			if( lightElem.IsProcessed )
			{
				foreach( var elem in this.ParticleLights )
				{
					elem.IsProcessed = false;
					elem.Light.GameObject.DrawSelf = false;
				}
			}

			lightElem.IsProcessed = true;

			var color = this.ParticleColor;

			// Alpha 255 with amplitude 0 gives the full Intensity; alpha 128 gives about half.
			float intensityRatio = color.a / 255.0f;
			float ampRate = this.calcAmplitudeRate( lightElem );
			float intensity = ( intensityRatio + ampRate ) * this.Intensity; // 適用する光度
			// With shadows on, Intensity keeps the value set at creation, and brightness is
			// applied through the color scale instead.
			if( !this.ShadowEnable ) { lightElem.Light.Intensity = intensity; }
			// デバッグ表示
			if( EffectHelper.debug.isLightDisable )
			{
				lightElem.Light.GameObject.DrawSelf = false;
			}
			else
			{
				lightElem.Light.GameObject.DrawSelf = true;
			}

			var particleWorldMatrix = this.ParticleWorldMatrix;
			lightElem.Light.GameObject.Transform.Position = MathEx.getPosition( particleWorldMatrix );

			const float ColorScale = (1.0f / 255.0f);
			// 値が大きすぎるとシャドウマップでの光の反射計算で挙動がおかしくなるので、
			// 元の値が 255 - 255 - 255 想定で 0 - 1 にスケール
			float colorScaleFactor = ColorScale;
			
			if(ShadowEnable) 
			{
				// Shadowed lights carry brightness in their color. For example, alpha 255,
				// amplitude 0 and x scale 2 give a factor of 2/255, so color 255,255,255 becomes
				// 2,2,2. Radius keeps its creation value.
				colorScaleFactor = colorScaleFactor * ((intensityRatio + ampRate) * MathEx.getScale(particleWorldMatrix).x); 
			} 
			else 
			{ 
				// Radius follows the particle's x scale, so 0.03 at scale 2 becomes 0.06.
				lightElem.Light.Radius = this.Radius * MathEx.getScale( particleWorldMatrix ).x; 
			}
			lightElem.Light.Color  = new vec3( this.ParticleColor.r, this.ParticleColor.g, this.ParticleColor.b ) * colorScaleFactor;

			if( this.IsEnableAmplitudeTimer )
			{
				// 揺れ幅の時間更新管理
				if( lightElem.IntensityTimer.checkUpdate() )
				{
					// The timer finished its span, so a new target and duration are drawn. The
					// current target becomes the start point.
					this.updateNextAmplitude( lightElem );
				}
			}
		}
		/// <summary>
		/// （途中で）終了する時の処理
		/// </summary>
		public override void OnFinish()
		{
			base.OnFinish();
			// Hidden and frozen, but kept for reuse by a later OnStart.
			this.offAllLights();
		}
		/// <summary>
		/// 停止する時の処理
		/// </summary>
		public override void OnStop()
		{
			base.OnStop();
			this.offAllLights();
		}
		/// <summary>
		/// 終了時の処理
		/// </summary>
		public override void OnTerminate()
		{
			base.OnTerminate();

			// With no GameObject, the lights are not searched for or destroyed.
			if( this.GameObject != null )
			{
				this.destroyLights( this.GameObject.Transform );
			}
		}
		#endregion



		#region privateメソッド
		/// <summary>
		/// ライト生成（派生クラスでの実装）
		/// </summary>
		/// <param name="name">ライトの名前</param>
		/// <returns>生成したライト</returns>
		protected abstract LightElement createLight( string name );
		/// <summary>
		/// Blends linearly from PrevAmplitude to NextAmplitude by the timer ratio. For example,
		/// Prev 0.1, Next -0.2 and ratio 0.5 give -0.05.
		/// </summary>
		private float calcAmplitudeRate( LightElement elem )
		{
			return this.IsEnableAmplitude ? ((elem.NextAmplitude - elem.PrevAmplitude) * elem.IntensityTimer.timerRatio + elem.PrevAmplitude): 0.0f;
		}
		private void updateNextAmplitude( LightElement elem )
		{
			// After a positive target the new one is negated, so targets alternate in sign: from
			// 0, then +0.15, then -0.08, then +0.12.
			float amplitude = this.RealIntensityAmplitude.calcRange( random.genF32() );
			if( elem.NextAmplitude > 0.0f ) { amplitude *= -1.0f; }	// 交互のブレにする
			elem.PrevAmplitude = elem.NextAmplitude;
			elem.NextAmplitude = amplitude;

			float frame = this.RealIntensityAmplitudeChangeFrame.calcRange( random.genF32() );
			// Restarts the timer counting up over the drawn frame count. Its ratio drives
			// calcAmplitudeRate until the next update.
			elem.IntensityTimer.setFromFrame( frame, false, TinyTimer.Mode.Up );
		}
		private void offAllLights()
		{
			foreach( var elem in this.ParticleLights )
			{
				elem.Light.GameObject.UpdateSelf = false;
				elem.Light.GameObject.DrawSelf = false;
			}
		}
		/// <summary>
		/// Walks the transform tree depth first from trans, destroying each object whose LightID
		/// names this instance as owner, and still recurses into every child.
		/// </summary>
		private void destroyLights( Transform trans )
		{
			var id = trans.GameObject.getComponent<LightID>();
			if( id != null )
			{
				if( id.owner == this )
				{
					GameObject.destroy( id.GameObject );
				}
			}
			foreach( Transform child in trans.Children )
			{
				this.destroyLights( child );
			}
		}
		#endregion
    }

}
