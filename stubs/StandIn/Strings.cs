// Engine stand-in for via.str and via.murmur_hash: the 32-bit string hash (murmur3 32-bit over the
// UTF-16LE name, seed 0xFFFFFFFF, as the game's id tables hold it), the same for the same string in
// every run, and the string length.
using System.Text;

namespace StandIn
{
	static class Strings
	{
		internal static void Register()
		{
			Dispatcher.On("via.str::makeHash", (self, a) => Hash((string)a[0]));
			Dispatcher.On("via.murmur_hash::calc32", (self, a) => Hash((string)a[0]));
			Dispatcher.On("via.str::length", (self, a) => (ulong)(((string)a[0])?.Length ?? 0));
		}

		public static uint Hash(string s)
		{
			byte[] data = Encoding.Unicode.GetBytes(s ?? "");
			uint h = 0xFFFFFFFF;
			int blocks = data.Length / 4;
			for (int i = 0; i < blocks; i++)
				h = Mix(h, Scramble(System.BitConverter.ToUInt32(data, i * 4)));
			uint k = 0;
			for (int i = data.Length - 1; i >= blocks * 4; i--)
				k = (k << 8) | data[i];
			if (data.Length % 4 != 0)
				h ^= Scramble(k);
			h ^= (uint)data.Length;
			h ^= h >> 16;
			h *= 0x85ebca6b;
			h ^= h >> 13;
			h *= 0xc2b2ae35;
			h ^= h >> 16;
			return h;
		}

		static uint Scramble(uint k)
		{
			k *= 0xcc9e2d51;
			k = (k << 15) | (k >> 17);
			return k * 0x1b873593;
		}

		static uint Mix(uint h, uint k)
		{
			h ^= k;
			h = (h << 13) | (h >> 19);
			return h * 5 + 0xe6546b64;
		}
	}
}
