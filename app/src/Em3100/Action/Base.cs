using System.Collections.Generic;
using via;
using app.Em3100.Message;

namespace app.Em3100.Action
{
	public static class Hash
	{
		/// <summary>
		/// Action numbers by the names the controller asks the action container about; the numbers
		/// are those of ActionNo, since an action's ID is its ActionNo.
		/// </summary>
		public enum Command
		{
			Idle = ActionNo.Idle,
			Walk = ActionNo.Walk,
			DashMove = ActionNo.Run,
			Damage = ActionNo.Damage,
			Dead = ActionNo.Dead,
			Stun = ActionNo.Stun,
			FireDamage = ActionNo.FireDamage,
			BugHoleInstruct = ActionNo.BugHoleInstruct,
			PatrolBugInstruct = ActionNo.PatrolBugInstruct,
		}
	}

	/// <summary>
	/// Base of every Em3100 action: caches the controller, think and status at setup and gives
	/// each action the speech lines it may say, which setMessage hands to the controller.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em3100ActionController MyAction { get; private set; }
		protected Em3100Think MyThink { get; private set; }
		protected IEm3100Status MyStatus { get; private set; }

		/// <summary>Lines this action may say; setupMessageList fills it at setup.</summary>
		protected List<TagMessage> UseTagMessageList = new List<TagMessage>();

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);

			MyAction = owner.getComponent<Em3100ActionController>();
			MyThink = owner.getComponent<Em3100Think>();
			MyStatus = Util.getCharacterStatus<IEm3100Status>(owner);
			setupMessageList();
		}

		/// <summary>
		/// Sets UseTagMessageList; an action with lines overrides this.
		/// </summary>
		protected virtual void setupMessageList()
		{
			UseTagMessageList = new List<TagMessage>();
		}

		/// <summary>
		/// Asks the controller to say one line picked at random from UseTagMessageList; an empty
		/// list says nothing.
		/// </summary>
		protected void setMessage()
		{
			if (UseTagMessageList == null || UseTagMessageList.Count == 0)
			{
				return;
			}
			setMessage(UseTagMessageList[Util.getRandI(0, UseTagMessageList.Count - 1)]);
		}

		/// <summary>
		/// Asks the controller to say this line; the controller draws it when no other line is
		/// on screen.
		/// </summary>
		protected void setMessage(TagMessage message)
		{
			MyAction.MessageStatus = message;
		}
	}
}
