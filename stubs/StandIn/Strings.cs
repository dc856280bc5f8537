// Engine stand-in for via.str: the 32-bit string hash (FNV-1a over the UTF-8 bytes), the same for
// the same string in every run, and the string length.
using System.Text;

namespace StandIn
{
	static class Strings
	{
		internal static void Register()
		{
			Dispatcher.On("via.str::makeHash", (self, a) => Hash((string)a[0]));
			Dispatcher.On("via.str::length", (self, a) => (ulong)(((string)a[0])?.Length ?? 0));
		}

		public static uint Hash(string s)
		{
			uint h = 2166136261;
			foreach (byte b in Encoding.UTF8.GetBytes(s ?? ""))
				h = (h ^ b) * 16777619;
			return h;
		}
	}
}
