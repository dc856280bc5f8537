/*
 * Keeps one list of registered AreaHitObj components per AreaHitType, indexed by the enum's
 * integer value. It answers queries about which areas contain a given object or tag. Areas
 * register on start and unregister on destroy. Containment is read from each area's listobj, which
 * the area fills from collision callbacks and clears in its lateUpdate. Answers therefore reflect
 * only the contacts reported since the last clear. doAwake must fill the array before any area
 * registers.
 */
using System;
using System.Collections.Generic;
using via;
using via.physics;

namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/System/")]
	public class AreaHitManager : SingletonBehavior<AreaHitManager>
	{
		[Serializable]
		public class ListArray
		{
			public List<AreaHitObj> list = new List<AreaHitObj>();
		}

		[via.attribute.IgnoreDataMemberAttribute]
		public ListArray[] AreaHitList = new ListArray[Enum.GetValues(typeof(AreaHitObj.AreaHitType)).Length];

		//----------------------------------

		//area hitの登録
		public bool addAreaHitManager(AreaHitObj obj)
		{
			lock (AreaHitList)
			{
				// The list is chosen by the area's AreaType at registration time. Registering
				// twice adds two entries.
				AreaHitList[(int)obj.AreaType].list.Add(obj);
			}
			return true;
		}

		//area hitの登録解除
		public bool removeAreaHitManager(AreaHitObj obj)
		{
			lock (AreaHitList)
			{
				// Remove drops one matching entry and does nothing if the object is absent. The
				// result is true either way.
				AreaHitList[(int)obj.AreaType].list.Remove(obj);
			}
			return true;
		}

		//area hit objのリスト取得
		public List<AreaHitObj> getAreaHitList(AreaHitObj.AreaHitType type)
		{
			// Returns the live list, not a copy, so later registrations and removals are visible
			// through it.
			return AreaHitList[(int)type].list;
		}

		//指定したリストで指定したゲームオブジェクトがエリア内にいるargareahitobjを返す
		public AreaHitObj getStayAreaHitObj(GameObject gameobject, AreaHitObj.AreaHitType type)
		{
			List<AreaHitObj> list = getAreaHitList(type);

			// Returns the first area, in registration order, that currently lists the object.
			foreach (AreaHitObj obj in list)
			{
				if (isStayAreaHitObj(gameobject, obj))
				{
					return obj;
				}
			}
			return null;
		}

		//指定したリストで指定したゲームオブジェクトがエリア内にいるargareahitobjのリストを返す
		public List<AreaHitObj> getStayAreaHitObjList(GameObject gameobject, AreaHitObj.AreaHitType type)
		{
			List<AreaHitObj> returnlist = new List<AreaHitObj>();
			List<AreaHitObj> atype_list = getAreaHitList(type);

			foreach (AreaHitObj obj in atype_list)
			{
				if (isStayAreaHitObj(gameobject, obj))
				{
					returnlist.Add(obj);
				}
			}
			return returnlist;
		}

		//リスト中に指定したゲームオブジェクトがエリア内にいるか
		public bool isStayAreaHitList(GameObject gameobject, AreaHitObj.AreaHitType type)
		{
			List<AreaHitObj> list = getAreaHitList(type);

			foreach (AreaHitObj obj in list)
			{
				if (isStayAreaHitObj(gameobject, obj))
				{
					return true;
				}
			}
			return false;
		}

		//指定したゲームオブジェクトがいるか
		public bool isStayAreaHitObj(GameObject gameobject, AreaHitObj areahitobj)
		{
			// A null object logs an error and counts as not inside any area.
			if (gameobject == null)
			{
				debug.errorLine("引数のGameObjectがnullです");
				return false;
			}
			GameObject targetgameobject = gameobject;

			if (areahitobj != null)
			{
				// Compares by reference against the objects the area recorded since its last
				// lateUpdate.
				foreach (GameObject listgameobj in areahitobj.listobj)
				{
					if (targetgameobject == listgameobj)
					{
						return true;
					}
				}
			}
			return false;
		}

		//指定タグがlistにいるか
		public bool isStayAreaHitObj(string tagname,AreaHitObj areahitobj)
		{
			if (areahitobj != null)
			{
				foreach (GameObject listgameobj in areahitobj.listobj)
				{
					// Matches only on exact tag equality.
					if (tagname == listgameobj.Tag)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		//-------------------------------------
		protected override void doAwake()
		{
			// Creates one empty list per area type so registration can index any type.
			for (int i = 0; i < Enum.GetValues(typeof(AreaHitObj.AreaHitType)).Length; i++)
			{
				AreaHitList[i] = new ListArray();
				AreaHitList[i].list = new List<AreaHitObj>();
			}
		}
	}
}
