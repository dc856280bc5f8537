// Engine stand-in for via.random: a pseudo-random source for the gen functions (genU32, genF32 and
// genF64 in [0, 1)) and another for the table functions, each seeded by resetRandom /
// resetTableRandom; tableU32(v) and its kin answer the same number for the same v and seed. The
// first seed is the environment variable STANDIN_SEED when set (so a run can be repeated), else the
// clock's.
using System;

namespace StandIn
{
	static class RandomNumbers
	{
		static Random gen, table;
		static uint tableSeed;

		internal static void Register()
		{
			uint seed = uint.TryParse(Environment.GetEnvironmentVariable("STANDIN_SEED"), out uint set) ? set : (uint)Environment.TickCount;
			gen = new Random((int)seed);
			table = new Random((int)seed);
			tableSeed = seed;
			const string r = "via.random::";
			Dispatcher.On(r + "resetRandom", (self, a) => { gen = new Random((int)(uint)a[0]); return null; });
			Dispatcher.On(r + "resetTableRandom", (self, a) =>
			{
				tableSeed = (uint)a[0];
				table = new Random((int)tableSeed);
				return null;
			});
			Dispatcher.On(r + "genU32", (self, a) => U32(gen));
			Dispatcher.On(r + "genF32", (self, a) => (float)F64(U32(gen)));
			Dispatcher.On(r + "genF64", (self, a) => gen.NextDouble());
			Dispatcher.On(r + "tableU32", (self, a) => a.Length > 0 ? Mix((uint)a[0]) : U32(table));
			Dispatcher.On(r + "tableF32", (self, a) => (float)F64(a.Length > 0 ? Mix((uint)a[0]) : U32(table)));
			Dispatcher.On(r + "tableF64", (self, a) => F64(a.Length > 0 ? Mix((uint)a[0]) : U32(table)));
		}

		static uint U32(Random r)
		{
			return (uint)r.NextInt64(0, 1L << 32);
		}

		// a number in [0, 1) from 32 bits (a float of it stays below 1)
		static double F64(uint u)
		{
			return (u >> 8) / (double)(1 << 24);
		}

		// the table's number for v: v and the table seed mixed (splitmix64's finaliser)
		static uint Mix(uint v)
		{
			ulong z = ((ulong)tableSeed << 32 | v) + 0x9E3779B97F4A7C15UL;
			z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
			z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
			return (uint)(z ^ (z >> 31));
		}
	}
}
