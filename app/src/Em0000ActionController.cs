//-----------------------------------------------------------------------
//   GEm0000.cs
//   
//-----------------------------------------------------------------------

using via;
using via.attribute;
using app;
using app.AI;
using app.Em0000;
using app.Em0000.Action;

namespace app
{
	/// <summary>
	/// The enemy's action set: ActionNo values are the keys and the classes in app.Em0000.Action
	/// are the actions.
	/// </summary>
	[MenuCategory( "Behavior/Enemy/Em0000/" )]
	public class Em0000ActionController : ActionControllerBase<ActionNo, Base>
	{
		public bool isIdle
		{
			get
			{
				return this.CommandActionContainer.isActive( ActionNo.Idle );
			}
		}

		public bool isWalk
		{
			get
			{
				return this.CommandActionContainer.isActive(ActionNo.Walk);
			}
		}

		public bool isJog
		{
			get
			{
				return this.CommandActionContainer.isActive( ActionNo.Jog );
			}
		}
		public bool isRun
		{
			get
			{
				return this.CommandActionContainer.isActive( ActionNo.Run );
			}
		}
		
		/// <summary>
		/// True in any of the walk, jog or run action states.
		/// </summary>
		public bool isMove
		{
			get
			{
				return isWalk || isJog || isRun;
			}
		}
		
		public bool isAttack
		{
			get
			{
				return this.CommandActionContainer.isActive( ActionNo.Attack );
			}
		}

		/// <summary>
		/// Adds nothing to the base, which fetches the CommandActionController and calls
		/// createActions.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			
		}
		
		/// <summary>
		/// Five actions are added in this order; the base may also call this from the debug
		/// type-name property while the container is empty.
		/// </summary>
		protected override void createActions()
		{
			this.CommandActionContainer.add<Damage>();
			this.CommandActionContainer.add<Grapple>();
			this.CommandActionContainer.add<Attack>();
			this.CommandActionContainer.add<Walk>();
			this.CommandActionContainer.add<Idle>();
		}
	}
}
