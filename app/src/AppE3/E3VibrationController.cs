/*
 * Drives the low-frequency and high-frequency motors of the initial user's gamepad. Each frame,
 * each controller counts down its vibration time and applies its power, and forces the motor to
 * zero once the time runs out. Calling stop() zeroes both motors and turns off all later updates
 * for good.
 */
using app;
using app.fsm;
using via;
using via.attribute;
using via.hid;

namespace AppE3
{
	// 2020/01/15 KitchenのBootで初期化される
	// なのでこれはシングルトンである必要がない
	// もしくはBootではないフォルダに格納する必要がある
	// 後者の方法とる
	public class E3VibrationController : SingletonBehavior<E3VibrationController>
	{
		// パラメータ
        [DisplayName("低周波モーターコントローラ")]
		public MotorController LowMotor;
        [DisplayName("高周波モーターコントローラ")]
		public MotorController HighMotor;

        private bool _Active = true;

		protected override void doAwake()
		{
			// Motor assignments are fixed here, which is why the Motor field is hidden from the
			// inspector.
			LowMotor.Motor = GamePadMotor.LowFrequencyMotor;
			HighMotor.Motor = GamePadMotor.HighFrequencyMotor;
		}

		protected override void doUpdate()
		{
			if(!_Active) return;

			LowMotor.update();
			HighMotor.update();
		}

		public void stop()
		{
			// Nothing sets this flag back to true, so vibration stays off after stop().
			_Active = false;
			LowMotor.stop();
			HighMotor.stop();
		}

        // ----------
        // 
        // クラス
        // 
        // ----------
		public class MotorController
		{
			[DisplayName("振動時間(秒)")]
			public float VibrationTime = 0.0f;

			[Hide]
			public GamePadMotor Motor;

			[DisplayName("モーターの強さ")]
			[Slider(0, 1)]
			public float Power = 0.0f;

			public void update()
			{
				// Zero power is sent every frame while the time is used up, not only once.
				if(VibrationTime <= 0.0f)
				{
					Device.setMotorPower(Motor, 0.0f);
					return;
				}

				// Time is counted in seconds. For example, 0.5 at 60 updates per second lasts
				// about 30 frames at Power.
				VibrationTime -= Application.ElapsedSecond;
				updateMoter();
			}

			public void stop()
			{
				Device.setMotorPower(Motor, 0.0f);
			}

			private GamePadDevice Device
			{
				get
				{
					// The device is fetched again on every access, so it follows whichever merged
					// device currently serves the initial user.
					return GamePad.getMergedDevice(E3UserManager.UserIndex);
				}
			}

			private void updateMoter()
			{
				Device.setMotorPower(Motor, Power);
			}
		}
	}
}
