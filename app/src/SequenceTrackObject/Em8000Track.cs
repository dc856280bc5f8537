namespace app.SequenceTrackObject {
/// <summary>
/// エネミー8000用のシーケンストラック
/// </summary>
public class Em8000Track : SequenceController.TrackObject {
	// 攻撃
	public bool IsResetAttackColliderEnable;
	public bool IsSenseChainsaw_DeactivateAttackCollider;
	public bool IsSenseChainsaw_GrappleBattleOfSaw;
	/// <summary>Each ratio (0 to 1) blends the motion speed from 1 toward the directive's attack sign, dash or attack speed.</summary>
	public float AttackSignSpeedRatio;
	public float AttackDashSpeedRatio;
	public float AttackSpeedRatio;
	/// <summary>True when the ratio is not 0, i.e. the track changes that motion speed.</summary>
	public bool isChangeAttackSignSpeed { get { return AttackSignSpeedRatio != 0.0f; } }
	public bool isChangeAttackDashSpeed { get { return AttackDashSpeedRatio != 0.0f; } }
	public bool isChangeAttackSpeed { get { return AttackSpeedRatio != 0.0f; } }
	/// <summary>Normalized motion time after which the hit (or miss) message plays; 0 or less plays none.</summary>
	public float AttackHitMessageRatio;
	public float AttackMissMessageRatio;
	public bool IsNotTransitionAbleMotionFSM;
	public bool IsBreakPlatform;
	public bool IsDamageToEngine;
	public bool IsCheckAchievementAvoidBySquat;
	public bool IsComboAble;
	public bool IsGrappleAble;
	public bool IsGraspAble;
	public bool IsFreezeScissorsSencedCorpsebag;
	public bool IsCutPlHandL;
	public bool IsCutPlHandR;
	public bool IsPlayerLegCut;

	// ダメージ
	public bool IsDamageCancelAttackAble;
	public bool IsDamageStagger;
	/// <summary>Stagger ratio (0 to 1); below 0 means the track gives none.</summary>
	public float DamageStaggerRatio;
	public bool IsOpenCore;
	public bool IsDeadSplash;

	// メッセージ
	public app.Em8000.Message.Tag MessageTag;
	public app.Em8000.Message.TagRandomGroup MessageTagRandomGroup;

	protected override void onInitialize() {
		IsResetAttackColliderEnable = false;
		IsSenseChainsaw_DeactivateAttackCollider = false;
		IsSenseChainsaw_GrappleBattleOfSaw = false;
		AttackSignSpeedRatio = 0.0f;
		AttackDashSpeedRatio = 0.0f;
		AttackSpeedRatio = 0.0f;
		AttackHitMessageRatio = 0.0f;
		AttackMissMessageRatio = 0.0f;
		IsNotTransitionAbleMotionFSM = false;
		IsBreakPlatform = false;
		IsDamageToEngine = false;
		IsCheckAchievementAvoidBySquat = false;
		IsComboAble = false;
		IsGrappleAble = false;
		IsGraspAble = false;
		IsFreezeScissorsSencedCorpsebag = false;
		IsCutPlHandL = false;
		IsCutPlHandR = false;
		IsPlayerLegCut = false;
		IsDamageCancelAttackAble = false;
		IsDamageStagger = false;
		DamageStaggerRatio = -1.0f;
		IsOpenCore = false;
		IsDeadSplash = false;
		MessageTag = app.Em8000.Message.Tag.None;
		MessageTagRandomGroup = app.Em8000.Message.TagRandomGroup.None;
	}
}
}
