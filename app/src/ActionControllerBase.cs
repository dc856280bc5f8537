//-----------------------------------------------------------------------
//   ActionControllerBase.cs
//   
//-----------------------------------------------------------------------


using System;
using via.attribute;
using via;

namespace app
{
	public abstract class ActionControllerBase<ActionEnumType, ActionClassType> : DoomsBehavior
			where ActionEnumType : struct, IConvertible
			where ActionClassType : CommandAction
	{
		/// <summary>
		/// Fetched in doAwake from the same game object and used in doStart to register the
		/// container, so doStart needs a CommandActionController component on that object.
		/// </summary>
		protected CommandActionController CommandActionController;
		/// <summary>
		/// Starts empty and is filled by the subclass's createActions, with actions keyed by values
		/// of ActionEnumType.
		/// </summary>
		protected CommandActionContainer<ActionEnumType, ActionClassType> CommandActionContainer = new CommandActionContainer<ActionEnumType, ActionClassType>();

		[VolatileDataMember]
		public GameObjectRef DebugTarget = new GameObjectRef();

		[IgnoreDataMember]
		[Browsable( false )]
		public virtual string[] debugActionNames
		{
			// Supplies the choices for the EnumSelector on DebugActionName, and gives null when
			// there is no container.
			get
			{
				if ( CommandActionContainer != null )
				{
					return CommandActionContainer.getActionNames();
				}
				return null;
			}
		}


		[EnumSelector( "debugActionNames" )]
		[VolatileDataMember]
		public string DebugActionName = "";


		[IgnoreDataMember]
		[Browsable( false )]
		public virtual string[] debugActionTypeNames
		{
			get
			{
				if ( CommandActionContainer != null )
				{
					// With no action name picked yet, there are no type names to offer.
					if ( String.IsNullOrWhiteSpace( DebugActionName ) )
					{
						return null;
					}

					// Fills the container on demand when nothing has been added yet, such as
					// before doAwake has called createActions.
					if ( CommandActionContainer.count <= 0 )
					{
						createActions();
					}

					return CommandActionContainer.getActionTypeNames( DebugActionName );
				}
				return null;
			}
		}


		[EnumSelector( "debugActionTypeNames" )]
		[VolatileDataMember]
		public string DebugActionTypeName = "";
		
		[Action]
		public void playOnceDebugAction()
		{
			this.playDebugAction(false);
		}
		
		[Action]
		public void playLoopDebugAction()
		{
			this.playDebugAction(true);
		}

		protected override void doAwake()
		{
			base.doAwake();
			
			CommandActionController = GameObject.getComponent<CommandActionController>();
			
			createActions();
		}
		
		/// <summary>
		/// Registration waits for doStart, which runs after doAwake, so the controller fetched and
		/// the actions created there are both in place.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			
			CommandActionController.regist( this.CommandActionContainer );
		}
		
		private void playDebugAction(bool isLoop)
		{
		}

		/// <summary>
		/// Subclasses add their actions to CommandActionContainer here; it is called from doAwake
		/// and again from debugActionTypeNames while the container is empty.
		/// </summary>
		protected abstract void createActions();
	}
}
