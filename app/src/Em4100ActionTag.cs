/*
 * Each motion tag name here becomes a uint hash through MotionDelegate.makeHash. The action
 * classes use these hashes both to request a motion and to register Enter, Run and Exit handlers.
 * registerToBasicAnimationController then binds each hash to its motion group on a
 * BasicAnimationController, using one of four kinds of registration: a normal move with two group
 * IDs, idle, attack, or a pivot turn with a left group and a right group. Every hash declared here
 * is passed to one registration call. C# runs the static field initializers before this class's
 * static method runs, so every hash is filled in by the time registration uses it.
 */
using via.motion;
using app.Command;
using via.behaviortree;

namespace app
{
	/// <summary>
	/// モーションタグのハッシュ一覧
	/// </summary>
	public class Em4100ActionTag
	{
		/// <summary>
		/// Motion tag hashes are worked out once, when the class is first used. Each string must
		/// match the tag name on the motion, or the handlers never fire.
		/// </summary>
		public static readonly uint AppearWallFast2 = app.MotionDelegate.makeHash("AppearWallFast2");
		/// <summary>
		/// Handlers tell tags apart only by comparing the uint hash. Adding a tag therefore takes
		/// both a field here and a matching registration call below.
		/// </summary>
		public static readonly uint IdleTurn = app.MotionDelegate.makeHash("IdleTurn");
		/// <summary>
		/// Damage is registered as an idle action, like the other hit reactions below.
		/// </summary>
		public static readonly uint Damage = app.MotionDelegate.makeHash("Damage");
		/// <summary>
		/// Climb code requests this tag and registers handlers for it. Renaming it breaks both
		/// unless the motion tag is renamed too.
		/// </summary>
		public static readonly uint Climb = app.MotionDelegate.makeHash("Climb");
		/// <summary>
		/// StandupForDamage has its own group, apart from Standup, and both are idle registrations.
		/// </summary>
		public static readonly uint StandupForDamage = app.MotionDelegate.makeHash("StandupForDamage");
		public static readonly uint SlipFire = app.MotionDelegate.makeHash("SlipFire");
		/// <summary>
		/// One hash covers both turn directions, because registerPivotTurnAction takes the left
		/// group and the right group under this single tag.
		/// </summary>
		public static readonly uint PivotTurn = app.MotionDelegate.makeHash("PivotTurn");
		/// <summary>
		/// The Strike tags are all attack registrations except StrikeGuard, which is registered as
		/// idle.
		/// </summary>
		public static readonly uint StrikeDash = app.MotionDelegate.makeHash("StrikeDash");
		public static readonly uint WallBackToWall = app.MotionDelegate.makeHash("WallBackToWall");
		public static readonly uint WalkAroundEnd = app.MotionDelegate.makeHash("WalkAroundEnd");
		public static readonly uint AppearPierR = app.MotionDelegate.makeHash("AppearPierR");
		public static readonly uint WallAttackStart = app.MotionDelegate.makeHash("WallAttackStart");
		public static readonly uint DamageForDown = app.MotionDelegate.makeHash("DamageForDown");
		/// <summary>
		/// WalkAround, WalkAroundLoop and WalkAroundEnd are three separate tags, each with its own
		/// group.
		/// </summary>
		public static readonly uint WalkAround = app.MotionDelegate.makeHash("WalkAround");
		public static readonly uint BlownAwayForDown = app.MotionDelegate.makeHash("BlownAwayForDown");
		public static readonly uint Threat = app.MotionDelegate.makeHash("Threat");
		public static readonly uint Landing = app.MotionDelegate.makeHash("Landing");
		public static readonly uint Jog = app.MotionDelegate.makeHash("Jog");
		public static readonly uint StrikeBackblow = app.MotionDelegate.makeHash("StrikeBackblow");
		public static readonly uint WalkBackstepEnd = app.MotionDelegate.makeHash("WalkBackstepEnd");
		/// <summary>
		/// StrikeLongJump has its own group, apart from StrikeJump.
		/// </summary>
		public static readonly uint StrikeLongJump = app.MotionDelegate.makeHash("StrikeLongJump");
		/// <summary>
		/// Used as both the request tag and the handler tag in AroundFlewover, so one hash serves
		/// the whole action.
		/// </summary>
		public static readonly uint AroundFlewover = app.MotionDelegate.makeHash("AroundFlewover");
		/// <summary>
		/// The acid slip tags come in stand and face-down variants, each with an End tag. All of
		/// them are idle registrations.
		/// </summary>
		public static readonly uint SlipAcidStandEnd = app.MotionDelegate.makeHash("SlipAcidStandEnd");
		public static readonly uint Walk = app.MotionDelegate.makeHash("Walk");
		public static readonly uint WallAttackEnd = app.MotionDelegate.makeHash("WallAttackEnd");
		public static readonly uint DamageBlownAwayEnd = app.MotionDelegate.makeHash("DamageBlownAwayEnd");
		public static readonly uint WallToGround = app.MotionDelegate.makeHash("WallToGround");
		public static readonly uint DeadForDown = app.MotionDelegate.makeHash("DeadForDown");
		public static readonly uint DeadlyIntercept = app.MotionDelegate.makeHash("DeadlyIntercept");
		public static readonly uint WarpEnd = app.MotionDelegate.makeHash("WarpEnd");
		/// <summary>
		/// Anger.request passes this hash to requestEasyAction, and Anger.registerProcess adds the
		/// same hash to param.Hashes.
		/// </summary>
		public static readonly uint Anger = app.MotionDelegate.makeHash("Anger");
		public static readonly uint AppearCeilingFast = app.MotionDelegate.makeHash("AppearCeilingFast");
		public static readonly uint DamageBlownAwayStart = app.MotionDelegate.makeHash("DamageBlownAwayStart");
		public static readonly uint AppearWallLeftLoop = app.MotionDelegate.makeHash("AppearWallLeftLoop");
		/// <summary>
		/// DodgeStart and DodgeEnd are two tags for one action. Dodge tells them apart by comparing
		/// arg.TagHash.
		/// </summary>
		public static readonly uint DodgeEnd = app.MotionDelegate.makeHash("DodgeEnd");
		public static readonly uint AppearWallRightLoop = app.MotionDelegate.makeHash("AppearWallRightLoop");
		public static readonly uint StepLeftEnd = app.MotionDelegate.makeHash("StepLeftEnd");
		/// <summary>
		/// WarpStart and WarpEnd are separate tags, both registered as idle.
		/// </summary>
		public static readonly uint WarpStart = app.MotionDelegate.makeHash("WarpStart");
		public static readonly uint WallAttackLanding = app.MotionDelegate.makeHash("WallAttackLanding");
		public static readonly uint WallToWall = app.MotionDelegate.makeHash("WallToWall");
		public static readonly uint AppearCeiling = app.MotionDelegate.makeHash("AppearCeiling");
		public static readonly uint StepRightEnd = app.MotionDelegate.makeHash("StepRightEnd");
		public static readonly uint StrikeScratch = app.MotionDelegate.makeHash("StrikeScratch");
		/// <summary>
		/// SuspendToFloor and ResumeFromFloor each back a single action and are registered as idle
		/// actions, not attacks.
		/// </summary>
		public static readonly uint SuspendToFloor = app.MotionDelegate.makeHash("SuspendToFloor");
		public static readonly uint ResumeFromFloor = app.MotionDelegate.makeHash("ResumeFromFloor");
		public static readonly uint StepLeft = app.MotionDelegate.makeHash("StepLeft");
		public static readonly uint DeadBlownAwayEnd = app.MotionDelegate.makeHash("DeadBlownAwayEnd");
		public static readonly uint DodgeStart = app.MotionDelegate.makeHash("DodgeStart");
		public static readonly uint WalkAroundLoop = app.MotionDelegate.makeHash("WalkAroundLoop");
		public static readonly uint Falling = app.MotionDelegate.makeHash("Falling");
		public static readonly uint StrikeGuardStart = app.MotionDelegate.makeHash("StrikeGuardStart");
		public static readonly uint AppearSummon = app.MotionDelegate.makeHash("AppearSummon");
		public static readonly uint SlipAcidDownFaceDown = app.MotionDelegate.makeHash("SlipAcidDownFaceDown");
		public static readonly uint Standup = app.MotionDelegate.makeHash("Standup");
		public static readonly uint StepRight = app.MotionDelegate.makeHash("StepRight");
		public static readonly uint WalkBackstepStart = app.MotionDelegate.makeHash("WalkBackstepStart");
		public static readonly uint StrikeGuard = app.MotionDelegate.makeHash("StrikeGuard");
		public static readonly uint StrikeGuardEnd = app.MotionDelegate.makeHash("StrikeGuardEnd");
		public static readonly uint SlipAcidDownFaceDownEnd = app.MotionDelegate.makeHash("SlipAcidDownFaceDownEnd");
		public static readonly uint Dead = app.MotionDelegate.makeHash("Dead");
		/// <summary>
		/// JogToClimbPoint is a normal move registration, not an idle one like Climb.
		/// </summary>
		public static readonly uint JogToClimbPoint = app.MotionDelegate.makeHash("JogToClimbPoint");
		public static readonly uint DamageCancelMoveFaceDown = app.MotionDelegate.makeHash("DamageCancelMoveFaceDown");
		/// <summary>
		/// StartingEnd pairs with StartingStart below, and both are idle registrations.
		/// </summary>
		public static readonly uint StartingEnd = app.MotionDelegate.makeHash("StartingEnd");
		/// <summary>
		/// Used by Notice for both the request and the handler registration.
		/// </summary>
		public static readonly uint Notice = app.MotionDelegate.makeHash("Notice");
		public static readonly uint StartingStart = app.MotionDelegate.makeHash("StartingStart");
		public static readonly uint StrikeJump = app.MotionDelegate.makeHash("StrikeJump");
		public static readonly uint DamageCancelMove = app.MotionDelegate.makeHash("DamageCancelMove");
		public static readonly uint AppearWallFast1 = app.MotionDelegate.makeHash("AppearWallFast1");
		public static readonly uint ChanceCounterStandup = app.MotionDelegate.makeHash("ChanceCounterStandup");
		public static readonly uint Idle = app.MotionDelegate.makeHash("Idle");
		public static readonly uint DeadBlownAwayStart = app.MotionDelegate.makeHash("DeadBlownAwayStart");
		public static readonly uint DamageCancelStrike = app.MotionDelegate.makeHash("DamageCancelStrike");
		public static readonly uint AppearPierL = app.MotionDelegate.makeHash("AppearPierL");
		public static readonly uint SlipAcidStand = app.MotionDelegate.makeHash("SlipAcidStand");
		/// <summary>
		/// ChanceCounter and ChanceCounterStandup are two separate idle tags.
		/// </summary>
		public static readonly uint ChanceCounter = app.MotionDelegate.makeHash("ChanceCounter");

