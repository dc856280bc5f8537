/*
 * Reads one of eight debug GPIO slots, passing the slot enum value as the raw index to
 * debug.gpio.get.
 */
using via;


namespace app
{
	public class GPISwitch
	{
		public enum SlotType : uint
		{
			DipSwitch = 0x0,
			DebugCamera = 0x1,
			Dummy02 = 0x2,
			Dummy03 = 0x3,
			Dummy04 = 0x4,
			Dummy05 = 0x5,
			Dummy06 = 0x6,
			Dummy07 = 0x7,
		}

		public static bool get(SlotType slot)
		{
			return debug.gpio.get((uint)slot);
		}
	}
}
