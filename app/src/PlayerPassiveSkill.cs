/*
 * Holds serialized passive-skill modifiers. Each one is stored in a private DataMember field under
 * a display name and exposed through a read-only property named the same in lower camel case.
 * Nothing here computes or combines them. Every number defaults to 0 and both flags to false, so a
 * field the asset leaves unset reads back as 0 or false.
 */
using System.ComponentModel;
using via.attribute;

namespace app
{
	using DisplayNameAttribute = via.attribute.DisplayNameAttribute;

	/// <summary>
	/// プレイヤーパラメーター群
	/// パッシブスキルから計算された倍率や加算情報を保持する
	/// </summary>
	public class PlayerPassiveSkill : via.UserData
	{
		/// <summary>
		/// 攻撃力の増減率
		/// </summary>
		public float attackChangeRate => AttackChangeRate;
		/// <summary>
		/// The field is private and has no setter, so its value comes only from the serialized
		/// data, and the property above is its only read path.
		/// </summary>
		[DataMember]
		[DisplayName("攻撃力の増減率")]
		float	AttackChangeRate	= 0;

		/// <summary>
		/// 近接武器の攻撃力の増減率
		/// </summary>
		public float meleeAttackChangeRate => MeleeAttackChangeRate;
		[DataMember]
		[DisplayName("近接武器の攻撃力の増減率")]
		float	MeleeAttackChangeRate	= 0;

		/// <summary>
		/// 瀕死時の攻撃力の増減率
		/// </summary>
		public float dyingAttackChangeRate => DyingAttackChangeRate;
		[DataMember]
		[DisplayName("瀕死時の攻撃力の増減率")]
		float	DyingAttackChangeRate	= 0;

		/// <summary>
		/// スタン値の増減率
		/// </summary>
		public float stunChangeRate => StunChangeRate;
		[DataMember]
		[DisplayName("スタン値の増減率")]
		float	StunChangeRate	= 0;

		/// <summary>
		/// 最大体力値の増減量
		/// </summary>
		public float maxHealthChangeValue => MaxHealthChangeValue;
		/// <summary>
		/// This field's name and display text both call it an amount (増減量) rather than a rate,
		/// unlike the ChangeRate fields around it.
		/// </summary>
		[DataMember]
		[DisplayName("最大体力値の増減量")]
		float	MaxHealthChangeValue = 0;

		/// <summary>
		/// ダメージ量の増減率
		/// </summary>
		public float damageChangeRate => DamageChangeRate;
		[DataMember]
		[DisplayName("ダメージ量の増減率")]
		float	DamageChangeRate	= 0;

		/// <summary>
		/// 待機時の自動回復速度の増減率
		/// </summary>
		public float idleAutoRecoverySpeedChangeValue => IdleAutoRecoverySpeedChangeValue;
		/// <summary>
		/// The display text gives this amount in recovery per second.
		/// </summary>
		[DataMember]
		[DisplayName("待機時の自動回復速度の増減量（回復量/秒）")]
		float	IdleAutoRecoverySpeedChangeValue = 0;

		/// <summary>
		/// ガードによるダメージカット率の増減量
		/// </summary>
		public float guardDamageCutRateChangeValue => GuardDamageCutRateChangeValue;
		[DataMember]
		[DisplayName("ガードによるダメージカット率の増減量")]
		float	GuardDamageCutRateChangeValue = 0;

		/// <summary>
		/// 移動速度の増減率
		/// </summary>
		public float moveSpeedChangeRate => MoveSpeedChangeRate;
		[DataMember]
		[DisplayName("移動速度の増減率")]
		float	MoveSpeedChangeRate	= 0;

		/// <summary>
		/// 瀕死時の移動速度の増減率
		/// </summary>
		public float dyingMoveSpeedChangeRate => DyingMoveSpeedChangeRate;
		[DataMember]
		[DisplayName("瀕死時の移動速度の増減率")]
		float	DyingMoveSpeedChangeRate = 0;

		/// <summary>
		/// リロード速度の増減率
		/// </summary>
		public float reloadSpeedChangeRate => ReloadSpeedChangeRate;
		[DataMember]
		[DisplayName("リロード速度の増減率")]
		float	ReloadSpeedChangeRate	= 0;

		/// <summary>
		/// 攻撃ヒット時のタイムボーナスの増減率
		/// </summary>
		public float hitTimeBonusChangeRate => HitTimeBonusChangeRate;
		/// <summary>
		/// The time-bonus rates are split by event, hit, kill and damage, and each is read through
		/// its own property.
		/// </summary>
		[DataMember]
		[DisplayName("攻撃ヒット時のタイムボーナスの増減率")]
		float	HitTimeBonusChangeRate	= 0;

		/// <summary>
		/// 敵撃破時のタイムボーナスの増減率
		/// </summary>
		public float killTimeBonusChangeRate => KillTimeBonusChangeRate;
		[DataMember]
		[DisplayName("敵撃破時のタイムボーナスの増減率")]
		float	KillTimeBonusChangeRate = 0;

		/// <summary>
		/// ダメージ時のタイムボーナスの増減率
		/// </summary>
		public float damageTimeBonusChangeRate => DamageTimeBonusChangeRate;
		[DataMember]
		[DisplayName("ダメージ時のタイムボーナスの増減率")]
		float	DamageTimeBonusChangeRate	= 0;

		/// <summary>
		/// 銃弾の所持数が無限になるか
		/// </summary>
		public bool isBulletStackNumInfinity => IsBulletStackNumInfinity;
		/// <summary>
		/// The two bool fields close the data; each stays false unless the asset sets it.
		/// </summary>
		[DataMember]
		[DisplayName("銃弾の所持数を無限にするか")]
		bool	IsBulletStackNumInfinity	= false;

		/// <summary>
		/// 精神刺激薬の効果時間が無限になるか
		/// </summary>
		public bool isPsychostimulantEffectInfinity => IsPsychostimulantEffectInfinity;
		[DataMember]
		[DisplayName("精神刺激薬の効果時間を無限にするか")]
		bool	IsPsychostimulantEffectInfinity	= false;
	}
}
