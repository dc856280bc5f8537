/*
 * Issues one of this enemy's single-hit attacks. request turns the numeric attack type into a
 * motion tag and asks the base action to play it. start picks the matching condition parameters
 * from the current directive. The handler set up in registerProcess then applies homing and
 * forward stepping while any of those tags plays. Type values are compared as ints against
 * ActionCode.Type, so the enum numbers, both switches and the registered tag list must stay in
 * step.
 */
using System;
using via;
using app.Command;


namespace app.Em3600.Action
{
	public class Attack : Base
	{
		/// <summary>
		/// Attack variants selected by ActionCode.Type; as start shows, values 0–15 read their
		/// condition parameters from the directive's NormalModeParam and 16–22 from LastModeParam.
		/// </summary>
		public enum Type
		{
			LPunchL         = 0,
			LPunchR         = 1,
			LPunchDown      = 2,
			LPunchWalk      = 3,
			LUpper          = 4,
			LBackSwing      = 5,
			RPunchL         = 6,
			RPunchR         = 7,
			RPunchDown      = 8,
			RPunchWalk      = 9,
			RUpper          = 10,
			RBackSwing      = 11,
			BPunchL         = 12,
			BPunchR         = 13,
			BPunchF         = 14,
			BPunchB         = 15,
			
			LPunchLFourLeg  = 16,
			LPunchRFourLeg  = 17,
			LPunchDownFourLeg = 18,
			RPunchLFourLeg  = 19,
			RPunchRFourLeg  = 20,
			RPunchDownFourLeg = 21,
			BUpperStandUp   = 22,
		}


		/// <summary>
		/// Fixed identifier returned to the base class; Attack shares Category 2 with ComboAttack
		/// but has its own ID.
		/// </summary>
		public override int Category
		{
			get
			{
				return 2;
			}
		}


		public override int ID
		{
			get
			{
				return 14;
			}
		}


		public override uint commandID
		{
			get
			{
				return CommonID.Attack;
			}
		}


		public override bool request( ActionCode actionCode )
		{
			// Clears strike marks left from earlier attacks before this request is made.
			MyAction.clearStrikeMarked();
			// Every variant shares these movement settings; only TagHash is chosen per type below.
			var p = new CommandAction.RequestActionParam()
			{
				CommandID = commandID,
				MoveAngle = 0,
				RotateSpeed = 200,
				RootAngle = 0,
				IsPlayingThrough = false
			};

			// The tag names do not all mirror the enum names: LPunchL plays LPunch and RPunchR
			// plays RPunch. An out-of-range type falls back to LPunch, so Type 23 requests the
			// same motion as Type 0.
			switch( actionCode.Type )
			{
				case (int)Type.LPunchL        :	p.TagHash = Em3600ActionTag.LPunch; break;
				case (int)Type.LPunchR        :	p.TagHash = Em3600ActionTag.LPunchR; break;
				case (int)Type.LPunchDown     :	p.TagHash = Em3600ActionTag.LPunchDown; break;
				case (int)Type.LPunchWalk     :	p.TagHash = Em3600ActionTag.LPunchWalk; break;
				case (int)Type.LUpper         :	p.TagHash = Em3600ActionTag.LUpper; break;
				case (int)Type.LBackSwing     :	p.TagHash = Em3600ActionTag.LBackSwing; break;
				case (int)Type.RPunchL        :	p.TagHash = Em3600ActionTag.RPunchL; break;
				case (int)Type.RPunchR        :	p.TagHash = Em3600ActionTag.RPunch; break;
				case (int)Type.RPunchDown     :	p.TagHash = Em3600ActionTag.RPunchDown; break;
				case (int)Type.RPunchWalk     :	p.TagHash = Em3600ActionTag.RPunchWalk; break;
				case (int)Type.RUpper         :	p.TagHash = Em3600ActionTag.RUpper; break;
				case (int)Type.RBackSwing     :	p.TagHash = Em3600ActionTag.RBackSwing; break;
				case (int)Type.BPunchL        :	p.TagHash = Em3600ActionTag.BPunchL; break;
				case (int)Type.BPunchR        :	p.TagHash = Em3600ActionTag.BPunchR; break;
				case (int)Type.BPunchF        :	p.TagHash = Em3600ActionTag.BPunchF; break;
				case (int)Type.BPunchB        :	p.TagHash = Em3600ActionTag.BPunchB; break;
				case (int)Type.LPunchLFourLeg :	p.TagHash = Em3600ActionTag.LPunchLFourLeg; break;
				case (int)Type.LPunchRFourLeg :	p.TagHash = Em3600ActionTag.LPunchRFourLeg; break;
				case (int)Type.LPunchDownFourLeg :	p.TagHash = Em3600ActionTag.LPunchDownFourLeg; break;
				case (int)Type.RPunchLFourLeg :	p.TagHash = Em3600ActionTag.RPunchLFourLeg; break;
				case (int)Type.RPunchRFourLeg :	p.TagHash = Em3600ActionTag.RPunchRFourLeg; break;
				case (int)Type.RPunchDownFourLeg :	p.TagHash = Em3600ActionTag.RPunchDownFourLeg; break;
				case (int)Type.BUpperStandUp  :	p.TagHash = Em3600ActionTag.BUpperStandUp; break;
				default                       :	p.TagHash = Em3600ActionTag.LPunch; break;
			}

			// Stored before requestAction is called, and that call's result is returned as the
			// outcome of the request.
			RequestParam = p;

			return requestAction();
		}




