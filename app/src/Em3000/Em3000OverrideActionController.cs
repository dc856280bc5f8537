/*
 * Drives optional motion overlays for the Em3000 body. Public setters build override, layer,
 * additive or multi-layer action objects, push them into slots or layers of the base controller,
 * and keep the latest of each in a field so it can later be checked or terminated. Each frame in
 * four battle modes, update ends a running base action when the status reports an event action, no
 * movement or anger, may then start a new randomly chosen base motion under the opposite
 * conditions, and then applies the same end test to the layer action. registerProcess, hooked up
 * in doStart, sets IsCanOverrideAnimation as tagged motions enter and exit.
 */
using System;
using via;
using via.attribute;
using app.Collision;

namespace app.Em3000
{
	public class Em3000OverrideActionController : OverrideActionController
	{
		/// <summary>
		/// Cleared on every setOverrideBaseAction call, so a negative motion ID drops the stored
		/// reference without pushing anything; the layer and additive fields below follow the same
		/// rule.
		/// </summary>
		private OverrideAction _OverrideBaseAction = null;
		public OverrideAction OverrideBaseAction { get { return _OverrideBaseAction; } }

		private OverrideAction _OverrideLayerAction = null;
		public OverrideAction OverrideLayerAction { get { return _OverrideLayerAction; } }

		private OverrideAction _AddBlendAction = null;
		public OverrideAction AddBlendAction { get { return _AddBlendAction; } }

		private OverrideAction MyOverrideMultiAction;
		public OverrideAction OverrideMultiAction {
			get { return this.MyOverrideMultiAction; }
			private set { this.MyOverrideMultiAction = value; }
		}

		private OverrideAction MyOverrideMultiDamageWalkAction;
		public OverrideAction OverrideMultiDamageWalkAction {
			get { return this.MyOverrideMultiDamageWalkAction; }
			private set { this.MyOverrideMultiDamageWalkAction = value; }
		}

		static readonly uint TagBlendBase = via.str.makeHash("BlendBase");

		/// <summary>
		/// Filled in doAwake; update and the private helpers read these without null checks, so
		/// doAwake must have run first.
		/// </summary>
		Em3000Think MyThink;
		IEm3000Status MyStatus;
		Em3000ActionController MyAction;

		/// <summary>
		/// Every slot reports the same body bank and body joint group, whatever slot is passed.
		/// </summary>
		public override uint getMotionBankID( OverrideAction.Slot slot ) { return (uint)Em3000MotionBank.MotionBankId.Em3000_Body; }
		public override uint getJointMaskID( OverrideAction.Slot slot ) { return (uint)Em3000JointMask.JointGroups.Body; }

		/// <summary>
		/// A negative motionID clears the field and pushes nothing. Any value of 0 or more is cast
		/// to uint and pushed to the Action slot.
		/// </summary>
		public void setOverrideBaseAction( uint motionBankID, int motionID, uint jointMaskID = (uint)MotionDefinitions.JointMask.users0 )
		{
			_OverrideBaseAction = null;
			if ( motionID >= 0 ) {
				_OverrideBaseAction = new OverrideBaseAction( motionBankID, (uint)motionID, jointMaskID );
			}

			if ( _OverrideBaseAction != null ) {
				pushBaseAction( OverrideAction.Slot.Action, _OverrideBaseAction );
			}
		}

		/// <summary>
		/// There is no negative-ID check here: every call builds a new action, replaces the stored
		/// one and pushes it to Layer2.
		/// </summary>
		public void setOverrideMultiAction( uint motionBankID, uint motionID, float easeIn = 0.6f, float easeOut = 0.6f, float blendScale = 1.0f, uint jointMaskID = 10u )
		{
			this.OverrideMultiAction = new Em8000OverrideBaseAction( motionBankID, motionID, easeIn, easeOut, blendScale, jointMaskID );
			if ( this.OverrideMultiAction != null ) {
				pushBaseMultiAction( OverrideAction.Layer.Layer2, this.OverrideMultiAction );
			}
		}

