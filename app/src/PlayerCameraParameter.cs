/*
 * Holds tunable camera settings for the player, serialized through DataMember, and turns option
 * choices into concrete rotation speeds, acceleration times and fields of view. Each nested data
 * class maps one option enum value to one tuned number. The public getters combine that number
 * with base speeds and with overrides for aiming or a cut leg. A cut leg takes precedence over
 * both the option and aiming, and aiming scales whatever the option produced. The getters only
 * read fields, so nothing changes after the data is loaded.
 */
using System;
using via;
using via.attribute;
 

namespace app
{
	public class PlayerCameraParameter : UserData
	{
		// 水平方向の回転速度（度/秒）
		[DataMember, DisplayName("水平方向の回転速度（度/秒）")]
		private float HorizontalRotationSpeed = 170.0f;

		// 垂直方向の回転速度（度/秒）
		[DataMember, DisplayName("垂直方向の回転速度（度/秒）")]
		private float VerticalRotationSpeed = 100.0f;

		// オプションの感度による回転速度比率
		[Serializable]
		private class OptionRotationSpeedRateData
        {
			// 回転速度比率（感度：0）
			[DataMember, DisplayName("回転速度比率（感度：0）"), Slider(0, 10)]
			private float Sensitivity0 = 1.0f;

			// 回転速度比率（感度：1）
			[DataMember, DisplayName("回転速度比率（感度：1）"), Slider(0, 10)]
			private float Sensitivity1 = 1.0f;

			// 回転速度比率（感度：2）
			[DataMember, DisplayName("回転速度比率（感度：2）"), Slider(0, 10)]
			private float Sensitivity2 = 1.0f;

			// 回転速度比率（感度：3）
			[DataMember, DisplayName("回転速度比率（感度：3）"), Slider(0, 10)]
			private float Sensitivity3 = 1.0f;

			// 回転速度比率（感度：4）
			[DataMember, DisplayName("回転速度比率（感度：4）"), Slider(0, 10)]
			private float Sensitivity4 = 1.0f;

			// 回転速度比率（感度：5）
			[DataMember, DisplayName("回転速度比率（感度：5）"), Slider(0, 10)]
			private float Sensitivity5 = 1.0f;

			// 回転速度比率（感度：6）
			[DataMember, DisplayName("回転速度比率（感度：6）"), Slider(0, 10)]
			private float Sensitivity6 = 1.0f;

			// 回転速度比率（感度：7）
			[DataMember, DisplayName("回転速度比率（感度：7）"), Slider(0, 10)]
			private float Sensitivity7 = 1.0f;

			// 回転速度比率（感度：8）
			[DataMember, DisplayName("回転速度比率（感度：8）"), Slider(0, 10)]
			private float Sensitivity8 = 1.0f;

			// 回転速度比率（感度：9）
			[DataMember, DisplayName("回転速度比率（感度：9）"), Slider(0, 10)]
			private float Sensitivity9 = 1.0f;

			// 回転速度比率（感度：10）
			[DataMember, DisplayName("回転速度比率（感度：10）"), Slider(0, 10)]
			private float Sensitivity10 = 1.0f;

			/// <summary>
			/// Maps Speed0 through Speed10 to their own sliders. Any other value falls back to
			/// Sensitivity0 rather than throwing. Every rate defaults to 1.0, so until they are
			/// tuned, every sensitivity yields the unscaled base speed.
			/// </summary>
			public float getRotationSpeedRate(PlayerCamera.RotationSpeedType type)
            {
                switch (type)
                {
					case PlayerCamera.RotationSpeedType.Speed0:
						return Sensitivity0;

					case PlayerCamera.RotationSpeedType.Speed1:
						return Sensitivity1;

					case PlayerCamera.RotationSpeedType.Speed2:
						return Sensitivity2;

					case PlayerCamera.RotationSpeedType.Speed3:
						return Sensitivity3;

					case PlayerCamera.RotationSpeedType.Speed4:
						return Sensitivity4;

					case PlayerCamera.RotationSpeedType.Speed5:
						return Sensitivity5;

					case PlayerCamera.RotationSpeedType.Speed6:
						return Sensitivity6;

					case PlayerCamera.RotationSpeedType.Speed7:
						return Sensitivity7;

					case PlayerCamera.RotationSpeedType.Speed8:
						return Sensitivity8;

					case PlayerCamera.RotationSpeedType.Speed9:
						return Sensitivity9;

					case PlayerCamera.RotationSpeedType.Speed10:
						return Sensitivity10;

					default:
						return Sensitivity0;
				}
            }
        }

