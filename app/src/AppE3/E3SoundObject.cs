/*
 * While IsPlay is armed, each update checks whether this object lies inside a view cone of the
 * target camera. The horizontal and vertical angles are checked separately. After the condition
 * has held for a set number of consecutive frames, it plays either the in-view sound or the
 * out-of-view sound and then clears IsPlay, so each arming yields at most one sound. The camera
 * and sound objects are resolved once in awake, and update runs the angle check and then the
 * playback step every frame.
 */
using app;
using via;
using via.attribute;
using via.wwise;

namespace AppE3
{
	// プレイヤーの方に音が鳴るようにする
    // Wwiseで使う3Dと共用できない（キューブの音とプレイヤーに寄せられた音の処理は同時に行えない）
    internal class E3SoundObject : Behavior
	{
		// ギズモ
		[DisplayName("デバッグ描画")]
		public bool IsDebugDraw = false;
		private Color LineColor = Color.White;

		[DisplayName("再生フラグ")]
		public bool IsPlay = false;
		private WwiseContainerApp WwiseContainer;
		
        // 認識の範囲
		[DisplayName("認識できるY角度")]
		public float DiscriminationAngleY;
		[DisplayName("認識できるX角度")]
		public float DiscriminationAngleX;
		private bool IsDiscrimination = false;
		
		// 再生するまでの時間
		[DisplayName("再生するまでのフレーム(0で即再生)")]
		public float PlayFrame;
		private float CurrentDiscriminationFrame  = 0.0f;
		private float CurrentNonDiscriminationFrame = 0.0f;

		// 鳴らす音
		[DisplayName("ターゲットカメラ")]
		public GameObjectRef TargetCamera;
		[DisplayName("認識されている時に鳴らす音")]
		public GameObjectRef SoundObject;
		[DisplayName("認識されてない時に鳴らす音")]
		public GameObjectRef AnotherSoundObject;
		private WwiseSoundObjectApp SoundObjectApp;
		private WwiseSoundObjectApp AnotherSoundObjectApp;

        [DisplayName("ターゲットカメラ")]
		private GameObject TargetCameraLocal;
		[DisplayName("認識されている時に鳴らす音")]
		private GameObject SoundObjectLocal;
		[DisplayName("認識されてない時に鳴らす音")]
		private GameObject AnotherSoundObjectLocal;

		/// <summary>
		/// References are resolved only here, so retargeting the GameObjectRef fields after awake
		/// has no effect.
		/// </summary>
		public override void awake()
		{
			// ゲームオブジェクトをGameObjectRefからGameObjectに変換
			TargetCameraLocal = TargetCamera.Target;
			SoundObjectLocal = SoundObject.Target;
			AnotherSoundObjectLocal = AnotherSoundObject.Target;
            WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();

			if( TargetCameraLocal == null ) debug.infoLine("E3SoundObject: Inspector null setting");

			// 取得
			if( SoundObjectLocal != null )
			{
				// The sound is left null when no object is set, and the matching branch of
				// playSound then never plays.
				SoundObjectApp = SoundObjectLocal.getComponent<WwiseSoundObjectApp>();
			}
			if( AnotherSoundObjectLocal != null )
			{
				AnotherSoundObjectApp = AnotherSoundObjectLocal.getComponent<WwiseSoundObjectApp>();
			}
		}
		
		public override void editUpdate()
		{
		}

		public override void update()
		{
			// With no camera, nothing is checked or played, and the message is logged again every
			// frame.
			if( TargetCameraLocal == null ) { debug.infoLine("E3SoundObject: Inspector null setting"); return; }

			checkDiscrimination();
			playSound();
		}

		private void checkDiscrimination()
		{
			if( !IsPlay ) return;

			// 座標データ
            vec3 ThisPos = this.GameObject.Transform.Position;
            vec3 CameraPos = TargetCameraLocal.Transform.Position;

            // Y
			vec3 ToThisY = ThisPos - CameraPos;
			// Zeroing y projects the camera-to-object direction onto the horizontal plane, so
			// AngleY measures only left or right offset.
			ToThisY.y = 0.0f;
			ToThisY = vector.normalize(ToThisY);

			// The camera is taken to look along its negative Z axis.
			vec3 CamDirecY = -TargetCameraLocal.Transform.AxisZ;
			CamDirecY.y = 0.0f;
			CamDirecY = vector.normalize(CamDirecY);

			float AngleY = math.acosf(vector.dot(ToThisY, CamDirecY));

            // X
			vec3 ToThisX = ThisPos - CameraPos;
			// Zeroing x keeps only the vertical and depth parts, so AngleX measures up or down
			// offset.
			ToThisX.x = 0.0f;
			ToThisX = vector.normalize(ToThisX);

			vec3 CamDirecX = -TargetCameraLocal.Transform.AxisZ;
			CamDirecX.x = 0.0f;
			CamDirecX = vector.normalize(CamDirecX);

			float AngleX = math.acosf(vector.dot(ToThisX, CamDirecX));
			
			// チェック
			if( AngleY < math.deg2rad(DiscriminationAngleY) * 0.5f && AngleX < math.deg2rad(DiscriminationAngleX) * 0.5f )
			{
				IsDiscrimination = true;
			}
			else
			{
				IsDiscrimination = false;
			}
		}

		private void playSound()
		{
			if( !IsPlay ) return;

			// 認識されていない時の音
			if( AnotherSoundObjectApp != null && !IsDiscrimination)
			{
				// The counter counts update calls, not time. With PlayFrame 3, the counter goes
				// 0→1→2→3 over three frames, and the sound plays on the fourth consecutive frame;
				// PlayFrame 0 plays on the first frame.
				if( CurrentNonDiscriminationFrame >= PlayFrame )
				{
					CurrentNonDiscriminationFrame = 0.0f;
					AnotherSoundObjectApp.startPlay((ri => { return; }));

					IsPlay = false;
				}
				else
				{
					CurrentNonDiscriminationFrame ++;
					// Returning here leaves the in-view counter untouched while the out-of-view
					// delay is still counting.
					return;
				}
			}
			else
			{
				// Resetting whenever the condition breaks means the delay needs consecutive
				// frames.
				CurrentNonDiscriminationFrame = 0.0f;
			}

			// 認識されているとき音
			if( SoundObjectApp != null && IsDiscrimination )
			{
				if( CurrentDiscriminationFrame >= PlayFrame )
				{
					CurrentDiscriminationFrame = 0.0f;
					SoundObjectApp.startPlay((ri => { return; }));
					IsPlay = false;
				}
				else
				{
					CurrentDiscriminationFrame ++;
				}
			}
			else
			{
				// Leaving the view, or having no in-view sound set, restarts the in-view delay
				// from zero.
				CurrentDiscriminationFrame = 0.0f;
			}
		}
    }
}
