/*
 * Gathers the UInt32 trigger identifiers for SM9104 sound and effect events as constants on a
 * class derived from TRIGGER_BASE, with no methods or state of its own. Several start constants
 * have a partner that inserts STOP after the prefix, and every EFF_START suffix reappears on an
 * EFF_STOP. Retired identifiers sit at the end behind Obsolete, so existing references keep
 * building.
 */
using System;

namespace app.wwise {

/// <summary>
/// Members are const, so they are read through the type name without an instance, and each value is
/// copied into the code that uses it when that code is compiled.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9104:TRIGGER_BASE{

	/// <summary>
	/// UInt32 is required because values such as 3721609036 exceed Int32.MaxValue (2147483647) and
	/// would not compile as int constants.
	/// </summary>
	public const UInt32 SND_DF_SM9104_SE_ENGINE_IDLE = 3721609036;
	public const UInt32 SND_DF_SM9104_SE_ENGINE_START_HARD = 320901153;
	public const UInt32 SND_DF_SM9104_SE_EXPLOSION1 = 251354794;
	public const UInt32 SND_MOT_SM9104_SE_GEAR_CHANGE_HARD = 3670315694;
	public const UInt32 SND_DF_SM9104_SE_PRONG_HIT = 3993963757;
	public const UInt32 SND_DF_SM9104_SE_WALL_HIT = 332071607;
	/// <summary>
	/// Stop constant for SND_DF_SM9104_SE_ENGINE_IDLE; its value 1685278077 differs from the start
	/// value 3721609036, so each stop has to be taken by its own name.
	/// </summary>
	public const UInt32 SND_DF_STOP_SM9104_SE_ENGINE_IDLE = 1685278077;
	public const UInt32 SND_DF_STOP_SM9104_SE_ENGINE_START_HARD = 1008616749;
	/// <summary>
	/// The EM3000 entries repeat names from above with that suffix and their own values, for
	/// example 618924437 for idle against 3721609036 for the plain idle.
	/// </summary>
	public const UInt32 SND_DF_SM9104_SE_ENGINE_IDLE_EM3000 = 618924437;
	public const UInt32 SND_DF_SM9104_SE_ENGINE_START_HARD_EM3000 = 1532696856;
	public const UInt32 SND_DF_SM9104_SE_FIRE = 2125452920;
	public const UInt32 SND_DF_SM9104_SE_WHEEL_SPIN_EM3000 = 3657908272;
	public const UInt32 SND_DF_STOP_SM9104_SE_ENGINE_IDLE_EM3000 = 3164612113;
	public const UInt32 SND_DF_STOP_SM9104_SE_FIRE = 1832257507;
	public const UInt32 SND_MOT_SM9104_SE_ROOF_BREAK = 2916067367;
	public const UInt32 SND_DF_SM9104_SE_PRONG_HIT_EM3000 = 1520946489;
	public const UInt32 SND_DF_SM9104_SE_WALL_HIT_EM3000 = 1607206047;
	public const UInt32 SND_DF_STOP_SM9104_SE_ENGINE_START_HARD_EM3000 = 313203614;
	public const UInt32 SND_MOT_SM9104_SE_DOOR_BREAK = 1391907864;
	public const UInt32 SND_MOT_SM9104_SE_DOOR_DROP = 3548148636;
	public const UInt32 SND_MOT_SM9104_SE_SHAKE_SMALL = 4005374792;
	public const UInt32 SND_MOT_SM9104_SE_ROOF_BREAK_OUTSIDE = 3499351440;
	public const UInt32 SND_DF_SM9104_SE_ROOF_INDICATION = 3732796567;
	public const UInt32 SND_DF_SM9104_SE_RUN_IDLE = 596020634;
	public const UInt32 SND_DF_SM9104_SE_EXPLOSION2 = 819244000;
	public const UInt32 SND_DF_SM9104_SE_WHEEL_SPIN = 3711248827;
	public const UInt32 SND_DF_STOP_SM9104_SE_WHEEL_SPIN = 2475991837;
	public const UInt32 SND_DF_STOP_SM9104_SE_WHEEL_SPIN_EM3000 = 705620722;
	public const UInt32 SND_MOT_SM9104_SE_CAR_DOOR_OPEN = 1007933964;
	public const UInt32 SND_MOT_SM9104_SE_CAR_DOOR_CLOSE = 3067916868;
	public const UInt32 SND_MOT_SM9014_SE_SEAT_BELT_OFF = 657765299;
	/// <summary>
	/// The four EFF_START constants are named by a hex suffix only; the EFF_STOP with the same
	/// suffix appears further down, and the start and stop of one suffix hold different values.
	/// </summary>
	public const UInt32 EFF_START_3739DA2A3C2C45848F6CAD6C2C49FDB1 = 3626809993;
	public const UInt32 EFF_START_6E0C42E82C8044FE99D45BA9AFF5BF04 = 2505507939;
	public const UInt32 EFF_START_A5F1CB5E5A044987A4A9C9E35D651BA6 = 230391899;
	public const UInt32 EFF_START_072224E753A94ABA9C8CD4C2118A0085 = 4267125295;
	/// <summary>
	/// These two SND_MOT starts pair with SND_MOT_STOP constants, unlike the engine idle and start
	/// above, whose stops use SND_DF_STOP.
	/// </summary>
	public const UInt32 SND_MOT_SM9104_SE_ENGINE_REV_UP = 428719966;
	public const UInt32 SND_MOT_STOP_SM9104_SE_ENGINE_REV_UP = 172964230;
	public const UInt32 SND_MOT_SM9104_SE_TOP_SPEED = 2634352517;
	public const UInt32 SND_MOT_STOP_SM9104_SE_TOP_SPEED = 1427895999;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_FRONT = 613707524;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_REAR = 3841867422;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_LEFT_FRONT = 2627279255;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_LEFT_BACK = 3690638190;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_RIGHT_FRONT = 4118351865;
	public const UInt32 SND_DF_SM9104_SE_CAR_WINDOW_BREAK_RIGHT_BACK = 320803516;
	public const UInt32 SND_DF_SM9104_SE_FINISH_BACK = 692907542;
	public const UInt32 SND_DF_SM9104_DMG = 4197193330;
	/// <summary>
	/// Stops matching the four EFF_START suffixes above; adding or removing one side of a pair
	/// leaves the other unmatched.
	/// </summary>
	public const UInt32 EFF_STOP_3739DA2A3C2C45848F6CAD6C2C49FDB1 = 1934620138;
	public const UInt32 EFF_STOP_6E0C42E82C8044FE99D45BA9AFF5BF04 = 1562703401;
	public const UInt32 EFF_STOP_A5F1CB5E5A044987A4A9C9E35D651BA6 = 3440544752;
	public const UInt32 EFF_STOP_072224E753A94ABA9C8CD4C2118A0085 = 1590495071;

