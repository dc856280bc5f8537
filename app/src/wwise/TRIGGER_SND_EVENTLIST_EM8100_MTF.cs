/*
 * Defines EM8100 footstep trigger IDs as compile-time constants, split by step kind, foot side and
 * a surface tag such as BEAM, WATER or WOOD. Foot entries come in _L and _R pairs, while the TAIL
 * entries have no side. The eight one-sided surface forms at the end are marked Obsolete, so
 * references to them still compile with a warning. Each of them has a step kind and surface that
 * also appear in a sided pair above, and its value matches neither member of that pair.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8100_MTF : TRIGGER_BASE
	{
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_L = 394536997U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_R = 1600891278U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_L = 2062209907U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_R = 3455480470U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_L = 434950365U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_R = 1590908458U;

		/// <summary>
		/// Surface variants reuse the base step name with an _MT_ surface tag. Nothing in this
		/// class maps a surface to an ID, so the caller must name the matching constant itself.
		/// </summary>
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_BEAM_L = 403756732U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_BEAM_R = 960676091U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_L = 2898872360U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_R = 1761982883U;

		/// <summary>
		/// Tail entries have no _L or _R suffix, unlike the foot entries around them.
		/// </summary>
		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_TAIL = 2614490964U;

		public const uint SND_MOT_EM8100_MTF_FS_TAIL = 3113957701U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WATER_L = 505132789U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WATER_R = 3286579881U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WOOD_L = 1718120874U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WOOD_R = 1548710304U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_WATER_L = 1955299108U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_WATER_R = 2528519265U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_BEAM_L = 3505858082U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_BEAM_R = 807279138U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_WATER_L = 1049250377U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_WATER_R = 3014728641U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_TAIL_MT_BEAM = 1031011097U;

		/// <summary>
		/// The _R partner of this WOOD walk entry is declared two entries further down, after the
		/// TAIL water entry.
		/// </summary>
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_WOOD_L = 2526304095U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_TAIL_MT_WATER = 3282047380U;

		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_WOOD_R = 3762368539U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_BEAM_L = 2073092502U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_BEAM_R = 2522092740U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_WATER_L = 2070066010U;

		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_WATER_R = 3128372063U;

		public const uint SND_MOT_EM8100_MTF_FS_TAIL_MT_BEAM = 2306833034U;

		public const uint SND_MOT_EM8100_MTF_FS_TAIL_MT_WATER = 2021962216U;

		/// <summary>
		/// The message says this Trigger ID is to be deleted. Switching a reference from this form
		/// to the _L or _R constant of the same name changes the ID that is passed on, because all
		/// three values differ.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WATER = 3625453589U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_STAMP_MT_WOOD = 2431775028U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_BEAM = 2116757559U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_NORMAL_WALK_MT_WATER = 1690314788U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_BEAM = 161257116U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_PRE_ATTACK_MT_WATER = 2179439228U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_BEAM = 3873708007U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8100_MTF_FS_PRE_MT_WATER = 2725764904U;
	}
}
