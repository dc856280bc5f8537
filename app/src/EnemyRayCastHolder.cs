/*
 * Keeps a registry of asynchronous ray casts that enemies request from the CollisionSystem
 * singleton. Each ray is keyed by a hash of a keyword plus an owner Guid. request creates a Unit
 * holding a cast handle, and the update and query methods find that Unit by hash and Guid, then
 * forward the call to CollisionSystem with its handle. Changes to period, priority, mode or filter
 * cancel the cast and request it again. Removal only flags Units; doUpdate later cancels the
 * flagged casts, drops them from the list, and then calls each remaining Unit's updateHandler with
 * its owner.
 */
using System;
using System.Collections.Generic;
using via;
using via.physics;
using app;
using app.Collision;
using static app.Collision.CollisionSystem;

namespace app
{
	[via.attribute.DescriptionAttribute("敵用遅延レイキャスト管理")]
	[via.attribute.MenuCategoryAttribute("Behavior/System/")]
	[via.attribute.UpdateOrderAttribute(120)]
	public class EnemyRayCastHolder : SingletonBehavior<EnemyRayCastHolder>
	{
		/// <summary>
		/// Guards units and the Unit fields in the request, removal, lookup and update methods.
		/// findUnit takes it too; C# lock is reentrant, so removeRequest can call findUnit while
		/// already holding it.
		/// </summary>
		object LockObject = new object();
		/// <summary>
		/// Holds live and flagged Units together; flagged ones stay here until the next doUpdate
		/// removes them.
		/// </summary>
		List<Unit> units = new List<Unit>();

		/// <summary>
		/// One requested ray: its owner, its key, its current cast handle and the parameters
		/// reorder needs to request the cast again.
		/// </summary>
		public class Unit
		{
			public GameObject owner;

			private string Keyword;
			private uint HashKeyword;
			public string keyword
			{
				get
				{
					return Keyword;
				}
				set
				{
					Keyword = value;
					// The hash is recomputed on every set so that findUnit compares uints. The
					// string overloads hash with the same str.makeHash, so hash and string calls
					// reach the same Unit.
					HashKeyword = str.makeHash(value);
				}
			}
			public uint hashKeyword
			{
				get
				{
					return HashKeyword;
				}
			}


			/// <summary>
			/// Handle of the live cast in CollisionSystem; reorder replaces it with the handle of a
			/// new request.
			/// </summary>
			public int handle;
			public vec3 start;
			public vec3 end;
			public float period;
			public int priority;
			public AsyncCastRayMode mode;
			public via.physics.FilterInfo filter;




			/// <summary>
			/// Set by removeRequest and removeRequestOwner. findUnit skips flagged Units at once,
			/// while doUpdate cancels their casts and drops them.
			/// </summary>
			public bool isMarkedDelete = false;

			/// <summary>
			/// Called from doUpdate with owner on each update. request overwrites this default with
			/// its own argument, which may be null, and doUpdate skips null.
			/// </summary>
			public Action<GameObject> updateHandler = delegate { };


			/// <summary>
			/// Cancels the current cast and requests a new one built entirely from the stored
			/// fields. Start and end come from the fields too, and updateRange keeps those current.
			/// </summary>
			internal void reorder()
			{
				(SingletonBehavior<CollisionSystem>.Instance).removeAsyncCastRay(handle);
				handle = (SingletonBehavior<CollisionSystem>.Instance).requestAsyncCastRay(owner, start, end, filter, mode, period, priority, false);
			}

			/// <summary>
			/// Second half of the lookup key, alongside hashKeyword, so two owners can use the same
			/// keyword without matching each other's Units.
			/// </summary>
			internal Guid OwnerGUID = default(Guid);
		}



		/// <summary>
		/// Linear search for the first unflagged Unit matching both hash and Guid. Returns null
		/// when nothing matches, including when the only match is flagged.
		/// </summary>
		private Unit findUnit(uint hash, Guid guid)
		{
			Unit result = null;
			lock (LockObject)
			{
				result = units.Find(delegate (Unit unit)
				{
					if (unit.isMarkedDelete)
					{
						return false;
					}
					return unit.hashKeyword == hash && unit.OwnerGUID == guid;
				});
			}
			return result;
		}

		public void request(string keyword, GameObject owner, Guid guid, via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, AsyncCastRayMode mode, float period = 0f, int priority = 0, Action<GameObject> updateHandler = null)
		{
			// A live Unit with the same key makes the call a no-op, so repeated calls do not stack
			// casts and the first call's parameters stay. Use the update methods to change them.
			Unit unit = findUnit(via.str.makeHash(keyword), guid);
			if (unit != null)
			{
				return;
			}
			lock (LockObject)
			{
				var newData = new Unit();
				newData.owner = owner;
				newData.OwnerGUID = guid;
				newData.keyword = keyword;
				// The handle is requested before the Unit is added to units; if the request
				// throws, nothing is registered.
				newData.handle = (SingletonBehavior<CollisionSystem>.Instance).requestAsyncCastRay(owner, start, end, filter, mode, period, priority, false);
				newData.updateHandler = updateHandler;

				newData.period = period;
				newData.priority = priority;
				newData.start = start;
				newData.end = end;
				newData.mode = mode;
				newData.filter = filter;

				units.Add(newData);
			}
		}