	/// <summary>
	/// All remaining constants carry Obsolete with a message that the trigger ID is due for
	/// deletion; without the error flag, uses still compile but raise a warning.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_CAR_TIRE_PUNCTURE_L_WHEEL = 2954039406;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_CAR_TIRE_PUNCTURE_R_WHEEL = 1497550663;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_CAR_TIRE_PUNCTURE_LS_WHEEL = 2273669543;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_CAR_TIRE_PUNCTURE_RS_WHEEL = 2171523593;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_EXPLOSION = 191078971;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_ENGINE_IDLE_SUBJECTIVE = 1834959805;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_ENGINE_START_HARD_SUBJECTIVE = 2242368756;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_WHEEL_SPIN_SUBJECTIVE = 4194462194;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_STOP_SM9104_SE_ENGINE_IDLE_SUBJECTIVE = 1017569532;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_PRONG_HIT_SUBJECTIVE = 4228995233;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_WALL_HIT_SUBJECTIVE = 716566661;
	/// <summary>
	/// Retired; the active SND_MOT_SM9104_SE_ROOF_BREAK above differs only in the DF or MOT part
	/// and holds another value.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_ROOF_BREAK = 3309400668;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_WHEEL_SPIN_L = 300741936;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_DF_SM9104_SE_WHEEL_SPIN_R = 2195675230;
}
}
