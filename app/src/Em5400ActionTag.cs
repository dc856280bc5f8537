/*
 * Names the Em5400 actions as hashes and binds each one to a motion group in a basic animation
 * controller. The static fields are computed on first use of the class, before
 * registerToBasicAnimationController can run. That method hands each tag with its group from
 * MotionGroupIDList.em5400 to the controller. The registration call decides the kind of each
 * action; the tag values alone carry no kind.
 */
namespace app
{
	/// <summary>
	/// Action tags of Em5400, one for each of its motion groups and named like them. Each value is
	/// makeHash of its name, so a tag matches by its name string.
	/// </summary>
	public class Em5400ActionTag
	{
		/// <summary>
		/// Renaming a field without its string, or changing the string without the field, breaks
		/// the match between a tag and its name string.
		/// </summary>
		public static readonly uint Appear = MotionDelegate.makeHash( "Appear" );
		public static readonly uint Attack = MotionDelegate.makeHash( "Attack" );
		public static readonly uint AttackRear = MotionDelegate.makeHash( "AttackRear" );
		public static readonly uint AttackRearGround = MotionDelegate.makeHash( "AttackRearGround" );
		public static readonly uint AttackStrike = MotionDelegate.makeHash( "AttackStrike" );
		public static readonly uint DamageLGround = MotionDelegate.makeHash( "DamageLGround" );
		public static readonly uint DamageSFly = MotionDelegate.makeHash( "DamageSFly" );
		public static readonly uint DamageSFlyL = MotionDelegate.makeHash( "DamageSFlyL" );
		public static readonly uint DamageSFlyR = MotionDelegate.makeHash( "DamageSFlyR" );
		public static readonly uint DamageSGround = MotionDelegate.makeHash( "DamageSGround" );
		public static readonly uint DisperseDead = MotionDelegate.makeHash( "DisperseDead" );
		public static readonly uint FallDead = MotionDelegate.makeHash( "FallDead" );
		public static readonly uint FlyIdle = MotionDelegate.makeHash( "FlyIdle" );
		public static readonly uint FlyToGround = MotionDelegate.makeHash( "FlyToGround" );
		public static readonly uint Generate = MotionDelegate.makeHash( "Generate" );
		public static readonly uint GenerateL = MotionDelegate.makeHash( "GenerateL" );
		public static readonly uint GenerateM = MotionDelegate.makeHash( "GenerateM" );
		public static readonly uint GenerateS = MotionDelegate.makeHash( "GenerateS" );
		public static readonly uint GrappleToAttack = MotionDelegate.makeHash( "GrappleToAttack" );
		public static readonly uint GroundDead = MotionDelegate.makeHash( "GroundDead" );
		public static readonly uint GroundIdle = MotionDelegate.makeHash( "GroundIdle" );
		public static readonly uint GroundIdleVer1 = MotionDelegate.makeHash( "GroundIdleVer1" );
		public static readonly uint GroundToFly = MotionDelegate.makeHash( "GroundToFly" );
		public static readonly uint MenaceGround = MotionDelegate.makeHash( "MenaceGround" );
		public static readonly uint MenaceHovering = MotionDelegate.makeHash( "MenaceHovering" );
		public static readonly uint Move = MotionDelegate.makeHash( "Move" );
		public static readonly uint MoveGround = MotionDelegate.makeHash( "MoveGround" );
		public static readonly uint MoveHovering = MotionDelegate.makeHash( "MoveHovering" );
		public static readonly uint Turn_Left = MotionDelegate.makeHash( "Turn_Left" );
		public static readonly uint Turn_Right = MotionDelegate.makeHash( "Turn_Right" );

