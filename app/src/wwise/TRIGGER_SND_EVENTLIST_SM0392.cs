/*
 * Lists trigger IDs for one object as uint constants on a TRIGGER_BASE subclass. They cover
 * barricade-break sounds at five numbered positions and collapse effects at six lettered
 * positions, plus three IDs flagged Obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0392 : TRIGGER_BASE {
		/// <summary>
		/// Position 5 has creak and metal variants instead of a plain break entry, while positions
		/// 1 to 4 have one plain entry each.
		/// </summary>
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_CREAK_POS5 = 3919223872;
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_METAL_POS5 = 3340313955;
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_POS1 = 2850262291;
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_POS2 = 891828959;
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_POS3 = 903537509;
		public const uint SND_MOT_SM0392_SE_INSECT_BARICADE_BREAK_POS4 = 734794342;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSA = 2926386334;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSB = 625501061;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSC = 3970239037;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSD = 1479089233;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSY = 3792252891;
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT_POSZ = 3433976430;
		/// <summary>
		/// Obsolete is used without its error flag, so any remaining use still compiles, with a
		/// warning. TEST_TRIG below has the same value as in other classes.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM0392_SE_COLLAPSE_EFFECT = 4018888002;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint EFF_START_0A8779E2794C4F868344BBC381DD7298 = 3951086540;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
