// Engine stand-in for via.hid's pad and keyboard: one pad and one keyboard, whose held buttons and
// keys come from a text script. Each line is "FRAME NAME NAME ...": from that frame on, until the
// next line, those are held (a via.hid.GamePadButton name is a pad button, any other name a
// via.hid.KeyboardKey; NAME=X,Y tilts the pad's stick AxisL or AxisR and NAME=V presses its analog
// trigger AnalogL or AnalogR that far, centred and released when a line names them not; Headset=N hands
// the VR headset to user N, Headset=off unplugs it and Headset=on plugs it in, see Headset.cs); a line
// with a frame alone releases all; '#' starts a comment. Decide and Cancel are held with the pad's
// enter and cancel buttons (GamePad.EnterButton, RDown unless set). The pad's motors trace their power
// as it changes (pad motor: MOTOR POWER).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using via;
using via.hid;

namespace StandIn
{
	public static class Input
	{
		const float RepeatStart = 0.5f, RepeatEvery = 0.1f;
		static readonly SortedList<uint, string[]> script = new SortedList<uint, string[]>();
		static readonly GamePadDevice pad = new GamePadDevice();
		static readonly object keyboard = Type.GetType("via.hid.KeyboardDevice, via") is Type t ? Activator.CreateInstance(t) : null;
		/// <summary>The buttons the script holds this frame, which the pad hands the game unless the platform's
		/// account picker shows over it; those held while it showed stay its own until released.</summary>
		internal static GamePadButton Buttons;
		static GamePadButton picker;
		static readonly Dictionary<string, int> keysHeld = new Dictionary<string, int>();
		static readonly HashSet<string> keysReleased = new HashSet<string>();

		public static void Load(string path) { Use(File.ReadAllLines(path)); }

		public static void Use(IEnumerable<string> lines)
		{
			script.Clear();
			foreach (string line in lines)
			{
				var words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length > 0)
					script[uint.Parse(words[0])] = words.Skip(1).ToArray();
			}
		}

		internal static void Frame(uint frame)
		{
			string[] held = script.LastOrDefault(s => s.Key <= frame).Value ?? Array.Empty<string>();
			GamePadButton now = GamePadButton.None, before = pad.Button;
			var keys = new HashSet<string>();
			vec2 axisL = new vec2(0, 0), axisR = new vec2(0, 0);
			float analogL = 0, analogR = 0;
			foreach (string name in held)
				if (name == "Headset=off" || name == "Headset=on")
					Headset.Plug(name == "Headset=on");
				else if (name.Contains('='))
				{
					var v = name.Split('=')[1].Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
					switch (name.Split('=')[0])
					{
						case "AxisL": axisL = new vec2(v[0], v[1]); break;
						case "AxisR": axisR = new vec2(v[0], v[1]); break;
						case "AnalogL": analogL = v[0]; break;
						case "AnalogR": analogR = v[0]; break;
						case "Headset": Headset.HandTo((UserIndex)(int)v[0]); break;
					}
				}
				else if (Enum.TryParse(name, out GamePadButton b))
					now |= b;
				else
					keys.Add(name);
			// the confirm and cancel buttons stand for the pad's enter and cancel buttons, and those for them
			var enter = Enter();
			var cancel = Cancel();
			if ((now & (GamePadButton.Decide | enter)) != 0)
				now |= GamePadButton.Decide | enter;
			if ((now & (GamePadButton.Cancel | cancel)) != 0)
				now |= GamePadButton.Cancel | cancel;
			Buttons = now;
			picker = Users.Showing ? now : picker & now;
			now &= ~picker;
			pad.Button = now;
			pad.ButtonDown = now & ~before;
			pad.ButtonUp = before & ~now;
			pad.AxisL = axisL;
			pad.AxisR = axisR;
			pad.AnalogL = analogL;
			pad.AnalogR = analogR;
			keysReleased.Clear();
			foreach (string k in keysHeld.Keys.ToList())
				if (!keys.Contains(k))
				{
					keysHeld.Remove(k);
					keysReleased.Add(k);
				}
			foreach (string k in keys)
				keysHeld[k] = keysHeld.TryGetValue(k, out int n) ? n + 1 : 1;
		}

		static GamePadButton Enter() { return Dispatcher.Get(null, "via.hid.GamePad::EnterButton", GamePadButton.RDown); }

		static GamePadButton Cancel() { return Enter() == GamePadButton.RDown ? GamePadButton.RRight : GamePadButton.RDown; }

		static int Held(object[] a) { return keysHeld.TryGetValue(a[0].ToString(), out int n) ? n : 0; }

		static bool Repeat(int n)
		{
			float over = (n - 1) * Clock.Step - RepeatStart;
			return n == 1 || over >= 0 && over % RepeatEvery < Clock.Step;
		}

		internal static void Register()
		{
			const string gp = "via.hid.GamePad::";
			foreach (string name in new[] { "getDevice", "getMergedDevice", "getConnectingDevices", "get_Device", "get_MergedDevice", "get_LastInputDevice" })
				Dispatcher.On(gp + name, (self, a) => pad);
			Dispatcher.On(gp + "getConnectingDevicesCount", (self, a) => 1u);
			Dispatcher.On(gp + "getConnectingUserDevices", (self, a) => new[] { pad });
			Dispatcher.On(gp + "hasInstance", (self, a) => true);
			Dispatcher.On(gp + "get_EnterButton", (self, a) => Enter());
			Dispatcher.On(gp + "get_CancelButton", (self, a) => Cancel());
			const string kb = "via.hid.Keyboard::";
			foreach (string name in new[] { "getDevice", "getDevDevice", "get_Device", "get_MergedDevice", "get_DevDevice", "get_AllDevice" })
				Dispatcher.On(kb + name, (self, a) => keyboard);
			Dispatcher.On(kb + "hasInstance", (self, a) => true);
			const string kd = "via.hid.KeyboardDevice::";
			Dispatcher.On(kd + "isDown", (self, a) => Held(a) > 0);
			Dispatcher.On(kd + "isTrigger", (self, a) => Held(a) == 1);
			Dispatcher.On(kd + "isRelease", (self, a) => keysReleased.Contains(a[0].ToString()));
			Dispatcher.On(kd + "isChange", (self, a) => Held(a) == 1 || keysReleased.Contains(a[0].ToString()));
			Dispatcher.On(kd + "isRepeat", (self, a) => Held(a) > 0 && Repeat(Held(a)));
			Dispatcher.On("via.hid.NativeDeviceBase::get_Connecting", (self, a) => self == pad || self == keyboard || self is via.hid.hmd.MorpheusDevice && Headset.Connected);
			Dispatcher.On("via.hid.GamePadDevice::setMotorPower", (self, a) => Motor((GamePadMotor)a[0], (float)a[1]));
		}

		static readonly Dictionary<GamePadMotor, float> motors = new Dictionary<GamePadMotor, float>();

		/// <summary>The pad's rumble: a motor's power, traced when it changes.</summary>
		static object Motor(GamePadMotor motor, float power)
		{
			if (motors.GetValueOrDefault(motor) != power)
				Trace.Write("pad motor", motor + " " + power.ToString(CultureInfo.InvariantCulture));
			motors[motor] = power;
			return null;
		}
	}
}
