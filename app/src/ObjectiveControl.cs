/*
 * Marks a game object as an objective with an ID, an optional parent object and a message ID, and
 * registers or unregisters itself with the ObjectiveManager singleton when addObjectiveItem or
 * removeObjectiveItem is called.
 */
using System;
using via;
using via.gui;
using via.attribute;
using via.userdata;

namespace app
{
	public class ObjectiveControl: via.Behavior
	{
		/// <summary>
		/// ObjectiveID
		/// </summary>
		[DescriptionAttribute("ID")]
		[InstanceGuid]
		public System.Guid ObjectiveId = System.Guid.Empty;

		/// <summary>
		/// 親のGameObject
		/// </summary>
		[DescriptionAttribute("親のGameObject")]
		[DataMember]
		public via.GameObjectRef ParentGameObject;

		/// <summary>
		/// 表示文言
		/// </summary>
		[DescriptionAttribute("表示文言")]
		[MessageId]
		public System.Guid Message = System.Guid.Empty;

		public void addObjectiveItem()
		{
			SingletonBehavior<ObjectiveManager>.Instance.addObjectiveItem(this);
		}
		public void removeObjectiveItem()
		{
			SingletonBehavior<ObjectiveManager>.Instance.removeObjectiveItem(this);
		}
	}
}