		/// <summary>
		/// Same as setOverrideMultiAction but on Layer3. Here blendScale comes before the ease
		/// times, so positional arguments do not carry over between the two methods.
		/// </summary>
		public void setOverrideMultiDamageWalkAction( uint motionBankID, uint motionID, float blendScale = 1.0f, float easeInSec = 0.6f, float easeOutSec = 0.6f, uint jointMaskID = 11u )
		{
			this.OverrideMultiDamageWalkAction = new Em8000OverrideDamageWalkAction( motionBankID, motionID, blendScale, easeInSec, easeOutSec, jointMaskID );
			if ( this.OverrideMultiDamageWalkAction != null ) {
				pushBaseMultiAction( OverrideAction.Layer.Layer3, this.OverrideMultiDamageWalkAction );
			}
		}

		/// <summary>
		/// Also pushes to the Action slot. The stored layer action is what the private
		/// setOverrideBaseAction checks, so no base motion starts while it is active.
		/// </summary>
		public void setOverrideLayerAction( uint motionBankID, int motionID, uint jointMaskID = (uint)MotionDefinitions.JointMask.users0 )
		{
			_OverrideLayerAction = null;
			if ( motionID >= 0 ) {
				_OverrideLayerAction = new OverrideLayerAction( motionBankID, (uint)motionID, jointMaskID );
			}

			if ( _OverrideLayerAction != null ) {
				pushBaseAction( OverrideAction.Slot.Action, _OverrideLayerAction );
			}
		}

		/// <summary>
		/// Additive damage goes to the HighAction slot rather than Action.
		/// </summary>
		public void setAddBlendAction( uint motionBankID, int motionID )
		{
			_AddBlendAction = null;
			if(motionID >= 0 ) {
				_AddBlendAction = new AdditiveDamageAction( motionBankID, (uint)motionID );
			}

			if ( _AddBlendAction != null ) {
				pushBaseAction( OverrideAction.Slot.HighAction, _AddBlendAction );
			}
		}

		/// <summary>
		/// Only Test yields an action; every other number returns null.
		/// </summary>
		public OverrideAction createOverrideAction( int actionNo )
		{
			OverrideActionNo type = (OverrideActionNo)actionNo;
			switch ( type ) {
				case OverrideActionNo.Test:
					return new TestOverrideAction();
			}
			return null;
		}