        /// <summary>
	    /// 歩く系
        /// </summary>
		/// <param name="bac">Bac.</param>
	    public static void registerToBasicAnimationController(BasicAnimationController bac)
	    {
		    // Move actions take two group IDs. Here both are the same group, so the two slots play
		    // the same motion.
		    bac.registerNormalMoveAction(Walk, app.MotionGroupIDList.em4100.Walk, app.MotionGroupIDList.em4100.Walk);
		    // The first group argument is passed again as the second, as with Walk. A different
		    // group in the third argument would give the second move slot another motion.
		    bac.registerNormalMoveAction(Jog, app.MotionGroupIDList.em4100.Jog, app.MotionGroupIDList.em4100.Jog);
		    // The run toward a climb point has its own move group, apart from Jog.
		    bac.registerNormalMoveAction(JogToClimbPoint, app.MotionGroupIDList.em4100.JogToClimbPoint, app.MotionGroupIDList.em4100.JogToClimbPoint);
		    
		    // An idle registration takes a single group ID, unlike the move registrations above,
		    // which take two.
		    bac.registerIdleAction(Idle, app.MotionGroupIDList.em4100.Idle);
		    bac.registerIdleAction(IdleTurn, app.MotionGroupIDList.em4100.IdleTurn);

		    // Registration kind is chosen per tag and does not follow the comment groups. The
		    // death motions are registered as attacks, but DeadForDown as idle.
		    bac.registerAttackAction(Dead, app.MotionGroupIDList.em4100.Dead);
		    // The start and end halves of the blown-away death are both attack registrations,
		    // matching Dead.
		    bac.registerAttackAction(DeadBlownAwayStart, app.MotionGroupIDList.em4100.DeadBlownAwayStart);
		    bac.registerAttackAction(DeadBlownAwayEnd, app.MotionGroupIDList.em4100.DeadBlownAwayEnd);
		    bac.registerIdleAction(DeadForDown, app.MotionGroupIDList.em4100.DeadForDown);

		    // 攻撃
		    bac.registerAttackAction(StrikeScratch, app.MotionGroupIDList.em4100.StrikeScratch);
		    // StrikeJump and StrikeLongJump use separate groups even though their names differ
		    // only by Long.
		    bac.registerAttackAction(StrikeJump, app.MotionGroupIDList.em4100.StrikeJump);
		    bac.registerAttackAction(StrikeLongJump, app.MotionGroupIDList.em4100.StrikeLongJump);
		    bac.registerAttackAction(StrikeDash, app.MotionGroupIDList.em4100.StrikeDash);
		    bac.registerAttackAction(StrikeBackblow, app.MotionGroupIDList.em4100.StrikeBackblow);

		    // 滑る
		    bac.registerIdleAction(SlipFire, app.MotionGroupIDList.em4100.SlipFire);
		    // The stand, face-down and End variants each get their own group, so the motion data
		    // must have each of them.
		    bac.registerIdleAction(SlipAcidStand, app.MotionGroupIDList.em4100.SlipAcidStand);
		    bac.registerIdleAction(SlipAcidStandEnd, app.MotionGroupIDList.em4100.SlipAcidStandEnd);
		    bac.registerIdleAction(SlipAcidDownFaceDown, app.MotionGroupIDList.em4100.SlipAcidDownFaceDown);
		    bac.registerIdleAction(SlipAcidDownFaceDownEnd, app.MotionGroupIDList.em4100.SlipAcidDownFaceDownEnd);

		    // ダメージ
		    bac.registerAttackAction(DamageCancelStrike, app.MotionGroupIDList.em4100.DamageCancelStrike);
		    // DamageCancelStrike uses an attack registration, while the two DamageCancelMove tags
		    // that follow use idle.
		    bac.registerIdleAction(DamageCancelMove, app.MotionGroupIDList.em4100.DamageCancelMove);
		    bac.registerIdleAction(DamageCancelMoveFaceDown, app.MotionGroupIDList.em4100.DamageCancelMoveFaceDown);
	
		    // 威嚇動作
		    bac.registerAttackAction(Threat, app.MotionGroupIDList.em4100.Threat);
		    // Anger is idle here although Threat, in the same group of calls, is an attack. The
		    // Anger action first eases out the damage layer and then requests this tag.
		    bac.registerIdleAction(Anger, app.MotionGroupIDList.em4100.Anger);

		    // 出現系モーション
		    bac.registerIdleAction(AppearCeiling, app.MotionGroupIDList.em4100.AppearCeiling);
		    // Each appear variant is a separate idle tag with its own group. The fast and loop
		    // versions are not derived from a base tag.
		    bac.registerIdleAction(AppearCeilingFast, app.MotionGroupIDList.em4100.AppearCeilingFast);
		    bac.registerIdleAction(AppearWallFast1, app.MotionGroupIDList.em4100.AppearWallFast1);
		    bac.registerIdleAction(AppearWallFast2, app.MotionGroupIDList.em4100.AppearWallFast2);
		    bac.registerIdleAction(AppearPierL, app.MotionGroupIDList.em4100.AppearPierL);
		    bac.registerIdleAction(AppearPierR, app.MotionGroupIDList.em4100.AppearPierR);
		    bac.registerIdleAction(AppearWallLeftLoop, app.MotionGroupIDList.em4100.AppearWallLeftLoop);
		    bac.registerIdleAction(AppearWallRightLoop, app.MotionGroupIDList.em4100.AppearWallRightLoop);
		    bac.registerIdleAction(AppearSummon, app.MotionGroupIDList.em4100.AppearSummon);

		    // やられモーション
		    bac.registerIdleAction(BlownAwayForDown, app.MotionGroupIDList.em4100.BlownAwayForDown);
		    // Damage and DamageForDown use separate groups.
		    bac.registerIdleAction(Damage, app.MotionGroupIDList.em4100.Damage);
		    bac.registerIdleAction(DamageForDown, app.MotionGroupIDList.em4100.DamageForDown);
		    // The tag name and the group name differ here: DamageBlownAwayStart plays the
		    // DamageBlownAway group.
		    bac.registerIdleAction(DamageBlownAwayStart, app.MotionGroupIDList.em4100.DamageBlownAway);
		    bac.registerIdleAction(DamageBlownAwayEnd, app.MotionGroupIDList.em4100.DamageBlownAwayEnd);
		    // Standup and StandupForDamage use separate groups, and both are idle.
		    bac.registerIdleAction(Standup, app.MotionGroupIDList.em4100.Standup);
		    bac.registerIdleAction(StandupForDamage, app.MotionGroupIDList.em4100.StandupForDamage);
		    bac.registerIdleAction(DeadlyIntercept, app.MotionGroupIDList.em4100.DeadlyIntercept);
		    // Falling and Landing are separate idle tags, so the move from falling to landing
		    // takes two requests.
		    bac.registerIdleAction(Falling, app.MotionGroupIDList.em4100.Falling);
		    bac.registerIdleAction(Landing, app.MotionGroupIDList.em4100.Landing);

		    // 回避行動
		    bac.registerAttackAction(DodgeStart, app.MotionGroupIDList.em4100.DodgeStart);
		    // DodgeEnd uses an attack registration, like DodgeStart, so both halves of the dodge
		    // are registered the same way.
		    bac.registerAttackAction(DodgeEnd, app.MotionGroupIDList.em4100.DodgeEnd);
		    // Pivot turn takes a separate left group and right group under a single tag.
		    bac.registerPivotTurnAction(PivotTurn, app.MotionGroupIDList.em4100.PivotTurn_Left, app.MotionGroupIDList.em4100.PivotTurn_Right);

		    // StrikeGuard is idle while its Start and End tags are attacks, so the three guard
		    // tags do not share one registration kind.
		    bac.registerIdleAction(StrikeGuard, app.MotionGroupIDList.em4100.StrikeGuard);
		    bac.registerAttackAction(StrikeGuardStart, app.MotionGroupIDList.em4100.StrikeGuardStart);
		    bac.registerAttackAction(StrikeGuardEnd, app.MotionGroupIDList.em4100.StrikeGuardEnd);

		    // 壁登り
		    bac.registerAttackAction(WallAttackStart, app.MotionGroupIDList.em4100.WallAttackStart);
		    // Every wall tag in this group is an attack registration, including WallAttackLanding.
		    bac.registerAttackAction(WallAttackEnd, app.MotionGroupIDList.em4100.WallAttackEnd);
		    bac.registerAttackAction(WallAttackLanding, app.MotionGroupIDList.em4100.WallAttackLanding);
		    bac.registerAttackAction(WallToWall, app.MotionGroupIDList.em4100.WallToWall);
		    bac.registerAttackAction(WallToGround, app.MotionGroupIDList.em4100.WallToGround);
		    bac.registerAttackAction(WallBackToWall, app.MotionGroupIDList.em4100.WallBackToWall);
		    
		    // The step tags are idle registrations, with separate left and right tags and an End
		    // tag for each.
		    bac.registerIdleAction(StepLeft, app.MotionGroupIDList.em4100.StepLeft);
		    bac.registerIdleAction(StepLeftEnd, app.MotionGroupIDList.em4100.StepLeftEnd);
		    bac.registerIdleAction(StepRight, app.MotionGroupIDList.em4100.StepRight);
		    bac.registerIdleAction(StepRightEnd, app.MotionGroupIDList.em4100.StepRightEnd);

		    // ChanceCounterStandup has its own group, apart from Standup and StandupForDamage.
		    bac.registerIdleAction(ChanceCounter, app.MotionGroupIDList.em4100.ChanceCounter);
		    bac.registerIdleAction(ChanceCounterStandup, app.MotionGroupIDList.em4100.ChanceCounterStandup);
		    
		    // Climb uses an idle registration. Its variation comes from the motion variable set in
		    // Climb.request.
		    bac.registerIdleAction(Climb, app.MotionGroupIDList.em4100.Climb);
		    // The tags for hanging from the floor and returning from it must be registered, or
		    // Suspend and Resume have no motion.
		    bac.registerIdleAction(SuspendToFloor, app.MotionGroupIDList.em4100.SuspendToFloor);
		    // ResumeFromFloor is registered as its own idle tag with its own group.
		    bac.registerIdleAction(ResumeFromFloor, app.MotionGroupIDList.em4100.ResumeFromFloor);

		    // Both warp tags are idle registrations with their own groups.
		    bac.registerIdleAction(WarpStart, app.MotionGroupIDList.em4100.WarpStart);
		    bac.registerIdleAction(WarpEnd, app.MotionGroupIDList.em4100.WarpEnd);
		    // AroundFlewover is an idle registration, unlike the WalkAround group below, which are
		    // attacks.
		    bac.registerIdleAction(AroundFlewover, app.MotionGroupIDList.em4100.AroundFlewover);

		    // The three WalkAround tags are attacks, unlike AroundFlewover just above.
		    bac.registerAttackAction(WalkAround, app.MotionGroupIDList.em4100.WalkAround);
		    bac.registerAttackAction(WalkAroundLoop, app.MotionGroupIDList.em4100.WalkAroundLoop);
		    bac.registerAttackAction(WalkAroundEnd, app.MotionGroupIDList.em4100.WalkAroundEnd);
	
		    // The backstep pair are attack registrations, each with its own group.
		    bac.registerAttackAction(WalkBackstepStart, app.MotionGroupIDList.em4100.WalkBackstepStart);
		    bac.registerAttackAction(WalkBackstepEnd, app.MotionGroupIDList.em4100.WalkBackstepEnd);

            // The starting pair are idle registrations with separate groups.
            bac.registerIdleAction(StartingStart, app.MotionGroupIDList.em4100.StartingStart);
            bac.registerIdleAction(StartingEnd, app.MotionGroupIDList.em4100.StartingEnd);

		    // Notice is registered last. Order does not matter here, because each call names its
		    // own tag.
		    bac.registerIdleAction(Notice, app.MotionGroupIDList.em4100.Notice);
	    }
	}
}
