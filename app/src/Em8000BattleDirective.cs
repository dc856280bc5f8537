/*
 * Holds the tuning data for one enemy's battle behaviour as editor-visible fields, grouped into
 * common, core, summon and warp-point settings plus three weapon modes: axe, bare-hand and
 * scissors. Most members are plain values. The logic lies in lookups that choose a value from the
 * current state. Each such lookup walks an ordered list of units, asks each unit's trigger to
 * IsMatch the enemy's HP ratio, its anger ratio against the mode's anger limit and the player's
 * vitality, and returns the first matching unit's value, or a base value. Scissors mode also maps
 * each attack type to a unit whose enable and scissors flags decide engine damage and anger
 * scoring.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app.Em3000.Action;

namespace app
{
	/// <summary>
	/// Root parameter object deriving from EnemyDirective. Its public fields hold one instance of
	/// each parameter group, created with field defaults, so none of the groups starts out null.
	/// </summary>
	public class Em8000BattleDirective : EnemyDirective
	{
		#region 内部クラス
		/// <summary>
		/// Shared condition test for state-dependent values. Because the class is abstract, every
		/// unit type below declares an empty concrete subclass so that it can create a trigger. A
		/// freshly created trigger has full 0 to 1 ranges.
		/// </summary>
		public abstract class ParameterTriggerBase
		{
			/// <summary>
			/// Inclusive bounds on the enemy's anger ratio, which is AngerRate divided by the
			/// mode's MaxLimit and clamped to 0..1. The default (0, 1) accepts every ratio.
			/// </summary>
			[DisplayName("怒りゲージの範囲(0～1)")]
			public Float2 AngerRange = new Float2(0f, 1f);

			/// <summary>
			/// Inclusive bounds on health / maxHealth clamped to 0..1. For example, with (0.2, 0.5)
			/// a ratio of 0.5 passes and a ratio of 0.6 fails.
			/// </summary>
			[DisplayName("自身のHPの範囲(0～1)")]
			public Float2 HPRange = new Float2(0f, 1f);

			/// <summary>
			/// IsMatch rejects the player when the integer value of their vitality is greater than
			/// this field's integer value, so this field is the upper bound on that integer.
			/// </summary>
			[DisplayName("プレイヤの弱り具合:指定以上の場合しかやらない")]
			[Description("(例1)Normal設定の場合、Full,NormalではやるがWeak,Dyingではやらない (例2)Dying設定の場合、制限無し")]
			public CharacterDefine.Vitality PlayerVitalityMin = CharacterDefine.Vitality.Dying;

			/// <summary>
			/// IsMatch rejects the player when the integer value of their vitality is less than
			/// this field's integer value. Left unset, the field holds the enum's zero value.
			/// </summary>
			[DisplayName("プレイヤの弱り具合:指定以下の場合しかやらない")]
			[Description("(例1)Normal設定の場合、Normal,Weak,DyingではやるがFullではやらない (例2)Full設定の場合、制限無し")]
			public CharacterDefine.Vitality PlayerVitalityMax;

			/// <summary>
			/// Returns true only when all four checks pass, in this order: HP, anger limit, anger
			/// ratio, then vitality. The first failing check returns false. The list lookups in
			/// this file treat false as "try the next unit", so a trigger that can never match only
			/// pushes the lookup toward its base value.
			/// </summary>
			public virtual bool IsMatch(IPlayerStatus playerStatus, IEm3000Status em3000Status, Em3000BattleDirective.AngerBase angerParameter)
			{
				// A missing status makes every trigger fail. The lookups then fall back to their
				// base values rather than reading null.
				if (em3000Status == null || playerStatus == null)
				{
					return false;
				}

				float rateHP = MathEx.clamp01(em3000Status.health / em3000Status.maxHealth);
				if (rateHP < HPRange.x || HPRange.y < rateHP)
				{
					return false;
				}

				// Checked before the division. A zero or negative MaxLimit makes every trigger
				// using this anger setting fail.
				if (angerParameter.MaxLimit <= 0)
				{
					return false;
				}
				// A rate equal to the limit gives 1, and a rate above the limit is clamped to 1.
				// With AngerRange (0.5, 1), both cases pass.
				float rateAnger = MathEx.clamp01(em3000Status.AngerRate / angerParameter.MaxLimit);
				if (rateAnger < AngerRange.x || AngerRange.y < rateAnger)
				{
					return false;
				}

				// Example: if this field's integer value is 2, a vitality with value 3 fails here,
				// while values 2 and below continue.
				if ((int)PlayerVitalityMin < (int)playerStatus.vitality)
				{
					return false;
				}

				// Together with the check above, a match needs PlayerVitalityMax <= vitality <=
				// PlayerVitalityMin as integers. If Max is set above Min, no vitality can satisfy
				// both checks.
				if ((int)PlayerVitalityMax > (int)playerStatus.vitality)
				{
					return false;
				}

				return true;
			}
		}

		public class CommonParameter
		{
			[DisplayName("モデルのスケール")]
			public float ModelScale = 1.1f;

			[DisplayName("初期HP")]
			public float InitHP = 4500f;

			[DisplayName("ダウン時間(sec)")]
			public float DownTime = 10f;

			[DisplayName("ダウン中に攻撃を【受ける度】ダウン時間にこの倍率を掛ける：【例】時間10s 倍率0.8に設定 → 1回当たったら8s、2回当たったら6.4s")]
			public float DownTimeReduceByDamageRatio = 0.8f;

			[DisplayName("ダウン中に攻撃を【する度】ダウン時間にこの倍率を掛ける：【例】時間10s 倍率0.8に設定 → 1回攻撃したら8s、2回攻撃したら6.4s ※現状の仕様では1回しか攻撃しない")]
			public float DownTimeReduceByAttackRatio = 0.5f;

			[DisplayName("ダメージによる左右旋回角度")]
			[Slider(0f, 90f)]
			public float DamageStaggerAngle = 30f;
		}

		/// <summary>
		/// Base for each weapon mode. The abstract AngerParameter lets every mode supply its own
		/// anger settings, which the state lookups pass into IsMatch to normalise AngerRate.
		/// </summary>
		public abstract class BattleParameterBase
		{
			public abstract Em3000BattleDirective.AngerBase AngerParameter { get; }

			/// <summary>
			/// One entry of Attack.IntervalAttackTimeUnitList, pairing a trigger with the interval
			/// returned when that trigger matches.
			/// </summary>
			public class AttackIntervalTimeParameterUnit
			{
				public class ParameterTrigger : ParameterTriggerBase { }

				[DisplayName("【トリガー】")]
				[DataMember]
				internal ParameterTriggerBase Trigger;

				[DataMember]
				[DisplayName("【攻撃を行う最短時間間隔】")]
				internal float IntervalAttack = 5f;

				/// <summary>
				/// The Trigger field is typed as the abstract base, so the constructor fills it
				/// with the empty concrete subclass. A new unit therefore starts with full ranges.
				/// </summary>
				public AttackIntervalTimeParameterUnit()
				{
					Trigger = new ParameterTrigger();
				}
			}
			/// <summary>
			/// One entry of Base.KneeDownCancelToDamageUnitList. Same trigger-plus-value shape as
			/// the attack interval unit.
			/// </summary>
			public class KneeDownCancelToDamageParameterUnit
			{
				public class ParameterTrigger : ParameterTriggerBase { }

				[DisplayName("【トリガー】")]
				[DataMember]
				internal ParameterTriggerBase Trigger;

				[DataMember]
				[DisplayName("【膝壊れ開始から、膝壊れ状態をキャンセルして起き上がるまでのダメージ量】")]
				internal float KneeDownCancelToDamage = 500f;

				public KneeDownCancelToDamageParameterUnit()
				{
					Trigger = new ParameterTrigger();
				}
			}
			/// <summary>
			/// Distance bands and the knee-down cancel damage shared by the weapon modes. The axe
			/// and scissors modes extend it.
			/// </summary>
			public class Base
			{
				[DataMember]
				[DisplayName("膝壊れ開始から、膝壊れ状態をキャンセルして起き上がるまでのダメージ量(基本値)")]
				private float KneeDownCancelToDamage = 500f;

				[DataMember]
				[DisplayName("膝壊れ開始から、膝壊れ状態をキャンセルして起き上がるまでのダメージ量(状態により変化)")]
				private List<KneeDownCancelToDamageParameterUnit> KneeDownCancelToDamageUnitList;

				/// <summary>
				/// List order is priority. Example: with one unit whose HPRange is (0, 0.3) and
				/// value 300, an HP ratio of 0.2 returns 300, while 0.5 falls through to the base
				/// field (500 by default). A null or empty list also returns the base. Null
				/// statuses are not checked here, but IsMatch then returns false, which gives the
				/// base as well.
				/// </summary>
				public float getKneeDownCancelToDamage(IPlayerStatus playerStatus, IEm3000Status em3000Status, Em3000BattleDirective.AngerBase angerParameter)
				{
					if (KneeDownCancelToDamageUnitList != null && KneeDownCancelToDamageUnitList.Count > 0)
					{
						foreach (var unit in KneeDownCancelToDamageUnitList)
						{
							if (unit.Trigger.IsMatch(playerStatus, em3000Status, angerParameter))
							{
								return unit.KneeDownCancelToDamage;
							}
						}
					}
					return KneeDownCancelToDamage;
				}

				[DisplayName("ゼロ距離定義")]
				public float DistanceZero = 1f;

				[DisplayName("近距離定義")]
				public float DistanceShort = 2.5f;

				[DisplayName("中距離定義")]
				public float DistanceMid = 5.5f;

				[DisplayName("近距離の距離調整を行う範囲")]
				public Float2 LoverbandRange = new Float2(1.5f, 3.5f);
			}
			/// <summary>
			/// Attack timing base. The interval lookup follows the same first-match pattern as
			/// Base.
			/// </summary>
			public class Attack
			{
			[DataMember]
				[DisplayName("攻撃を行う最短時間間隔(基本値)")]
				internal float IntervalAttack = 5f;

				[DataMember]
				[DisplayName("攻撃を行う最短時間間隔(状態により変化)")]
				internal List<AttackIntervalTimeParameterUnit> IntervalAttackTimeUnitList;

				/// <summary>
				/// Unlike the knee-down lookup, this one logs an error when a status is null before
				/// returning the base interval. An empty list runs the loop zero times and also
				/// returns IntervalAttack.
				/// </summary>
				public float getIntervalAttackTimer(IPlayerStatus playerStatus, IEm3000Status em3000Status, Em3000BattleDirective.AngerBase angerParameter)
				{
					if (em3000Status == null || playerStatus == null)
					{
						debug.errorLine("[" + GetType() + "]InputStatus is null!!");
						return IntervalAttack;
					}
					if (IntervalAttackTimeUnitList == null)
					{
						return IntervalAttack;
					}

					foreach (var unit in IntervalAttackTimeUnitList)
					{
						if (unit.Trigger.IsMatch(playerStatus, em3000Status, angerParameter))
						{
							return unit.IntervalAttack;
						}
					}
					return IntervalAttack;
				}

				[DisplayName("攻撃を行う高さの差の範囲")]
				public float AttackHeightRange = 1.5f;

				[DisplayName("FBIKの狙いの遅延フレーム数")]
				public uint FBIKDelayFrame = 60;
			}
			public class Move
			{
				[DisplayName("壁登り前の補間時間")]
				public float ClimbLerpTime = 0.1f;

				[DisplayName("壁降り前の補間時間")]
				public float DescendLerpTime = 0.1f;

				[DisplayName("歩き速度上げ幅")]
				public float MoveSpeedUpPerSec = 50f;

				[DisplayName("歩き速度下げ幅")]
				public float MoveSpeedDownPerSec = 120f;

				[DisplayName("速歩きMAX(最大100)")]
				public float MoveSpeedFastMax = 100f;

				[DisplayName("遅歩きMAX(最大-100)")]
				public float MoveSpeedSlowMax = -100f;

				[DisplayName("遅歩き距離定義（通常時）")]
				public float DistanceWalkSlow = 2f;

				[DisplayName("距離定義（速歩き時）")]
				public float DistanceWalkSlowForFast = 3f;
			}
			public class Message
			{
				[DisplayName("移動中のランダムメッセージ間隔")]
				public float FrequenceTimeMoveMessage = 20f;

				[DisplayName("メッセージの最短感覚")]
				public float MessageDelay = 3f;
			}
		}

		#endregion 内部クラス

		#region 変数
		[DataMember]
		[DisplayName("【共通】")]
		public CommonParameter Common = new CommonParameter();



		[DataMember]
		[DisplayName("【コア】")]
		public CoreParameter Core = new CoreParameter();

		public class CoreParameter
		{
			[DisplayName("【削除予定】このダメージを受けたら引っ込む")]
			public float InitHP = 1500f;

			[DisplayName("被弾後の無敵時間(sec)")]
			public float InvincibleTime = 0.1f;

			[DisplayName("【削除予定】コア状態変更後の最短感覚(sec)")]
			public float ChangeStateIntervalTime = 5f;
		}

		[DataMember]
		[DisplayName("【モールデッド召喚】")]
		public GenerateParameter Generate = new GenerateParameter();

		/// <summary>
		/// One summon entry. Count and HP trigger are read-only through their getters. IsDone is
		/// the only writable member and has no [DataMember] attribute, unlike the two serialized
		/// values.
		/// </summary>
		public class GenerateParameterClass
		{
			[DataMember]
			[DisplayName("生成数")]
			private uint MyGenerateNum = 0;
			public uint GenerateNum { get { return MyGenerateNum; } }

			[DataMember]
			[DisplayName("生成のトリガーとなるジャックのHP")]
			private float MyTriggerHP = 0;
			public float TriggerHP { get { return MyTriggerHP; } }

			private bool MyIsDone = false;
			public bool IsDone { get { return MyIsDone; } set { MyIsDone = value; } }
		}
		/// <summary>
		/// MyGenerateParameters and GenerateParameterArray give the same array. It starts as an
		/// empty array rather than null, so iterating it with no entries does nothing.
		/// </summary>
		public class GenerateParameter
		{
			[DisplayName("モールデッド召喚用パラメータ")]
			public GenerateParameterClass[] MyGenerateParameters = new GenerateParameterClass[0];
			public GenerateParameterClass[] GenerateParameterArray { get { return MyGenerateParameters; } }

			[DisplayName("腕の欠損比率:0本/1本/2本")]
			public uint[] MoldedLostArmRatio = new uint[3];

			[DisplayName("足の欠損比率:0本/1本/2本")]
			public uint[] MoldedLostLegRatio = new uint[3];
		}

		[DisplayName("【モールデッドワープ】")]
		[DataMember]
		public ActionPointParameter ActionPoint = new ActionPointParameter();

		/// <summary>
		/// Settings for choosing warp points. The per-interval limits are stated relative to
		/// UpdateFrameSequence frames, which the editor slider keeps between 1 and 10. Each
		/// weight's slider spans 0..1.
		/// </summary>
		public class ActionPointParameter
		{
			[DisplayName("候補から除外する距離")]
			public float IgnoreCandidateThreashould;

			[DisplayName("更新フレーム間隔")]
			[Slider(1, 10)]
			public uint UpdateFrameSequence = 1;

			[DisplayName("XZ距離(直近)の最大値")]
			public float MaxDistXZCurrent = 10f;

			[DisplayName("XZ距離(直前との差分)の最大値/更新フレーム間隔")]
			public float MaxDistXZDelta = 1f;

			[DisplayName("XZ距離(直前との差分)の最小値/更新フレーム間隔")]
			public float MinDistXZDelta = -1f;

			[DisplayName("Y距離(直近)の最大値")]
			public float MaxDistYCurrent = 2f;

			[DisplayName("Y距離(直前との差分)の最大値/更新フレーム間隔")]
			public float MaxDistYDelta = 0.5f;

			[DisplayName("Y距離(直前との差分)の最小値/更新フレーム間隔")]
			public float MinDistYDelta = 0.5f;

			[DisplayName("【重み】XZ距離(直近)")]
			[Slider(0f, 1f)]
			public float WeightDistXZCurrent = 1f;

			[DisplayName("【重み】XZ距離(直前との差分)")]
			[Slider(0f, 1f)]
			public float WeightDistXZDelta = 1f;

			[DisplayName("【重み】Y距離(直近)")]
			[Slider(0f, 1f)]
			public float WeightDistYCurrent = 1f;

			[DisplayName("【重み】Y距離(直前との差分)")]
			[Slider(0f, 1f)]
			public float WeightDistYDelta = 1f;

			[DisplayName("【重み】カメラに映っているか")]
			[Slider(0f, 1f)]
			public float WeightInCameraView = 1f;

			[DisplayName("【重み】選択された回数")]
			[Slider(0f, 1f)]
			public float WeightSelectedNum = 1f;

			[DisplayName("【重み】プレイヤとの距離")]
			[Slider(0f, 1f)]
			public float WeightDistPlayer = 1f;

			[DisplayName("【重み】ジャックとの距離")]
			[Slider(0f, 1f)]
			public float WeightDistJack = 1f;

			[DisplayName("【重み】モールデッドとの距離")]
			[Slider(0f, 1f)]
			public float WeightDistMolded = 1f;

			[DisplayName("【重み】ランダム性")]
			[Slider(0f, 1f)]
			public float WeightRandom = 0.5f;
		}


		[DataMember]
		[DisplayName("【斧モード】")]
		public AxeBattleParameter BattleAxe = new AxeBattleParameter();

		/// <summary>
		/// The nested subclasses add axe-only fields to Base, Attack, Move and Message. The public
		/// getters return the private serialized instances themselves, so callers read and change
		/// the same objects.
		/// </summary>
		public class AxeBattleParameter : BattleParameterBase
		{
			public class AxeBase : Base
			{
				[Description("ゼロ距離行動指定（デバッグ）")]
				public ActionZero ActionZeroType = ActionZero.Non;

				[Description("近距離行動指定（デバッグ）")]
				public ActionShort ActionShortType = ActionShort.Non;
			}
			public class AxeAttack : Attack
			{
				[Description("未ヒット時攻撃間隔(sec)")]
				public float AttackDelay = 2f;

				[Description("Sヒット時攻撃間隔(sec)")]
				public float AttackSHitDelay = 2f;

				[Description("Mヒット時攻撃間隔(sec)")]
				public float AttackMHitDelay = 3f;

				[Description("Lヒット時攻撃間隔(sec)")]
				public float AttackLHitDelay = 4f;

				[Description("Blowヒット時攻撃間隔(sec)")]
				public float AttackBlowHitDelay = 4f;

				[Description("パンチ確率(1-100%)")]
				public float AttackZeroPunchRate = 70f;

				[Description("近距離組み技するか？")]
				public bool IsAttackShortGrapple = true;
			}
			public class AxeMove : Move
			{
				[Description("ジグザグ歩きになる体力ゲージ率")]
				public float WalkZigzagHPRate = 0.5f;
			}
			public class AxeMessage : Message
			{
				[Description("登場時メッセージ間隔(sec)")]
				public float MessageAppearDelay = 2f;
			}

			[DataMember]
			[DisplayName("【基本】")]
			private AxeBase MyBaseParameter = new AxeBase();
			public AxeBase BaseParameter { get { return MyBaseParameter; } }

			[DataMember]
			[DisplayName("【攻撃】")]
			private AxeAttack MyAttackParameter = new AxeAttack();
			public AxeAttack AttackParameter { get { return MyAttackParameter; } }

			[DataMember]
			[DisplayName("【移動】")]
			private AxeMove MyMoveParameter = new AxeMove();
			public AxeMove MoveParameter { get { return MyMoveParameter; } }

			[DataMember]
			[DisplayName("【メッセージ】")]
			private AxeMessage MyMessageParameter = new AxeMessage();
			public AxeMessage MessageParameter { get { return MyMessageParameter; } }

			[DataMember]
			[DisplayName("【怒り】")]
			private Em3000BattleDirective.AngerBase MyAnger = new Em3000BattleDirective.AngerBase();
			public override Em3000BattleDirective.AngerBase AngerParameter { get { return MyAnger; } }

			/// <summary>
			/// Builds a new Chapter3Battle1Final on each call. Every copied value is a float, bool
			/// or enum, so later edits to this parameter set do not reach an object already
			/// returned. Fields not assigned here, such as AttackZeroPunchRate or ClimbLerpTime,
			/// keep the new object's initial values. Health comes only from the argument.
			/// </summary>
			public Em3000BattleDirective.Chapter3Battle1Final getChapter3Battle1FinalDirective(float health)
			{
				Em3000BattleDirective.Chapter3Battle1Final newParam = new Em3000BattleDirective.Chapter3Battle1Final();
				{
					newParam.DistanceZero = this.BaseParameter.DistanceZero;
					newParam.DistanceShort = this.BaseParameter.DistanceShort;
					newParam.DistanceMid = this.BaseParameter.DistanceMid;
					newParam.ActionZeroType = this.BaseParameter.ActionZeroType;
					newParam.ActionShortType = this.BaseParameter.ActionShortType;
					newParam.AttackDelay = this.AttackParameter.AttackDelay;
					newParam.AttackSHitDelay = this.AttackParameter.AttackSHitDelay;
					newParam.AttackMHitDelay = this.AttackParameter.AttackMHitDelay;
					newParam.AttackLHitDelay = this.AttackParameter.AttackLHitDelay;
					newParam.AttackBlowHitDelay = this.AttackParameter.AttackBlowHitDelay;
					newParam.IsAttackShortGrapple = this.AttackParameter.IsAttackShortGrapple;
					newParam.MoveSpeedUpPerSec = this.MoveParameter.MoveSpeedUpPerSec;
					newParam.MoveSpeedDownPerSec = this.MoveParameter.MoveSpeedDownPerSec;
					newParam.MoveSpeedFastMax = this.MoveParameter.MoveSpeedFastMax;
					newParam.MoveSpeedSlowMax = this.MoveParameter.MoveSpeedSlowMax;
					newParam.DistanceWalkSlow = this.MoveParameter.DistanceWalkSlow;
					newParam.DistanceWalkSlowForFast = this.MoveParameter.DistanceWalkSlowForFast;
					newParam.WalkZigzagHPRate = this.MoveParameter.WalkZigzagHPRate;
					newParam.MessageDelay = this.MessageParameter.MessageDelay;
					newParam.MessageAppearDelay = this.MessageParameter.MessageAppearDelay;
					newParam.Health = health;
				}

				return newParam;
			}
		}


		[DataMember]
		[DisplayName("【素手モード】")]
		public HandBattleParameter BattleHand = new HandBattleParameter();

		/// <summary>
		/// Uses the base parameter classes directly with no extra fields. Its AngerParameter
		/// returns a plain AngerBase, unlike scissors mode.
		/// </summary>
		public class HandBattleParameter : BattleParameterBase
		{
			[DataMember]
			[DisplayName("【基本】")]
			private Base MyBaseParameter = new Base();
			public Base BaseParameter { get { return MyBaseParameter; } }

			private Attack MyAttackParameter = new Attack();
			public Attack AttackParameter { get { return MyAttackParameter; } }

			[DataMember]
			[DisplayName("【移動】")]
			private Move MyMoveParameter = new Move();
			public Move MoveParameter { get { return MyMoveParameter; } }

			private Message MyMessageParameter = new Message();
			public Message MessageParameter { get { return MyMessageParameter; } }

			private Em3000BattleDirective.AngerBase MyAnger = new Em3000BattleDirective.AngerBase();
			public override Em3000BattleDirective.AngerBase AngerParameter { get { return MyAnger; } }
		}


		[DataMember]
		[DisplayName("【ハサミモード】")]
		public ScissorsBattleParameter BattleScissors = new ScissorsBattleParameter();

		/// <summary>
		/// Its anger object is a ScissorsAnger, which lets the two anger-score methods read the
		/// scissors-specific amounts in addition to the generic ones.
		/// </summary>
		public class ScissorsBattleParameter : BattleParameterBase
		{
			/// <summary>
			/// Example: Short_Scissors is enabled and flagged as a scissors attack, so it returns
			/// ScissorsAttack. Zero_Front_Scissors is also flagged, but its IsEnable is false, so
			/// the lookup yields null and the generic Attack is returned. The same generic value is
			/// returned when the list is null or has no unit of that type.
			/// </summary>
			public float getAngerScoreAttack(ScissorsBattleParameter.AttackActionParameter.AttackActionType type)
			{
				ScissorsBattleParameter.ActionParameterUnitBase parameter = AttackParameter.AttacAction.getActionParameterUnit(type);
				if(parameter == null)
				{
					return AngerParameter.Attack;
				}
				else if (!parameter.IsScissorsAttack)
				{
					return AngerParameter.Attack;
				}
				else
				{
					// The backing field MyAnger is declared as ScissorsAnger, so the cast yields
					// the same object AngerParameter returns.
					ScissorsAnger anger = AngerParameter as ScissorsAnger;
					return anger.ScissorsAttack;
				}
			}

			/// <summary>
			/// Mirror of getAngerScoreAttack for missed attacks. Example: Short_Swing is enabled
			/// but not flagged, so it returns the generic MissAttack.
			/// </summary>
			public float getAngerScoreAttackMiss(AttackActionParameter.AttackActionType type)
			{
				ScissorsBattleParameter.ActionParameterUnitBase parameter = AttackParameter.AttacAction.getActionParameterUnit(type);
				if (parameter == null)
				{
					return AngerParameter.MissAttack;
				}
				else if (!parameter.IsScissorsAttack)
				{
					return AngerParameter.MissAttack;
				}
				else
				{
					ScissorsAnger anger = AngerParameter as ScissorsAnger;
					return anger.ScissorsAttackMiss;
				}
			}

			[DataMember]
			[DisplayName("【基本】")]
			private ScissorsBase MyBaseParameter = new ScissorsBase();
			public ScissorsBase BaseParameter { get { return MyBaseParameter; } }

			[DataMember]
			[DisplayName("【攻撃】")]
			private ScissorsAttack MyAttackParameter = new ScissorsAttack();
			public ScissorsAttack AttackParameter { get { return MyAttackParameter; } }

			[DataMember]
			[DisplayName("【移動】")]
			private ScissorsMove MyMoveParameter = new ScissorsMove();
			public ScissorsMove MoveParameter { get { return MyMoveParameter; } }

			[DataMember]
			[DisplayName("【メッセージ】")]
			private Message MyMessageParameter = new Message();
			public Message MessageParameter { get { return MyMessageParameter; } }

			[DataMember]
			[DisplayName("【怒り】")]
			private ScissorsAnger MyAnger = new ScissorsAnger();
			public override Em3000BattleDirective.AngerBase AngerParameter { get { return MyAnger; } }

			/// <summary>
			/// Per-attack settings keyed by Type. Concrete subclasses fix Type, Alias and
			/// IsScissorsAttack in their constructors and decide IsEnable by override. Each
			/// subclass creates a one-element ParameterList holding its own Parameter trigger.
			/// </summary>
			public abstract class ActionParameterUnitBase : System.ICloneable
			{
				[DisplayName("攻撃タイプ")]
				[ReadOnly(true)]
				public AttackActionParameter.AttackActionType Type;

				[DisplayName("ハサミジョッキン攻撃である")]
				[ReadOnly(true)]
				public bool IsScissorsAttack;

				/// <summary>
				/// getDamageToEngine uses this value only when it is not negative. Because the
				/// field's initial value is 0, a unit left unset returns 0 rather than the default.
				/// </summary>
				[Description("0未満の場合Default値を使う")]
				[DisplayName("ハサミエンジンへのダメージ")]
				[DataMember]
				internal float DamageToEngine;

				[DisplayName("【トリガー】")]
				public List<ParameterBase> ParameterList;

				/// <summary>
				/// Marked IgnoreDataMember, so the value comes from the concrete class, not from
				/// stored data. getActionParameterUnit treats a disabled unit as if it were absent.
				/// </summary>
				[IgnoreDataMember]
				[ReadOnly(true)]
				[DisplayName("有効であるか")]
				public virtual bool IsEnable {
					get { return true; }
				}

				/// <summary>
				/// Gives Type None and an empty alias. The concrete units' own parameterless
				/// constructors pass their fixed type and alias to the two-argument constructor
				/// instead.
				/// </summary>
				public ActionParameterUnitBase() : this(AttackActionParameter.AttackActionType.None, "")
				{ }

				[ReadOnly(true)]
				[DisplayName("内容")]
				public string Alias = "";

				public ActionParameterUnitBase(AttackActionParameter.AttackActionType type, string alias)
				{
					this.Type = type;
					this.Alias = alias;
				}

				#region ICloneable メンバ
				/// <summary>
				/// MemberwiseClone is shallow. The clone shares the same ParameterList object, so
				/// adding or removing triggers on one is seen by the other.
				/// </summary>
				public object Clone()
				{
					return this.MemberwiseClone();
				}
				#endregion

				/// <summary>
				/// Abstract so that each unit class declares its own empty Parameter subclass to
				/// put into ParameterList.
				/// </summary>
				public abstract class ParameterBase : ParameterTriggerBase
				{

				}
			}
			/// <summary>
			/// Generic unit. IsEnable stays true and IsScissorsAttack stays false. The
			/// parameterless constructor leaves Type as None.
			/// </summary>
			public class CommonAttackActionParameterUnit : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase
				{

				}

				public CommonAttackActionParameterUnit()
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}

				public CommonAttackActionParameterUnit(AttackActionParameter.AttackActionType type, string alias) : base(type, alias)
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			#region ScissorsAction

			/// <summary>
			/// IsEnable is false, so lookups for Zero_Front_Swing return null. Engine damage then
			/// uses DamageToEngineDefault, and anger scoring uses the generic values.
			/// </summary>
			public class ActionParameterUnit_Zero_Front_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return false; } }

				public ActionParameterUnit_Zero_Front_Swing() : base(AttackActionParameter.AttackActionType.Zero_Front_Swing, "【Zero】正面ブン回し")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}
			/// <summary>
			/// Flagged as a scissors attack but disabled. Because getActionParameterUnit returns
			/// null for it, the flag never changes the anger scores.
			/// </summary>
			public class ActionParameterUnit_Zero_Front_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return false; } }

				public ActionParameterUnit_Zero_Front_Scissors() : base(AttackActionParameter.AttackActionType.Zero_Front_Scissors, "【Zero】正面ハサミ")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			/// <summary>
			/// Enabled and flagged, so anger scoring uses the ScissorsAnger amounts for this type.
			/// </summary>
			public class ActionParameterUnit_Zero_Front_Back : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Zero_Front_Back() : base(AttackActionParameter.AttackActionType.Zero_Front_Back, "【Zero】振り回しながら後ろに下がる")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			public class ActionParameterUnit_Zero_Back_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Zero_Back_Swing() : base(AttackActionParameter.AttackActionType.Zero_Back_Swing, "【Zero】後ろブン回し")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}
			public class ActionParameterUnit_Short_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_Scissors() : base(AttackActionParameter.AttackActionType.Short_Scissors, "【Short】旋回ハサミジョッキン")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			public class ActionParameterUnit_Short_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_Swing() : base(AttackActionParameter.AttackActionType.Short_Swing, "【Short】正面振り回し")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = false;
				}
			}
			public class ActionParameterUnit_Short_LegCut_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_LegCut_Scissors() : base(AttackActionParameter.AttackActionType.Short_LegCut_Scissors, "【Short】足切断")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			public class ActionParameterUnit_Short_KneeBreak_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_KneeBreak_Swing() : base(AttackActionParameter.AttackActionType.Short_KneeBreak_Swing, "【Short】膝壊れ中反撃")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}
			public class ActionParameterUnit_Short_KneeBreak_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_KneeBreak_Scissors() : base(AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors, "【Short】膝壊れ中ハサミ")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			/// <summary>
			/// The class is bound to the Short_PainStream type and sets IsScissorsAttack to false,
			/// so anger scoring uses the generic values.
			/// </summary>
			public class ActionParameterUnit_Short_PainStream_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Short_PainStream_Scissors() : base(AttackActionParameter.AttackActionType.Short_PainStream, "【近距離】結構痛そうな攻撃(短い版)")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = false;
				}
			}

			public class ActionParameterUnit_Middle_Dash_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Middle_Dash_Swing() : base(AttackActionParameter.AttackActionType.Middle_Dash_Swing, "【Middle】ダッシュ殴りつけ")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}
			public class ActionParameterUnit_Middle_Dash_Scissors : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Middle_Dash_Scissors() : base(AttackActionParameter.AttackActionType.Middle_Dash_Scissors, "【Middle】ダッシュハサミジョッキン")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = true;
				}
			}
			public class ActionParameterUnit_Middle_BreakPlatform : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				/// <summary>
				/// Only this unit type carries its own interval field.
				/// </summary>
				[DisplayName("インターバル(sec)")]
				public float IntervalTime = 10f;

				public ActionParameterUnit_Middle_BreakPlatform() : base(AttackActionParameter.AttackActionType.Middle_BreakPlatform, "【Middle】足場破壊")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			public class ActionParameterUnit_Middle_PainStream : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Middle_PainStream() : base(AttackActionParameter.AttackActionType.Middle_PainStream, "【Middle】結構痛そうな攻撃")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
					IsScissorsAttack = false;
				}
			}

			public class ActionParameterUnit_Combo_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Combo_Swing() : base(AttackActionParameter.AttackActionType.Combo_Swing, "【Combo】コンボ攻撃")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			public class ActionParameterUnit_Combo_SwingBack : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Combo_SwingBack() : base(AttackActionParameter.AttackActionType.Combo_SwingBack, "【Combo】コンボ攻撃(後ろに下がる)")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			public class ActionParameterUnit_DamageCancel_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_DamageCancel_Swing() : base(AttackActionParameter.AttackActionType.DamageCancel_Swing, "【DamageCancel】殴りつけ")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			/// <summary>
			/// Disabled like the two Zero_Front units, so this type resolves to null in
			/// getActionParameterUnit.
			/// </summary>
			public class ActionParameterUnit_Crazy_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return false; } }

				public ActionParameterUnit_Crazy_Swing() : base(AttackActionParameter.AttackActionType.Crazy_Swing, "【Crazy】コア露出時のブン回し")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			public class ActionParameterUnit_Crazy_KneeBreak_Swing : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_Crazy_KneeBreak_Swing() : base(AttackActionParameter.AttackActionType.Crazy_KneeBreak_Swing, "【Crazy】膝壊れ中コア露出時のブン回し")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			public class ActionParameterUnit_BreakPhisicsProps : ActionParameterUnitBase
			{
				public class Parameter : ParameterBase { }
				public override bool IsEnable { get { return true; } }

				public ActionParameterUnit_BreakPhisicsProps() : base(AttackActionParameter.AttackActionType.BreakPhisicsProps, "【物理プロップス破壊】")
				{
					ParameterList = new List<ActionParameterUnitBase.ParameterBase>() { new Parameter() };
				}
			}

			#endregion ScissorsAction

			/// <summary>
			/// One entry of ScissorsBase.KneeDownAttackStartTimeUnitList. It has the same trigger
			/// shape as the other units, with a time range as its value.
			/// </summary>
			public class KneeDownAttackStartTimeParameterUnit
			{
				public class ParameterTrigger : ParameterTriggerBase { }

				[DisplayName("【トリガー】")]
				[DataMember]
				internal ParameterTriggerBase Trigger;

				[DataMember]
				[DisplayName("【膝壊れ開始から、膝壊れ攻撃が出来る様になるまでの時間幅】")]
				internal Float2 KneeDownAttackStartTimeRange = new Float2(0.5f, 1f);

				public KneeDownAttackStartTimeParameterUnit()
				{
					Trigger = new ParameterTrigger();
				}
			}

			/// <summary>
			/// Engine damage per hit. The stored Default is scaled by the first weapon-rate entry
			/// whose bit set includes the weapon.
			/// </summary>
			public class ScissorsEngineDamageUnit
			{
				/// <summary>
				/// A null or empty rate list returns Default unchanged. When no entry's bits
				/// include the weapon, the loop ends and Default is returned too.
				/// </summary>
				public float getEngineDamage(WeaponID weaponID)
				{
					if (WeaponRateList == null || WeaponRateList.Count == 0)
					{
						return Default;
					}
					foreach (var unit in WeaponRateList)
					{
						// Tests the bit at the weapon's integer position. Example: a weapon with
						// value 3 gives mask 8. An entry with weaponIDs 10 (bits 1 and 3) matches,
						// and with rate 1.5 and Default 100 the result is 150.
						if ((unit.weaponIDs & (1 << (int)weaponID)) > 0)
						{
							return unit.rate * Default;
						}
					}
					return Default;
				}

				[DataMember]
				[DisplayName("基本値")]
				private float Default = 100f;

				[DataMember]
				[DisplayName("武器倍率")]
				private List<EnemyResistParameter.PartsUnit.WeaponRate> WeaponRateList = new List<EnemyResistParameter.PartsUnit.WeaponRate>();
			}

			/// <summary>
			/// Maps attack types to their unit settings through ParameterUnitList. The
			/// engine-damage and anger lookups both go through getActionParameterUnit.
			/// </summary>
			public class AttackActionParameter
			{
				//アクションリスト
				#region DefaultUnitList
				static readonly private List<ActionParameterUnitBase> DefaultUnitList = new List<ActionParameterUnitBase>
				{
					new ActionParameterUnit_Zero_Front_Swing(),
					new ActionParameterUnit_Zero_Front_Scissors(),
					new ActionParameterUnit_Zero_Front_Back(),
					new ActionParameterUnit_Zero_Back_Swing(),
					new ActionParameterUnit_Short_Scissors(),
					new ActionParameterUnit_Short_Swing(),
					new ActionParameterUnit_Short_LegCut_Scissors(),
					new ActionParameterUnit_Short_KneeBreak_Swing(),
					new ActionParameterUnit_Short_KneeBreak_Scissors(),
					new ActionParameterUnit_Short_PainStream_Scissors(),
					new ActionParameterUnit_Middle_Dash_Swing(),
					new ActionParameterUnit_Middle_Dash_Scissors(),
					new ActionParameterUnit_Middle_BreakPlatform(),
					new ActionParameterUnit_Middle_PainStream(),
					new ActionParameterUnit_Combo_Swing(),
					new ActionParameterUnit_Combo_SwingBack(),
					new ActionParameterUnit_DamageCancel_Swing(),
					new ActionParameterUnit_Crazy_Swing(),
					new ActionParameterUnit_Crazy_KneeBreak_Swing(),
					new ActionParameterUnit_BreakPhisicsProps(),
				};
				#endregion DefaultUnitList

				/// <summary>
				/// Has no initializer, so it stays null until data is assigned. Until then every
				/// lookup returns null and callers use their defaults.
				/// </summary>
				[DataMember]
				[DisplayName("攻撃条件パラメータ")]
				private List<ActionParameterUnitBase> ParameterUnitList;

				//攻撃タイプ
					//ここに記入したタイプ説明は、EditorのUnitパラメータの「Alias」もあわせて修正すること
					//また、ひとつでも攻撃の種類を変更したら ActionParameterUnit_XXX 全てのクラスコンストラクタに書いてある（type,"Alias"）の部分も全て修正すること
					//更に、インスペクタから設定を行っている場合があるので、その項目を全て挿げ替えること
				public enum AttackActionType
				{
					/// <summary>
					/// Zero value of the enum. The parameterless ActionParameterUnitBase
					/// constructor assigns it. Members have implicit sequential values, so
					/// inserting one renumbers every later member.
					/// </summary>
					None,
					
					Zero_Front_Swing,		//【Zero】正面振り回し
					Zero_Front_Scissors,	//【Zero】正面ハサミジョッキン
					Zero_Front_Back,		//【Zero】ハサミ振り回しながらプレイヤと距離を離す

					Zero_Back_Swing,		//【Zero】ハサミ振り回し：後方

					Short_Scissors,			//【近距離】横一回転ハサミジョッキン
					Short_Swing,			//【近距離】正面振り回し
					Short_LegCut_Scissors,	//【近距離】膝壊れ状態で足をすられると足を切断
					Short_KneeBreak_Swing,	//【近距離】膝壊れ中、プレイヤが登ろうとするのを振り回しで阻止する
					Short_KneeBreak_Scissors,	//【近距離】膝壊れ中、プレイヤが登ろうとするのを横一回転ハサミジョッキンで阻止する
					Short_PainStream,		//【近距離】結構痛そうな攻撃(短い版)

					Middle_Dash_Swing,		//【中距離】ダッシュしながら殴る
					Middle_Dash_Scissors,	//【中距離】ダッシュしながら横一回転ジョッキン
					Middle_BreakPlatform,	//【中距離】ダッシュしながら足場を殴り壊す

					Middle_PainStream,		//結構痛そうな攻撃

					Combo_Swing,			//3連攻撃

					Combo_SwingBack,		//【Combo】コンボ攻撃(後ろに下がる)

					DamageCancel_Swing,		//【DamageCancel】膝付き状態から攻撃ボタンを押して自力で起き上がると、その直後に振り回し

					Crazy_Swing,			//【Crazy】コア露出時のハサミ振り回し
					Crazy_KneeBreak_Swing,	//【Crazy】コア露出時かつ膝付き状態のハサミ振り回し

					BreakPhisicsProps,		//【物理プロップス破壊】
				}

				private object LockObj = new object();

				#region 攻撃アクション設定の追加や実行時の定義確認と警告(デバッグ関数)
				[DisplayName("【開発】デフォルトパラメータを設定")]
				[via.attribute.Action]
				public void setDefaultParameter()
				{
				}

				[DisplayName("【開発】登録されていない攻撃パラメータを追加")]
				[via.attribute.Action]
				public void addNotExistParameter()
				{
				}

				[DisplayName("【開発】不要になった攻撃パラメータを削除")]
				[via.attribute.Action]
				public void deleteUnnecessaryParameter()
				{
				}
				#endregion 攻撃アクション設定の追加や実行時の定義確認と警告(デバッグ関数)


				/// <summary>
				/// Linear search in list order. The first unit with an equal Type ends the search,
				/// so a duplicate entry further down is never reached, even when the first one is
				/// disabled.
				/// </summary>
				public ActionParameterUnitBase getActionParameterUnit(AttackActionType type)
				{
					if (ParameterUnitList == null)
					{
						return null;
					}

					foreach (var unit in ParameterUnitList)
					{
						if (unit.Type == type)
						{
							// A matching but disabled unit yields null, the same result as having
							// no unit of that type.
							return unit.IsEnable ? unit : null;
						}
					}
					return null;
				}

			}

			/// <summary>
			/// Adds the scissors engine and knee-down timing values to Base. The knee-down time
			/// range uses the same first-match lookup as the cancel damage.
			/// </summary>
			public class ScissorsBase : Base
			{
				[DataMember]
				[DisplayName("膝壊れ開始から、膝壊れ攻撃が出来る様になるまでの時間幅(基本値)")]
				private Float2 KneeDownAttackStartTimeRange = new Float2(0.5f, 1f);

				[DataMember]
				[DisplayName("膝壊れ開始から、膝壊れ攻撃が出来る様になるまでの時間幅(状態により変化)")]
				private List<KneeDownAttackStartTimeParameterUnit> KneeDownAttackStartTimeUnitList;

				/// <summary>
				/// Example: with one unit whose HPRange is (0, 0.5), an HP ratio of 0.4 returns
				/// that unit's range. Otherwise, or with a null or empty list, the base range (0.5,
				/// 1) by default is returned.
				/// </summary>
				public Float2 getKneeDownAttackStartTimeRange(IPlayerStatus playerStatus, IEm3000Status em3000Status, Em3000BattleDirective.AngerBase angerParameter)
				{
					if (KneeDownAttackStartTimeUnitList != null && KneeDownAttackStartTimeUnitList.Count > 0)
					{
						foreach (var unit in KneeDownAttackStartTimeUnitList)
						{
							if (unit.Trigger.IsMatch(playerStatus, em3000Status, angerParameter))
							{
								return unit.KneeDownAttackStartTimeRange;
							}
						}
					}
					return KneeDownAttackStartTimeRange;
				}

				[DisplayName("ハサミのエンジンの最大HP")]
				public float ScissorsHealthMax = 1000f;

				[DisplayName("プレイヤの攻撃がハサミに当たった際のダメージ")]
				public ScissorsEngineDamageUnit ScissorsEngineDamageUnit = new ScissorsEngineDamageUnit();

				[DisplayName("ハサミのエンストループ時間(sec)：ハサミが動き出すまで")]
				public float ScissorsEngineStopBeforeLoopTime = 5f;

				[DisplayName("ハサミのエンストループ時間(sec)：ハサミが動き出してから")]
				public float ScissorsEngineStopAfterLoopTime = 1f;

				[DisplayName("ハサミのエンジンのHP変動/sec：この処理では1までしか減少しない")]
				public float ScissorsHealthFluctuatePerSec = 0f;

				[DisplayName("死体袋切断ループ時間(sec)")]
				public float CuttingCorpsebagLoopTime = 3f;

				[DisplayName("ハサミvs丸鋸の組技のループ時間(sec)")]
				public float BattleOfSawLoopTime = 3f;
			}
			/// <summary>
			/// Adds the attack-type table, the default engine damage and motion speeds to Attack.
			/// Interval lookups are inherited.
			/// </summary>
			public class ScissorsAttack : Attack
			{
				[DisplayName("攻撃行動設定")]
				public AttackActionParameter AttacAction = new AttackActionParameter();

				[DataMember]
				[DisplayName("ハサミエンジンへのダメージのDefault値")]
			internal float DamageToEngineDefault = 100;

				/// <summary>
				/// Example with DamageToEngineDefault 100: an enabled unit with DamageToEngine 250
				/// returns 250, with -1 returns 100, and with 0 returns 0. A missing or disabled
				/// unit returns 100.
				/// </summary>
				public float getDamageToEngine(AttackActionParameter.AttackActionType attackType)
				{
					//デフォルトの攻撃時hp減少
					float def = DamageToEngineDefault;

					//指定された攻撃アクションがあるか？
					ActionParameterUnitBase parameter = AttacAction.getActionParameterUnit(attackType);

					if(parameter != null)
					{

						//この行動の攻撃時hp減少設定があるか
						if (!(parameter.DamageToEngine < 0))
						{
							return parameter.DamageToEngine;
						}
						else
						{
							return def;
						}
					}
					else
					{
						return def;
					}
				}


				[DisplayName("攻撃予兆のモーション再生速度")]
				[Slider(0.1f, 2f)]
				public float AttackSignMotionSpeed = 1f;

				[DisplayName("攻撃のモーション再生速度")]
				[Slider(0.1f, 2f)]
				public float AttackMotionSpeed = 1f;

				[DisplayName("攻撃中ダッシュのモーション再生速度")]
				[Slider(0.1f, 2f)]
				public float AttackDashMotionSpeed = 1f;
			}


			public class ScissorsMove : Move
			{
				/// <summary>
				/// Has no initializer and is null until data is assigned.
				/// </summary>
				[DisplayName("オーバーライド頻度(s)/距離 : x=距離 y=頻度(s) : 配列インデックスが若い程近い")]
				public Float2[] OverrideTimerByDistance;
			}

			/// <summary>
			/// Extra anger amounts used in place of the generic Attack and MissAttack when an
			/// enabled unit is flagged as a scissors attack. Both are 0 by default.
			/// </summary>
			public class ScissorsAnger : Em3000BattleDirective.AngerBase
			{
				[DisplayName("ハサミジョッキン攻撃をした時")]
				public float ScissorsAttack = 0f;

				[DisplayName("ハサミジョッキン攻撃が外れた時")]
				public float ScissorsAttackMiss = 0f;
			}
		}

		#endregion 変数
	}
}
