using System;
using System.Collections.Generic;

namespace app.Em3100.Message
{
	/// <summary>
	/// The Em3100 speech lines: which tags belong to each random group, and the message of a tag.
	/// </summary>
	public static class Em3100MessageData
	{
		/// <summary>
		/// Tags of one group, in TagMessage order: a tag belongs to the group whose name, with the
		/// underscores dropped, is the tag's name without its last two parts (Patrol_Common_A_0 is
		/// in PatrolCommon). A new list on each call, so callers may add to it.
		/// </summary>
		public static List<TagMessage> getTagListFromRandomGroup(TagRandomMessageGroup group)
		{
			List<TagMessage> list = new List<TagMessage>();
			string groupName = group.ToString().Replace("_", "");
			foreach (TagMessage tag in Enum.GetValues(typeof(TagMessage)))
			{
				string[] parts = tag.ToString().Split('_');
				if (parts.Length < 3)
				{
					continue;
				}
				string tagGroup = string.Join("", parts, 0, parts.Length - 2);
				if (tagGroup == groupName)
				{
					list.Add(tag);
				}
			}
			return list;
		}

		/// <summary>
		/// Message of a tag. The Em3100 lines' message IDs (MsgID) belong to the engine's message
		/// data, which this project does not hold, so no tag has a message and the result is null;
		/// the controller then says nothing.
		/// </summary>
		public static MessageInfo getMessageInfo(TagMessage tag)
		{
			return null;
		}
	}
}
