/*
 * Holds seven main-gate trigger IDs lettered A to G, as constants only. Nothing here chooses among
 * them.
 */
namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0193 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// The letters only separate the names. The values do not rise with them: C is 4174894174 but D
	/// is 862303141.
	/// </summary>
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_A = 2436571473U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_B = 3726810058U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_C = 4174894174U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_D = 862303141U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_E = 4128013375U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_F = 1196251470U;
	public const uint SND_MOT_SM0193_SE_MAIN_GATE_PL_TRY_TO_OPEN_G = 2794311502U;
	#endregion
    }
}