		/// <summary>
		/// This single table is used by both the horizontal and vertical getters, so one
		/// sensitivity choice scales both axes by the same rate.
		/// </summary>
		[DataMember, DisplayName("オプションによる回転速度比率設定")]
		private OptionRotationSpeedRateData OptionRotationSpeedRate = new OptionRotationSpeedRateData();

		// オプションの加減速度による回転の加減速にかかる時間（秒）
		[Serializable]
		private class OptionRotationSpeedChangeSecData
        {
			// 回転の加減速にかかる時間（秒）（加速度：弱）
			[DataMember, DisplayName("回転の加減速にかかる時間（秒）（加速度：弱）"), Slider(0, 10)]
			private float AccelerationWeak = 0.3f;

			// 回転の加減速にかかる時間（秒）（加速度：通常）
			[DataMember, DisplayName("回転の加減速にかかる時間（秒）（加速度：標準）"), Slider(0, 10)]
			private float AccelerationNormal = 0.3f;

			// 回転の加減速にかかる時間（秒）（加速度：強）
			[DataMember, DisplayName("回転の加減速にかかる時間（秒）（加速度：強）"), Slider(0, 10)]
			private float AccelerationStrong = 0.3f;

			/// <summary>
			/// Unlike the rate lookup, an unrecognized inertia type returns 0 seconds rather than a
			/// fallback preset. All three presets default to 0.3 seconds, so the option has no
			/// visible effect until they are tuned apart.
			/// </summary>
			public float getRotationSpeedChangeSec(PlayerCamera.RotationInertiaType type)
            {
                switch (type)
                {
					case PlayerCamera.RotationInertiaType.Weak:
						return AccelerationWeak;

					case PlayerCamera.RotationInertiaType.Normal:
						return AccelerationNormal;

					case PlayerCamera.RotationInertiaType.Strong:
						return AccelerationStrong;

					default:
						return 0.0f;
				}
            }
        }
		
		[DataMember, DisplayName("オプションによる回転の加減速にかかる時間設定")]
		private OptionRotationSpeedChangeSecData OptionRotationSpeedChangeSec = new OptionRotationSpeedChangeSecData();

		// オプションによる通常時の画角（度）
		[Serializable]
		private class OptionFOVData
        {
			// 狭い
			[DataMember, DisplayName("画角（度）（画角：狭い）"), Slider(1, 179)]
			private float Narrow = 80.0f;

			// 標準
			[DataMember, DisplayName("画角（度）（画角：標準）"), Slider(1, 179)]
			private float Normal = 80.0f;

			// 広い
			[DataMember, DisplayName("画角（度）（画角：広い）"), Slider(1, 179)]
			private float Wide = 80.0f;
			
			/// <summary>
			/// An unrecognized FovType falls back to Narrow. All three presets default to 80
			/// degrees, so the option changes nothing until they are tuned apart.
			/// </summary>
			public float getFOV(PlayerCamera.FovType type)
            {
                switch (type)
                {
					case PlayerCamera.FovType.Narrow:
						return Narrow;

					case PlayerCamera.FovType.Normal:
						return Normal;

					case PlayerCamera.FovType.Wide:
						return Wide;

					default:
						return Narrow;
				}
            }
        }
		
		/// <summary>
		/// OptionFOVData is instanced twice, here for normal play and just below for aiming, so
		/// each situation has its own three presets, tuned independently.
		/// </summary>
		[DataMember, DisplayName("オプションによる通常時の画角設定")]
		private OptionFOVData OptionNormalFOV = new OptionFOVData();
		
		// オプションによる構え時の画角（度）
		[DataMember, DisplayName("オプションによる構え時の画角設定")]
		private OptionFOVData OptionAimFOV = new OptionFOVData();

		// エイムアシスト
		[Serializable]
		private class AimAssistData
        {
			// 画面中央と判定する範囲（横幅に対する割合）
			[DataMember, DisplayName("画面中央と判定する範囲（横幅に対する割合）"), Slider(0, 1)]
			private float ScreenThreshold = 0.125f;

