

/*
 * Declares sound trigger IDs for a tattoo doll and related movements as uint constants. The live
 * set is grouped into doll actions, regular movements and hostile movements, followed by obsolete
 * entries. Several actions exist under both an SND_FSM and an SND_MOT name, and those pairs carry
 * different values. Passing the wrong one of a pair therefore sends a different trigger.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1685 : TRIGGER_BASE
{
	/// <summary>
	/// The SND_FSM doll-finger and pen entries differ in value from the SND_MOT entries with the
	/// same suffix further down.
	/// </summary>
	public const uint	SND_FSM_SM1685_SE_DOLL_FINGER_SET_TO_TATOOO_DOLL		= 477773787u;
	public const uint	SND_FSM_SM1685_SE_PEN_SET_TO_TATOO_DOLL				= 143570994u;
	
	/// <summary>
	/// The looping noise trigger has a separate stop entry on the next line with its own value. Its
	/// name reads SM1865 and has to be used exactly as written.
	/// </summary>
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_OPERATION_NOISE_LP		= 2608842818u;
	public const uint	SND_MOT_STOP_SM1865_SE_TATOO_DOLL_OPERATION_NOISE_LP= 3710882628u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_HOLD_ARM				= 274704202u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_L_HAND_UP			= 1335363632u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_L_HAND_DOWN		= 1550557827u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_R_HAND_UP			= 956165180u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_R_HAND_DOWN		= 498292909u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_S_HEAD			= 3996618389u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_S_CHEST			= 4291161918u;
	public const uint	SND_MOT_SM1685_SE_DOLL_FINGER_SET_TO_TATOOO_DOLL	= 4254123616u;
	public const uint	SND_MOT_SM1685_SE_PEN_SET_TO_TATOO_DOLL				= 3998749189u;
	/// <summary>
	/// The undirected R_HAND and L_HAND entries have values distinct from the UP and DOWN variants
	/// above.
	/// </summary>
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_R_HAND			= 2922526324u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_MVMT_L_HAND			= 1045258595u;
	public const uint	SND_MOT_SM1685_SE_TATOO_DOLL_STAB_TO_PL				= 3612520365u;
	
	/// <summary>
	/// The regular torso movement has lettered A and B variants. On the hostile side, one name is
	/// unlettered and one ends in _B.
	/// </summary>
	public const uint	SND_MOT_SM1685_SE_MVMT_REGULAR_UPPER_TORSOS_A		= 2933354169u;
	public const uint	SND_MOT_SM1685_SE_MVMT_REGULAR_UPPER_TORSOS_B		= 3716604968u;
	public const uint	SND_MOT_SM1685_SE_MVMT_REGULAR_MOUTH				= 47841385u;
	public const uint	SND_MOT_SM1685_SE_MVMT_REGULAR_HEAD					= 3663946812u;
	public const uint	SND_MOT_SM1685_SE_MVMT_REGULAR_MECHANISM		= 2880676667u;
	public const uint	SND_MOT_SM1685_SE_MVMT_HOSTILE_UPPER_TORSOS		= 3702443347u;
	public const uint	SND_MOT_SM1685_SE_MVMT_HOSTILE_UPPER_TORSOS_B	= 4182207184u;
	public const uint	SND_MOT_SM1685_SE_MVMT_HOSTILE_MECHANISM			= 1940922436u;
	

	/// <summary>
	/// Its value, 4070231843, is the active constant of the same name in SM1690, SM1695, SM1707 and
	/// SM1714.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

	/// <summary>
	/// These four obsolete STOP entries name the R_HAND, L_HAND, S_HEAD and S_CHEST movements. Only
	/// the operation-noise loop still has a stop constant that is not obsolete.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_STOP_SM1685_SE_TATOO_DOLL_MVMT_R_HAND = 3073803534u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_STOP_SM1685_SE_TATOO_DOLL_MVMT_L_HAND = 937410980u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_STOP_SM1685_SE_TATOO_DOLL_MVMT_S_HEAD = 1823493617u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_STOP_SM1685_SE_TATOO_DOLL_MVMT_S_CHEST = 1289809877u;

};

} // namespace app.wwise