		/// <summary>
		/// Adds the listed tag hashes to the handler parameter. Enter sets IsCanOverrideAnimation,
		/// Exit clears it, and Run is empty.
		/// </summary>
		public void registerProcess( MotionDelegate.AddTagHandlerParam param )
		{
			param.Hashes.Add( Em3000ActionTag.Idle );
			param.Hashes.Add( Em3000ActionTag.WalkNormal );
			param.Hashes.Add( Em3000ActionTag.WalkStrafe );
			param.Hashes.Add( Em3000ActionTag.PivotTurn );
			param.Hashes.Add( Em3000ActionTag.FastTurn );
			param.Hashes.Add( Em3000ActionTag.MidHeadF );
			param.Hashes.Add( Em3000ActionTag.MidHeadFR );
			param.Hashes.Add( Em3000ActionTag.MidHeadFL );
			param.Hashes.Add( Em3000ActionTag.MidHeadB );
			param.Hashes.Add( Em3000ActionTag.MidHeadR );
			param.Hashes.Add( Em3000ActionTag.MidHeadL );

			param.Hashes.Add( Em3000ActionTag.MidBodyF );
			param.Hashes.Add( Em3000ActionTag.MidBodyB );
			param.Hashes.Add( Em3000ActionTag.MidBodyR );
			param.Hashes.Add( Em3000ActionTag.MidBodyL );

			param.Hashes.Add( Em3000ActionTag.MidLegR );
			param.Hashes.Add( Em3000ActionTag.MidLegL );

			param.Hashes.Add( Em3000ActionTag.MidHeadFRun );
			param.Hashes.Add( Em3000ActionTag.MidHeadBRun );
			param.Hashes.Add( Em3000ActionTag.MidHeadRRun );
			param.Hashes.Add( Em3000ActionTag.MidHeadLRun );

			param.Hashes.Add( Em3000ActionTag.MidBodyFRun );
			param.Hashes.Add( Em3000ActionTag.MidBodyBRun );
			param.Hashes.Add( Em3000ActionTag.MidBodyRRun );
			param.Hashes.Add( Em3000ActionTag.MidBodyLRun );
			param.Hashes.Add( Em3000.Action.Damage.Tag.MidLegRun );
			param.Hashes.Add( Em3000.Action.Damage.Tag.MidLegRunEnd );

			param.Hashes.Add( Em3000.Action.Damage.Tag.DeadRollerStart );
			param.Hashes.Add( Em3000.Action.Damage.Tag.DeadRollerLoop );
			param.Hashes.Add( Em3000.Action.Damage.Tag.DeadRollerHipLoop );
			param.Hashes.Add( Em3000.Action.Damage.Tag.DeadRollerEnd );

			param.Hashes.Add( Em3000.Action.Damage.Tag.CommonKneeDownStart );
			param.Hashes.Add( Em3000.Action.Damage.Tag.CommonKneeDownLoop );
			param.Hashes.Add( Em3000.Action.Damage.Tag.CommonKneeDownEnd );

			param.Hashes.Add( Em3000ActionTag.Em8000Appear );
			param.Hashes.Add( Em3000ActionTag.WalkNormalC3B2Final );
			param.Hashes.Add( Em3000ActionTag.Em8000WalkArmLost );
			param.Hashes.Add( Em3000ActionTag.CoreBreak );
			param.Hashes.Add( Em3000ActionTag.CoreRecovery );
			param.Hashes.Add( Em3000ActionTag.RestWarCry );

			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.Start );
			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.Loop );
			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.End );
			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.Attack );
			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.AttackCrazy );
			param.Hashes.Add( app.Em8000.Action.Em8000KneeDown.Tag.CancelEnd );
			param.Hashes.Add( Em3000ActionTag.MHeadF );
			param.Hashes.Add( Em3000ActionTag.MHeadB );
			param.Hashes.Add( Em3000ActionTag.MHeadR );
			param.Hashes.Add( Em3000ActionTag.MHeadL );
			param.Hashes.Add( Em3000ActionTag.MBodyF );
			param.Hashes.Add( Em3000ActionTag.MBodyB );
			param.Hashes.Add( Em3000ActionTag.MBodyR );
			param.Hashes.Add( Em3000ActionTag.MBodyL );
			param.Hashes.Add( Em3000ActionTag.MidLegLC32F );
			param.Hashes.Add( Em3000ActionTag.MidLegRC32F );

			param.Hashes.Add( app.Em8000.Action.Em8000Dead.Tag.Start );
			param.Hashes.Add( app.Em8000.Action.Em8000Dead.Tag.End );
			param.Hashes.Add( app.Em8000.Action.Em8000Dead.Tag.LegBreakStart );
			param.Hashes.Add( app.Em8000.Action.Em8000Dead.Tag.LegBreakEnd );

			param.Enter = ( MotionDelegate.HandlerArg arg ) =>
			{
				this.IsCanOverrideAnimation = true;
			};

			param.Run = ( MotionDelegate.HandlerArg arg ) =>
			{
			};

			param.Exit = ( MotionDelegate.HandlerArg arg ) =>
			{
				this.IsCanOverrideAnimation = false;
			};
		}

		protected override void doAwake()
		{
			base.doAwake();

			this.MyThink = this.GameObject.getComponent<Em3000Think>();
			this.MyStatus = Util.getCharacterStatus<IEm3000Status>( this.GameObject );
			this.MyAction = this.GameObject.getComponent<Em3000ActionController>();
		}

		/// <summary>
		/// If MotionManager is null, the tag handlers are never added and the flag is never
		/// toggled.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			if ( this.MotionManager != null ) {
				this.MotionManager.addOwnerDelegates( registerProcess );
			}
		}

		public override void update()
		{
			base.update();

			// Any other BattleMode leaves the stored actions untouched. Stopping runs before
			// starting, and the start bails out on the same conditions the stop checks, so an
			// action ended this frame is not replaced in the same frame.
			switch ( MyThink.BattleMode ) {
				case Em3000Think.Mode.Chapter3Battle1:
				case Em3000Think.Mode.Chapter3Battle1Final:
				case Em3000Think.Mode.Chapter3Battle2:
				case Em3000Think.Mode.Em8000Axe:
					stopOverrideBaseAction();
					setOverrideBaseAction();
					stopOverrideLayerAction();
					break;
			}
		}

		/// <summary>
		/// Does nothing while the current base action is active, so per-frame calls do not restart
		/// a running motion.
		/// </summary>
		public void setOverrideBaseAction( int motionID, uint jointMaskID )
		{
			if ( this.OverrideBaseAction != null && this.OverrideBaseAction.isActive ) {
				return;
			}

			this.setOverrideBaseAction( (uint)Em3000MotionBank.MotionBankId.Em3000_Body, motionID, jointMaskID );
		}

		public void setOverrideLayerAction( int motionID, uint jointMaskID )
		{
			if ( this.OverrideLayerAction != null && this.OverrideLayerAction.isActive ) {
				return;
			}

			this.setOverrideLayerAction( (uint)Em3000MotionBank.MotionBankId.Em3000_Body, motionID, jointMaskID );
		}

		/// <summary>
		/// Starts nothing while a layer action is active, an event action runs, the character
		/// stands still or is angry. Picks go through the two-argument overload, so a new random
		/// choice is made only once the previous base action is no longer active.
		/// </summary>
		private void setOverrideBaseAction()
		{
			if ( this.OverrideLayerAction != null && this.OverrideLayerAction.isActive ) {
				return;
			}

			if ( MyStatus.isEventActionActive ) {
				return;
			}

			if ( MyStatus.IsMove == false ) {
				return;
			}

			if ( MyStatus.IsAnger == true ) {
				return;
			}

			switch ( MyThink.BattleMode ) {
				case Em3000Think.Mode.Chapter3Battle1:
				case Em3000Think.Mode.Chapter3Battle2:
					if ( MyAction.IsWander == true ) {
						// The switch handles 0 to 3; any other result sets nothing this frame.
						// Example: 3 picks WalkNormal with mask 4, and 0 to 2 pick a head or body
						// distance motion with mask 2.
						int rand = Util.getRandI( 0, 3 );
						switch ( rand ) {
							case 0:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.HeadFDistance, 2 );
								break;
							case 1:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyFDistance, 2 );
								break;
							case 2:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyBDistance, 2 );
								break;
							case 3:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNo.WalkNormal, 4 );
								break;
						}
					} else if ( MyAction.IsWalkSlow ) {
						this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNo.WalkNormal, 4 );
					} else {
						// Only 0 and 1 are handled: the body-forward or body-back distance motion.
						int rand = Util.getRandI( 0, 1 );
						switch ( rand ) {
							case 0:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyFDistance, 2 );
								break;
							case 1:
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyBDistance, 2 );
								break;
						}
					}
					break;
				case Em3000Think.Mode.Chapter3Battle1Final:
				case Em3000Think.Mode.Em8000Axe:
					// Without a weapon object nothing starts. A weapon that reports not equipped
					// requests motion None with mask 2.
					if ( MyAction.EquipWeapon != null ) {
						if ( MyAction.EquipWeapon.isEquip ) {
							if ( MyAction.IsWalkSlow ) {
								this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNo.WalkNormal, 4 );
							} else {
								int rand = Util.getRandI( 0, 1 );
								switch ( rand ) {
									case 0:
										this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyFDistance, 2 );
										break;
									case 1:
										this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNoMid.BodyBDistance, 2 );
										break;
								}
							}
						} else {
							this.setOverrideBaseAction( (int)Em3000MotionBank.Em3000ActionNo.None, 2 );
						}
					}
					break;
			}
		}

		/// <summary>
		/// Any one of the three conditions calls terminate on a non-null stored action, whether or
		/// not it is still active.
		/// </summary>
		private void stopOverrideBaseAction()
		{
			bool isTerminate = false;

			if ( MyStatus.isEventActionActive ) {
				isTerminate = true;
			}

			if ( MyStatus.IsMove == false ) {
				isTerminate = true;
			}

			if ( MyStatus.IsAnger == true ) {
				isTerminate = true;
			}

			if ( isTerminate == true && this.OverrideBaseAction != null ) {
				this.OverrideBaseAction.terminate();
			}
		}

		/// <summary>
		/// The update path only ever ends a layer action here; it never starts one.
		/// </summary>
		private void stopOverrideLayerAction()
		{
			bool isTerminate = false;

			if ( MyStatus.isEventActionActive ) {
				isTerminate = true;
			}

			if ( MyStatus.IsMove == false ) {
				isTerminate = true;
			}

			if ( MyStatus.IsAnger == true ) {
				isTerminate = true;
			}

			if ( isTerminate == true && this.OverrideLayerAction != null ) {
				this.OverrideLayerAction.terminate();
			}
		}
	}
}
