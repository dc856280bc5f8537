/*
 * Holds thirteen message trigger IDs, seven under EM9999 and six under PL1050, with no methods.
 * Their final numbers run from 0100 to 1300 in steps of 100, and each step is used by exactly one
 * of the two groups. Declaration order therefore follows the EM9999 or PL1050 part of the name,
 * not the final number; 0200, for example, sits in the PL1050 group after 1200.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2422_V : TRIGGER_BASE
{
	public const uint SND_MSG_C42_EM9999_0625_0100 = 4194408337u;

	public const uint SND_MSG_C42_EM9999_0625_0300 = 254313254u;

	public const uint SND_MSG_C42_EM9999_0625_0400 = 3497370954u;

	public const uint SND_MSG_C42_EM9999_0625_0600 = 2023511954u;

	public const uint SND_MSG_C42_EM9999_0625_0700 = 3172888138u;

	public const uint SND_MSG_C42_EM9999_0625_0800 = 3613007536u;

	public const uint SND_MSG_C42_EM9999_0625_1200 = 671075896u;

	public const uint SND_MSG_C42_PL1050_0625_0200 = 1598747311u;

	public const uint SND_MSG_C42_PL1050_0625_0500 = 361552849u;

	public const uint SND_MSG_C42_PL1050_0625_0900 = 2967645668u;

	public const uint SND_MSG_C42_PL1050_0625_1000 = 1744388702u;

	public const uint SND_MSG_C42_PL1050_0625_1100 = 2282489644u;

	public const uint SND_MSG_C42_PL1050_0625_1300 = 2291674526u;
}
