namespace app
{
	/// <summary>
	/// 待機 that plays the "Idle" tag by requestEasyAction and lets any action follow
	/// (Em5510, Em5520, Em5540, Em5552, Em5570). Each family's Idle gives its ID.
	/// </summary>
	public abstract class EnemyEasyIdle : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Idle");

		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}

	/// <summary>
	/// 死亡 that plays the "Dead" tag once; the death is finished when the motion has played
	/// through, and nothing may follow (Em5510, Em5520, Em5552, Em5570). Each family's Dead gives its ID.
	/// </summary>
	public abstract class EnemyEasyDead : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Dead");

		public override int Category { get { return 3; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					enemyActionController.finishDead(true, true);
				}
			};
		}
	}

	/// <summary>
	/// 被ダメージ that plays the "Damage" tag once (Em5510, Em5520, Em5540, Em5552, Em5570). Each family's Damage
	/// gives its ID.
	/// </summary>
	public abstract class EnemyEasyDamage : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Damage");

		public override int Category { get { return 3; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}

	/// <summary>
	/// 攻撃 that plays the "Attack" tag once (Em5540, Em5552). Each family's Attack gives its ID.
	/// </summary>
	public abstract class EnemyEasyAttack : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Attack");

		public override int Category { get { return 2; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}

	/// <summary>
	/// Standing wait that, with a target, turns on the spot toward it once it lies more than
	/// 45 degrees off the facing ("IdleTurn", then back to "Idle"); any action may follow
	/// (Em4000, Em4100, Em4200). Each family's Idle gives its ID.
	/// </summary>
	public abstract class EnemyTurnIdle : EnemyCommandActionBase
	{
		private const float TurnStartAngle = 45.0f;

		public static readonly uint TagIdle = MotionDelegate.makeHash("Idle");
		public static readonly uint TagIdleTurn = MotionDelegate.makeHash("IdleTurn");

		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			// A goal's request naming a variant (Em4000/Em4200 Idle goals: 0, or 1 for a lost target) takes over the
			// idle already playing under the controller's default code (variant -1), so the goal sees its own code.
			RequestParam.IsPlayingThrough = actionCode.Type != -1;
			return requestEasyAction(isTargetAside() ? TagIdleTurn : TagIdle);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(TagIdle);
			param.Hashes.Add(TagIdleTurn);
			param.Run = (arg) =>
			{
				if (arg.TagHash == TagIdleTurn)
				{
					updateHoming();
					if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						requestEasyAction(TagIdle);
					}
				}
				else if (isTargetAside())
				{
					requestEasyAction(TagIdleTurn);
				}
			};
		}

		private bool isTargetAside()
		{
			if (enemyThink.Target == null)
			{
				return false;
			}
			float angle = MathEx.xzAngleDeg(enemyThink.Target.Transform.Position - Owner.Transform.Position) - MathEx.xzAngleDeg(Owner.Transform.AxisZ);
			return via.math.abs(MathEx.normalizeDeg(angle)) > TurnStartAngle;
		}
	}
}