		/// <summary>
		/// Binds each tag to its motion group: the strikes and the grab as attacks, the moves as
		/// normal moves, everything else as idle actions.
		/// </summary>
		static public void registerToBasicAnimationController( BasicAnimationController bac )
		{
			//攻撃系
			bac.registerAttackAction( Attack, MotionGroupIDList.em5400.Attack );
			// All thirty tags are registered once each: five attack, three move and twenty-two
			// idle. A new tag needs its own line here to get a motion group.
			bac.registerAttackAction( AttackRear, MotionGroupIDList.em5400.AttackRear );
			bac.registerAttackAction( AttackRearGround, MotionGroupIDList.em5400.AttackRearGround );
			bac.registerAttackAction( AttackStrike, MotionGroupIDList.em5400.AttackStrike );
			bac.registerAttackAction( GrappleToAttack, MotionGroupIDList.em5400.GrappleToAttack );
			//移動系
			bac.registerNormalMoveAction( Move, MotionGroupIDList.em5400.Move, MotionGroupIDList.em5400.Move );
			// Each move passes the same group as both group arguments, so both group parameters of
			// registerNormalMoveAction receive one motion group per move.
			bac.registerNormalMoveAction( MoveHovering, MotionGroupIDList.em5400.MoveHovering, MotionGroupIDList.em5400.MoveHovering );
			bac.registerNormalMoveAction( MoveGround, MotionGroupIDList.em5400.MoveGround, MotionGroupIDList.em5400.MoveGround );
			//待機系
			bac.registerIdleAction( FlyIdle, MotionGroupIDList.em5400.FlyIdle );
			bac.registerIdleAction( GroundIdle, MotionGroupIDList.em5400.GroundIdle );
			bac.registerIdleAction( GroundIdleVer1, MotionGroupIDList.em5400.GroundIdleVer1 );
			// The turns are bound as idle actions, not moves, so they go through
			// registerIdleAction with a single group.
			bac.registerIdleAction( Turn_Left, MotionGroupIDList.em5400.Turn_Left );
			bac.registerIdleAction( Turn_Right, MotionGroupIDList.em5400.Turn_Right );
			// The fly-to-ground and ground-to-fly transitions are idle actions too, each with its
			// own group, not shared with FlyIdle or GroundIdle.
			bac.registerIdleAction( FlyToGround, MotionGroupIDList.em5400.FlyToGround );
			bac.registerIdleAction( GroundToFly, MotionGroupIDList.em5400.GroundToFly );
			// MenaceHovering and MenaceGround follow the same hovering and ground split as the
			// moves.
			bac.registerIdleAction( MenaceHovering, MotionGroupIDList.em5400.MenaceHovering );
			bac.registerIdleAction( MenaceGround, MotionGroupIDList.em5400.MenaceGround );
			//出現系
			bac.registerIdleAction( Appear, MotionGroupIDList.em5400.Appear );
			// Generate and its S, M and L forms each bind to a separate group through their own
			// tags.
			bac.registerIdleAction( Generate, MotionGroupIDList.em5400.Generate );
			bac.registerIdleAction( GenerateS, MotionGroupIDList.em5400.GenerateS );
			bac.registerIdleAction( GenerateM, MotionGroupIDList.em5400.GenerateM );
			bac.registerIdleAction( GenerateL, MotionGroupIDList.em5400.GenerateL );
			//被ダメ・死亡
			bac.registerIdleAction( DamageSFly, MotionGroupIDList.em5400.DamageSFly );
			bac.registerIdleAction( DamageSFlyL, MotionGroupIDList.em5400.DamageSFlyL );
			bac.registerIdleAction( DamageSFlyR, MotionGroupIDList.em5400.DamageSFlyR );
			bac.registerIdleAction( DamageSGround, MotionGroupIDList.em5400.DamageSGround );
			bac.registerIdleAction( DamageLGround, MotionGroupIDList.em5400.DamageLGround );
			// The three deaths, FallDead, GroundDead and DisperseDead, are plain idle actions
			// here; no death-specific registration is used.
			bac.registerIdleAction( FallDead, MotionGroupIDList.em5400.FallDead );
			bac.registerIdleAction( GroundDead, MotionGroupIDList.em5400.GroundDead );
			bac.registerIdleAction( DisperseDead, MotionGroupIDList.em5400.DisperseDead );
		}
	}
}
