/*
 * Lists incinerator trigger IDs for this room: nine live motion and FSM entries, then eight
 * obsolete ones, among them the molded-tray group and a search ID. Live entries all come first, so
 * every name from the first Obsolete attribute down warns when referenced.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７５０ 焼却室
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1750.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1750 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1750_SE_INCINARATOR_GRAB = 992689916;
		public const uint SND_MOT_SM1750_SE_INCINARATOR_OPEN = 8831387;
		public const uint SND_MOT_SM1750_SE_INCINARATOR_SLIDE = 1094934773;
		public const uint SND_MOT_SM1750_SE_INCINARATOR_CLOSE = 304578264;
		/// <summary>
		/// The live cant-open ID is the FSM one; the MOT-prefixed CANT_OPEN further down holds
		/// another value and is obsolete.
		/// </summary>
		public const uint SND_FSM_SM1750_SE_INCINARATOR_CANT_OPEN = 981028033;
		public const uint SND_FSM_SM1750_SE_INCINARATOR_GIMMICK_SUCCESS = 2500698753;
		public const uint SND_MOT_SM1750_SE_INCINARATOR_GIMMICK_SUCCESS_OPEN = 492731808;
		public const uint SND_MOT_SM1750_SE_INCINARATOR_SLIGHTLY_OPEN = 3776963234;
		/// <summary>
		/// The live steam ID uses the MOT prefix; the FSM-prefixed name right after it holds a
		/// different value and is obsolete.
		/// </summary>
		public const uint SND_MOT_SM1750_SE_INCINARATOR_SLIGHTLY_OPEN_STEAM = 448688101;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM1750_SE_INCINARATOR_SLIGHTLY_OPEN_STEAM = 1361259864;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_MOLDED_TRAY_OPEN_A = 2247568026;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_MOLDED_TRAY_OPEN_B = 1112317408;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_MOLDED_TRAY_OPEN_C = 4229339860;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_MOLDED_TRAY_CLOSE_A = 4078982176;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_MOLDED_TRAY_CLOSE_B = 1869032592;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1750_SE_INCINARATOR_CANT_OPEN = 2574059451;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
	}
}
