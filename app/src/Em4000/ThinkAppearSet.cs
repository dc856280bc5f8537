/*
 * Declares the Em4000 appear types and maps the mimicry types to pose variants. The Type values
 * are grouped in bands. Only the mimicry band is mapped, through MimicryDict. Em4000Order passes a
 * chosen Type to the action controller as an int.
 */
using System;
using System.Collections.Generic;
using app.AI;
using via.attribute;

namespace app.Em4000
{
	[DisplayName("Em4000ThinkAppearSet")]
	public class ThinkAppearSet : AIThinkAppearSet<ThinkAppearSet.Type>
	{
		/// <summary>
		/// Maps each of the five Type values 60–64 to a MimicryType, in declaration order. Every
		/// other Type has no entry, so indexing the dictionary with one of them throws
		/// KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<ThinkAppearSet.Type, ThinkAppearSet.MimicryType> MimicryDict = new Dictionary<ThinkAppearSet.Type, ThinkAppearSet.MimicryType>
		{
			{
				ThinkAppearSet.Type.NoUse_Mimicry1,
				ThinkAppearSet.MimicryType.Floor1
			},
			{
				ThinkAppearSet.Type.Mimicry2_Lying,
				ThinkAppearSet.MimicryType.Floor2
			},
			{
				ThinkAppearSet.Type.Mimicry3_Stand,
				ThinkAppearSet.MimicryType.Lean1
			},
			{
				ThinkAppearSet.Type.NoUse_Mimicry4,
				ThinkAppearSet.MimicryType.Lean2
			},
			{
				ThinkAppearSet.Type.NoUse_Mimicry5,
				ThinkAppearSet.MimicryType.Lean3
			}
		};

		public enum MimicryType
		{
			Floor1,
			Floor2,
			Lean1,
			Lean2,
			Lean3
		}

		/// <summary>
		/// Values are spaced in bands: tens for each origin group, 200 for shouting and 300 for
		/// ground and summon. ShoutWait has no explicit value, so it is 201.
		/// </summary>
		public enum Type
		{
			Default = 0,
			NoUse_Low1 = 10,
			FromLow2_Speedy = 11,
			NoUse_Middle1 = 20,
			FromMiddle2_Micheal = 21,
			NoUse_Middle3 = 22,
			FromMiddle4_Speedy = 23,
			NoUse_Ceil1 = 30,
			FromCeil2_Speedy = 31,
			NoUse_CrawlLow1 = 40,
			FromCrawlLow2_Speedy = 41,
			NoUse_CrawlMiddle1 = 50,
			FromCrawlMiddle2_Speedy = 51,
			NoUse_Mimicry1 = 60,
			Mimicry2_Lying = 61,
			Mimicry3_Stand = 62,
			NoUse_Mimicry4 = 63,
			NoUse_Mimicry5 = 64,
			FromMimicry = 70,
			FromCorpse = 80,
			FromMorgue = 90,
			FromFirst = 100,
			FromFirstStay = 101,
			Shout = 200,
			ShoutWait,
			FromGround = 300,
			Summon = 301
		}
	}
}
