/*
 * Gathers GameEventAction components from direct children on awake and finds them by child object
 * name.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	public class GameEventActionContainer : DoomsBehavior
	{
		List<GameEventAction> EventActions = new List<GameEventAction>();

		protected override void doAwake()
		{
			base.doAwake();

			foreach (var child in GameObject.Transform.Children)
			{
				var action = child.GameObject.getComponent<GameEventAction>();
				if (action == null) continue;
				EventActions.Add(action);
			}
		}

		public GameEventAction findEventAction(string actionName)
		{
			// Returns the first match in child order, or null; children added after awake are not
			// included.
			return EventActions.Find(action => action.GameObject.Name == actionName);
		}
	}
}