			/// <summary>
			/// Exposes the private slider, which is a fraction of screen width between 0 and 1.
			/// With the default 0.125 on a 1920-pixel-wide screen, that is 240 pixels.
			/// </summary>
			public float screenThreshold
            {
                get {
                    return this.ScreenThreshold;
				}
			}
		}
		
		[DataMember, DisplayName("エイムアシスト設定")]
		private AimAssistData AimAssist = new AimAssistData();

		/// <summary>
		/// Forwards the nested value so callers never touch AimAssistData directly.
		/// </summary>
		public float aimAssistScreenThreshold
        {
            get {
                return this.AimAssist.screenThreshold;
			}
		}
		
		// 構え中の回転速度比率
		[DataMember, DisplayName("構え中の回転速度比率"), Slider(0, 1)]
		private float AimRotationSpeedRate = 0.4f;
		
		// 構え中の回転の加減速にかかる時間の比率
		[DataMember, DisplayName("構え中の回転の加減速にかかる時間の比率"), Slider(0, 1)]
		private float AimRotationSpeedChangeRate = 0.1f;

		// 足切断中の水平方向の回転速度（度/秒）
		[DataMember, DisplayName("足切断中の水平方向の回転速度（度/秒）")]
		private float LegCutHorizontalRotationSpeed = 170.0f;

		// 足切断中の垂直方向の回転速度（度/秒）
		[DataMember, DisplayName("足切断中の垂直方向の回転速度（度/秒）")]
		private float LegCutVerticalRotationSpeed = 100.0f;

		/// <summary>
		/// With defaults and no leg cut, 170 × 1.0 gives 170 degrees per second, and aiming
		/// multiplies that by 0.4 to give 68. With a leg cut, the result is always
		/// LegCutHorizontalRotationSpeed, whatever the sensitivity or aim.
		/// </summary>
		public float getHorizontalRotationSpeed(PlayerCamera.RotationSpeedType type, bool isAim, bool isLegCut)
        {
			// This is checked first so that the leg-cut speed bypasses both the sensitivity rate
			// and the aim rate.
			if (isLegCut)
            {
				return this.LegCutHorizontalRotationSpeed;
			}
			
			float speed = this.HorizontalRotationSpeed * this.OptionRotationSpeedRate.getRotationSpeedRate(type);

            if (isAim)
            {
                speed *= this.AimRotationSpeedRate;
            }

            return speed;
        }

		/// <summary>
		/// Same shape as the horizontal getter. With defaults, 100 × 1.0 gives 100 degrees per
		/// second, aiming reduces it to 40, and a leg cut returns LegCutVerticalRotationSpeed
		/// unchanged.
		/// </summary>
		public float getVerticalRotationSpeed(PlayerCamera.RotationSpeedType type, bool isAim, bool isLegCut)
        {
			if (isLegCut)
            {
				return this.LegCutVerticalRotationSpeed;
			}
			
			float speed = this.VerticalRotationSpeed * this.OptionRotationSpeedRate.getRotationSpeedRate(type);

            if (isAim)
            {
                speed *= this.AimRotationSpeedRate;
            }

            return speed;
        }

		/// <summary>
		/// With defaults, the change takes 0.3 seconds, and aiming multiplies it by 0.1 to give
		/// 0.03 seconds, so the rotation speeds up and slows down much faster while aiming. A leg
		/// cut does not affect this value.
		/// </summary>
		public float getOptionRotationSpeedChangeSec(PlayerCamera.RotationInertiaType type, bool isAim)
        {
            float sec = this.OptionRotationSpeedChangeSec.getRotationSpeedChangeSec(type);

            if (isAim)
            {
                sec *= this.AimRotationSpeedChangeRate;
            }

            return sec;
        }

        /// <summary>
        /// Reads from the normal-play preset table only; the aim table is separate.
        /// </summary>
        public float getOptionNormalFOV(PlayerCamera.FovType type)
        {
            return this.OptionNormalFOV.getFOV(type);
        }
		
        /// <summary>
        /// Reads from the aiming preset table, so changing the normal presets never alters the FOV
        /// while aiming.
        /// </summary>
        public float getOptionAimFOV(PlayerCamera.FovType type)
        {
            return this.OptionAimFOV.getFOV(type);
        }
	}
}