		public override void start( ActionCode actionCode )
		{
			base.start( actionCode );

			// Only the stand-up attack forces the two-leg state; every other type leaves
			// currentLegState as it was.
			if( actionCode.Type == (int)Type.BUpperStandUp )
			{
				// Needed to avoid incorrect transition.
				MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
			}

			// Get the attack parameter from directive
			Em3600Directive directive = MyThink.currentDirective;
			// Picks the parameters that the Run handler reads for homing speed and the forward
			// step. Any type without its own case, including out-of-range values, uses
			// NormalModeParam.LeftPunchL.
			switch( actionCode.Type )
			{
				case (int)Type.LPunchL         :	UseAttackConditionParam = directive.NormalModeParam.LeftPunchL; break;
				case (int)Type.LPunchR         :	UseAttackConditionParam = directive.NormalModeParam.LeftPunchR; break;
				case (int)Type.LPunchDown      :	UseAttackConditionParam = directive.NormalModeParam.LeftPunchDown; break;
				case (int)Type.LPunchWalk      :	UseAttackConditionParam = directive.NormalModeParam.LeftPunchWalk; break;
				case (int)Type.LUpper          :	UseAttackConditionParam = directive.NormalModeParam.LeftUpper; break;
				case (int)Type.LBackSwing      :	UseAttackConditionParam = directive.NormalModeParam.LeftBackSwing; break;
				case (int)Type.RPunchL         :	UseAttackConditionParam = directive.NormalModeParam.RightPunchL; break;
				case (int)Type.RPunchR         :	UseAttackConditionParam = directive.NormalModeParam.RightPunchR; break;
				case (int)Type.RPunchDown      :	UseAttackConditionParam = directive.NormalModeParam.RightPunchDown; break;
				case (int)Type.RUpper          :	UseAttackConditionParam = directive.NormalModeParam.RightUpper; break;
				case (int)Type.RBackSwing      :	UseAttackConditionParam = directive.NormalModeParam.RightBackSwing; break;
				case (int)Type.BPunchL         :	UseAttackConditionParam = directive.NormalModeParam.BothPunchL; break;
				case (int)Type.BPunchR         :	UseAttackConditionParam = directive.NormalModeParam.BothPunchR; break;
				case (int)Type.BPunchF         :	UseAttackConditionParam = directive.NormalModeParam.BothPunchDown; break;
				case (int)Type.BPunchB         :	UseAttackConditionParam = directive.NormalModeParam.BothPunchBack; break;
				case (int)Type.LPunchLFourLeg  :	UseAttackConditionParam = directive.LastModeParam.LeftPunchL; break;
				case (int)Type.LPunchRFourLeg  :	UseAttackConditionParam = directive.LastModeParam.LeftPunchR; break;
				case (int)Type.LPunchDownFourLeg  :	UseAttackConditionParam = directive.LastModeParam.LeftPunchDown; break;
				case (int)Type.RPunchLFourLeg  :	UseAttackConditionParam = directive.LastModeParam.RightPunchL; break;
				case (int)Type.RPunchRFourLeg  :	UseAttackConditionParam = directive.LastModeParam.RightPunchR; break;
				case (int)Type.RPunchDownFourLeg   :	UseAttackConditionParam = directive.LastModeParam.RightPunchDown; break;
				case (int)Type.BUpperStandUp   :	UseAttackConditionParam = directive.LastModeParam.BothUpperStandUp; break;
				default                        :	UseAttackConditionParam = directive.NormalModeParam.LeftPunchL; break;
			}

			// Initialize flag.
			ForwardStepFlag = false;
			// ForwardStepFlag is reset just above so each attack starts with no forward step
			// pending; this marker is paired with endStrikeMarker in end.
			MyAction.startStrikeMarker();
		}




		public override void end()
		{
			base.end();
			// Base cleanup runs first, then the marker opened in start is closed.
			MyAction.endStrikeMarker();
		}




		public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
		{
			// Lists all 23 tags that request can choose, so the Run handler below is attached to
			// each of them.
			param.Hashes.Add( Em3600ActionTag.LPunch );
			param.Hashes.Add( Em3600ActionTag.LPunchR );
			param.Hashes.Add( Em3600ActionTag.LPunchDown );
			param.Hashes.Add( Em3600ActionTag.LPunchWalk );
			param.Hashes.Add( Em3600ActionTag.LUpper );
			param.Hashes.Add( Em3600ActionTag.LBackSwing );
			param.Hashes.Add( Em3600ActionTag.RPunch );
			param.Hashes.Add( Em3600ActionTag.RPunchL );
			param.Hashes.Add( Em3600ActionTag.RPunchDown );
			param.Hashes.Add( Em3600ActionTag.RPunchWalk );
			param.Hashes.Add( Em3600ActionTag.RUpper );
			param.Hashes.Add( Em3600ActionTag.RBackSwing );
			param.Hashes.Add( Em3600ActionTag.BPunchL );
			param.Hashes.Add( Em3600ActionTag.BPunchR );
			param.Hashes.Add( Em3600ActionTag.BPunchF );
			param.Hashes.Add( Em3600ActionTag.BPunchB );
			param.Hashes.Add( Em3600ActionTag.LPunchLFourLeg );
			param.Hashes.Add( Em3600ActionTag.LPunchRFourLeg );
			param.Hashes.Add( Em3600ActionTag.LPunchDownFourLeg );
			param.Hashes.Add( Em3600ActionTag.RPunchLFourLeg );
			param.Hashes.Add( Em3600ActionTag.RPunchRFourLeg );
			param.Hashes.Add( Em3600ActionTag.RPunchDownFourLeg );
			param.Hashes.Add( Em3600ActionTag.BUpperStandUp );
			// Relies on UseAttackConditionParam having been set by start; its HomingSpeed drives
			// turning and the same parameter drives the forward step.
			param.Run = ( MotionDelegate.HandlerArg arg ) =>
			{
				updateHoming( UseAttackConditionParam.HomingSpeed );
				updateForwardStep( UseAttackConditionParam );
			};
		}

	}
}
