using System;
using System.Collections.Generic;

namespace app.Command
{
	/// <summary>
	/// One command of a set: the names it answers to and the conditions (all must hold) that request it.
	/// </summary>
	[Serializable]
	public class CommandInfo
	{
		public List<string> Names = new List<string>();
		public List<ConditionInfo> Conditions = new List<ConditionInfo>();
	}

	/// <summary>
	/// The commands a prefab brings; CommandUpdater instantiates each command prefab and registers the set it holds.
	/// </summary>
	public class CommandInfoSet : via.Behavior
	{
		[via.attribute.DataMember]
		public List<CommandInfo> Infos = new List<CommandInfo>();

		public void ForEach(Action<CommandInfo> action)
		{
			Infos.ForEach(action);
		}
	}
}