		/// <summary>
		/// 敵用遅延レイキャストリクエスト。
		/// </summary>
		/// <param name="owner">オーナー</param>
		/// <param name="guid">オーナーのGUID</param>
		/// <param name="keyword">キーワードや識別子等文字列</param>
		/// <param name="start">レイ開始</param>
		/// <param name="dir">レイ方向</param>
		/// <param name="dist">レイ距離</param>
		/// <param name="filter">フィルター</param>
		/// <param name="mode">モード</param>
		/// <param name="period">間隔時間</param>
		/// <param name="priority">優先度 小さい方が優先</param>
		/// <param name="updateHandler">更新通知ハンドラ。毎フレーム呼ばれます。</param>
		public void request(string keyword, via.GameObject owner, Guid guid, via.vec3 start, via.vec3 dir, float dist, via.physics.FilterInfo filter, AsyncCastRayMode mode, float period = 0f, int priority = 0, System.Action<GameObject> updateHandler = null)
		{
			// dir is not normalized here, so the ray length is dist times the length of dir: dir
			// (0,0,2) with dist 5 gives end = start + (0,0,10).
			via.vec3 end = start + dir * dist;
			request(keyword, owner, guid, start, end, filter, mode, period, priority, updateHandler);
		}

		public void removeRequest(uint hash, Guid guid)
		{
			lock (LockObject)
			{
				Unit unit = findUnit(hash, guid);
				if (unit == null)
				{
					return;
				}
				// Flags every unflagged Unit that shares the found Unit's handle, not only the
				// Unit that findUnit returned.
				units.ForEach(delegate (Unit u)
				{
					if (u.handle != unit.handle)
					{
						return;
					}
					if (u.isMarkedDelete)
					{
						return;
					}
					u.isMarkedDelete = true;
				});
			}
		}

		public void removeRequest(string keyword, Guid guid)
		{
			removeRequest(via.str.makeHash(keyword), guid);
		}

		public void removeRequestOwner(GameObject owner)
		{
			lock (LockObject)
			{
				// Flags all of owner's Units, whatever their keyword or Guid; their casts stay
				// live until the next doUpdate.
				units.ForEach(delegate (Unit unit)
				{
					if (unit.owner != owner)
					{
						return;
					}
					if (unit.isMarkedDelete)
					{
						return;
					}
					unit.isMarkedDelete = true;
				});
			}
		}

		public void updateRange(uint hash, Guid guid, vec3 start, vec3 end)
		{
			// Unknown or already-flagged keys are ignored without notice.
			Unit unit = findUnit(hash, guid);
			if (unit == null)
			{
				return;
			}
			lock (LockObject)
			{
				// Stored so that a later reorder requests the ray along the new segment;
				// updateAsyncCastRay moves the existing cast and keeps the same handle.
				unit.start = start;
				unit.end = end;
				(SingletonBehavior<CollisionSystem>.Instance).updateAsyncCastRay(unit.handle, start, end);
			}
		}


		public void updateRange(string keyword, Guid guid, vec3 start, vec3 end)
		{
			updateRange(via.str.makeHash(keyword), guid, start, end);
		}

		public void updateRange(string keyword, Guid guid, vec3 start, vec3 dir, float dist)
		{
			vec3 end = start + dir * dist;
			updateRange(via.str.makeHash(keyword), guid, start, end);
		}

		public void updateRange(uint hash, Guid guid, vec3 start, vec3 dir, float dist)
		{
			vec3 end = start + dir * dist;
			updateRange(hash, guid, start, end);
		}

		public void updateCondition(uint hash, Guid guid, float period, int priority)
		{
			Unit unit = findUnit(hash, guid);
			if (unit == null)
			{
				return;
			}
			lock (LockObject)
			{
				// Unlike updateRange, these take effect through reorder, which gives the Unit a
				// new handle.
				unit.period = period;
				unit.priority = priority;
				unit.reorder();
			}
		}

		public void updateCondition(string keyword, Guid guid, float period, int priority)
		{
			updateCondition(via.str.makeHash(keyword), guid, period, priority);
		}

		public void updateMode(uint hash, Guid guid, AsyncCastRayMode mode)
		{
			Unit unit = findUnit(hash, guid);
			if (unit == null)
			{
				return;
			}
			lock (LockObject)
			{
				unit.mode = mode;
				unit.reorder();
			}
		}

		public void updateMode(string keyword, Guid guid, AsyncCastRayMode mode)
		{
			updateMode(via.str.makeHash(keyword), guid, mode);
		}

