/*
 * Keeps the registered ObjectiveControl components keyed by the string form of their ID and turns
 * them into flat ObjectiveData records for the objective GUI. Parent links come from each
 * control's parent game object, and records whose parent is not registered are dropped. It also
 * looks up per-objective flag variables in the Objective_Flag user-variable group.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.userdata;

namespace app
{
	public class ObjectiveManager : SingletonBehavior<ObjectiveManager>
	{

		/// <summary>
		/// 登録されている目標コンポーネント一覧
		/// </summary>
		Dictionary<String, ObjectiveControl> _ItemList = new Dictionary<String, ObjectiveControl>();
		List<String> _debugLogList = new List<string>();

		public void addObjectiveItem(ObjectiveControl Comp)
		{
			if (Comp == null)
			{
				return;
			}
			String Id = Comp.ObjectiveId.ToString();

			lock (_ItemList)
			{
				// A second control with the same ID is ignored, and the first registration stays.
				if (_ItemList.ContainsKey(Id) == false)
				{
					_ItemList.Add(Id, Comp);
				}
			}
		}
		public void removeObjectiveItem(ObjectiveControl Comp)
		{
			if (Comp == null)
			{
				return;
			}

			String Id = Comp.ObjectiveId.ToString();

			lock (_ItemList)
			{
				if (_ItemList.ContainsKey(Id))
				{
					_ItemList.Remove(Id);
				}
			}
		}
		public void CrearObjectiveItem()
		{
			_ItemList.Clear();
		}

		public List<ObjectiveData> getEnableOvjectives()
		{
			List<ObjectiveData> list = new List<ObjectiveData>();
		
			foreach (ObjectiveControl comp in _ItemList.Values)
			{
				if ( comp == null )
				{
					continue;
				}

				ObjectiveData data = new ObjectiveData();
				// A child is kept only if its parent is registered. Only root records get an
				// ObjectiveName, taken from the game object name.
				var pid = getParentId(comp);
				if (pid != null) {
					if (_ItemList.ContainsKey(pid) == false) {
						continue;
					}
					else {
						data.ParentId = pid;
					}
				}
				else {
					data.ParentId = "";
					data.ObjectiveName = comp.GameObject.Name;
				}

				data.ObjectiveId = comp.ObjectiveId.ToString();
				data.Message = comp.Message;
				list.Add(data);
			}
			return list;
		}

		public Variable getVariable(string variableName)
		{
			via.userdata.UserVariables hub =
				GlobalUserData.VariablesHub.findUserVariables("Objective_Flag");

			// Returns null when the Objective_Flag group or the named variable is absent.
			if (hub == null)
			{
				return null;
			}

			via.userdata.Variable variable = hub.findVariable(variableName);
			if (variable == null)
			{
				return null;
			}

			return variable;
		}

		public static String getParentId(ObjectiveControl Comp)
		{
			if (Comp.ParentGameObject.IsEmpty)
			{
				return null;
			}
			if (Comp.ParentGameObject.Target == null )
			{
				return null;
			}

			// The first ObjectiveControl on the parent object gives the parent ID. Null is
			// returned when the reference is empty, has no target, or that object has no
			// ObjectiveControl.
			ObjectiveControl[] objComp = Comp.ParentGameObject.Target.findComponents<ObjectiveControl>();
			if (objComp.Length < 1)
			{
				return null;
			}
			ObjectiveControl object_comp = objComp[0];

			return object_comp.ObjectiveId.ToString();
		}

		/// <summary>
		/// Updates the instance.
		/// </summary>
		protected override void doUpdate()
		{
		}
	}

	public class ObjectiveData
	{
		public string ObjectiveName;
		public String ObjectiveId = "";
		public String ParentId = "";
		public System.Guid Message = System.Guid.Empty;
	}
}
