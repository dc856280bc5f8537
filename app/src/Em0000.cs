/*
 * Declares the abstract base for Em0000's AI goals, one goal built on it, and Em0000's damage
 * controller. Each goal caches the character status at setup and keeps its own Target, which
 * isChangeTarget compares with the think context's current target. The damage controller finds the
 * command action controller once at awake. Each hit then logs the damage and asks that controller
 * for a Mid or a Rear damage action, chosen by where the attacker stands, while a death is only
 * logged.
 */
using System;
using via;
using via.attribute;
using app.Collision;
using app.Em0000.Action;

namespace app
{
	using AI;

	namespace Em0000
	{
		namespace Goal
		{
            public abstract class Base : AIGoal<Em0000Think>
            {
                protected GameObject Target;

                protected IEm0000Status Status;

                protected override void doSetup()
                {
                    base.doSetup();
                    
					// Fetched once per setup, so members of a derived goal read Status afterwards
					// and do not look it up again.
					this.Status = Util.getCharacterStatus<IEm0000Status>(Context.GameObject);
				}

				protected override void activateOwn()
                {
                    base.activateOwn();
                }
				
				protected bool hasTarget()
				{
					return Context.target != null;
				}
				
                protected bool isChangeTarget()
                {
                    // True until Target is assigned the context's current target.
                    return this.Target != this.Context.target;
                }
            }
			
			public class UnDiscovery : Base
			{
				protected override void activateOwn()
				{
					base.activateOwn();
				}

				/// <summary>
				/// UnDiscovery does no work of its own: every call returns true.
				/// </summary>
				protected override bool processOwn()
				{
					return true;
				}
			}
			
		}
	}

	[MenuCategory( "Behavior/Enemy/Em0000/" )]
	public class Em0000DamageController : DamageController
	{
        CommandActionController ActionController;

        protected override void doAwake()
        {
			base.doAwake();

            // A missing CommandActionController leaves this null, and then doDamage still logs the
            // hit but requests no reaction.
            this.ActionController = this.GameObject.getComponent<CommandActionController>();
        }
		
		protected override void doDamage( DamageRecord record )
		{
            HitController.DamageInfo damageInfo = record.DamageInfo;
            debug.traceLine( "damage! " + damageInfo.Damage );

			if ( this.ActionController != null )
			{
                ActionCode actionCode;
				// Front or back reaction by attacker position; attackOwner must be non-null here
				// or this throws.
				if ( MathEx.isFrontDeg( GameObject.Transform, damageInfo.attackOwner.Transform.Position, 180.0f ) )
				{
                    // Both branches use the Damage action number and differ only in the sub-type:
                    // Mid when the front test passes, Rear otherwise.
                    actionCode = new ActionCode((int)app.Em0000.Action.ActionNo.Damage, (int)app.Em0000.Action.Damage.Type.Mid);
					this.ActionController.requestCommandAction(actionCode);
                }
				else
				{
					actionCode = new ActionCode((int)app.Em0000.Action.ActionNo.Damage, (int)app.Em0000.Action.Damage.Type.Rear);
					this.ActionController.requestCommandAction(actionCode);
				}
			}
		}

		protected override void doDie( DamageRecord record )
		{
			HitController.DamageInfo damageInfo = record.DamageInfo;
			debug.traceLine( "die! " + damageInfo.Damage );
		}
	}
}