		public void updateFilter(uint hash, Guid guid, via.physics.FilterInfo filter)
		{
			Unit unit = findUnit(hash, guid);
			if (unit == null)
			{
				return;
			}
			lock (LockObject)
			{
				unit.filter = filter;
				unit.reorder();
			}
		}

		public void updateFilter(string keyword, Guid guid, via.physics.FilterInfo filter)
		{
			updateFilter(via.str.makeHash(keyword), guid, filter);
		}


		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(uint hash, Guid guid)
		{
			Unit unit = findUnit(hash, guid);

			if (unit == null)
			{
				return false;
			}
			// Only AsyncCastRayState.True counts as a hit; an unknown key or any other state, such
			// as NotYet, gives false.
			return (SingletonBehavior<CollisionSystem>.Instance).isAsyncCastRay(unit.handle) == AsyncCastRayState.True;
		}

		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(string keyword, Guid guid)
		{
			return isHit(str.makeHash(keyword), guid);
		}

		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns>null指定で未判定。</returns>
		public bool? isHitCompleted(string keyword, Guid guid)
		{
			Unit unit = findUnit(str.makeHash(keyword), guid);

			if (unit == null)
			{
				return null;
			}
			AsyncCastRayState state = SingletonBehavior<CollisionSystem>.Instance.isAsyncCastRay(unit.handle);
			// null covers three cases: an unknown key, a result that is not ready, and the enum's
			// default value. Only a finished cast yields true or false.
			if (state == AsyncCastRayState.NotYet)
			{
				return null;
			}
			if (state == default(AsyncCastRayState))
			{
				return null;
			}

			return state == AsyncCastRayState.True;
		}


		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(uint hash, Guid guid, ref HitResult hit)
		{
			Unit unit = findUnit(hash, guid);

			if (unit == null)
			{
				return false;
			}
			// hit is handed to CollisionSystem, which may fill it; for an unknown key it is
			// returned untouched.
			return (SingletonBehavior<CollisionSystem>.Instance).isAsyncCastRay(unit.handle, ref hit) == AsyncCastRayState.True;
		}

		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(string keyword, Guid guid, ref HitResult hit)
		{
			return isHit(str.makeHash(keyword), guid, ref hit);
		}

		/// <summary>
		/// レイにヒットしたかどうか。
		/// </summary>
		/// <returns>null指定で未判定。</returns>
		public bool? isHitCompleted(string keyword, Guid guid, ref HitResult hit)
		{
			Unit unit = findUnit(str.makeHash(keyword), guid);
			if (unit == null)
			{
				return null;
			}
			AsyncCastRayState state = SingletonBehavior<CollisionSystem>.Instance.isAsyncCastRay(unit.handle, ref hit);
			if (state == AsyncCastRayState.NotYet)
			{
				return null;
			}
			if (state == default(AsyncCastRayState))
			{
				return null;
			}

			return state == AsyncCastRayState.True;
		}

		/// <summary>
		/// チェックモードでのみ有効。レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(uint hash, Guid guid, List<HitResult> hits)
		{
			Unit unit = findUnit(hash, guid);
			if (unit == null)
			{
				return false;
			}
			// hits is passed to the list overload of isAsyncCastRay; the result is still true only
			// for the True state.
			return (SingletonBehavior<CollisionSystem>.Instance).isAsyncCastRay(unit.handle, hits) == AsyncCastRayState.True;
		}

		/// <summary>
		/// チェックモードでのみ有効。レイにヒットしたかどうか。
		/// </summary>
		/// <returns></returns>
		public bool isHit(string keyword, Guid guid, List<HitResult> hits)
		{
			return isHit(str.makeHash(keyword), guid, hits);
		}

		protected override void doUpdate()
		{
			base.doUpdate();

			// Steps run in a fixed order: cancel the flagged casts, remove those Units, then call
			// the handlers, so handlers run only for Units still registered. The null check lets
			// flagged Units be dropped even when CollisionSystem is gone.
			units.ForEach(delegate (Unit unit)
			{
				if (unit.isMarkedDelete && SingletonBehavior<CollisionSystem>.Instance != null)
				{
					SingletonBehavior<CollisionSystem>.Instance.removeAsyncCastRay(unit.handle);
				}
			});
			units.RemoveAll(delegate (Unit unit)
			{
				return unit.isMarkedDelete;
			});
			units.ForEach(delegate (Unit unit)
			{
				if (unit.updateHandler != null)
				{
					unit.updateHandler(unit.owner);
				}
			});
		}


		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			// Cancels every remaining cast, flagged or not, before emptying the list; if
			// CollisionSystem is already gone, the handles are simply discarded.
			units.ForEach(delegate (Unit unit)
			{
				if (SingletonBehavior<CollisionSystem>.Instance != null)
				{
					SingletonBehavior<CollisionSystem>.Instance.removeAsyncCastRay(unit.handle);
				}
			});
			units.Clear();
		}
	}
}
