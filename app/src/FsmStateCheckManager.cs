/*
 * Runs registered check callbacks on each late update for as long as the Fsm they were registered
 * with stays valid. registerFsmStateCheck wraps the Fsm and callback in a Work with a fresh Guid
 * and returns that Guid, and unregisterFsmStateCheck removes the Work holding that Guid. In
 * doLateUpdate, any Work whose Fsm is null or no longer Valid is set aside instead of checked and
 * dropped after the loop, so a callback never runs once its Fsm has ended.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;
using app;
using Action = System.Action;

namespace app
{
	/// <summary>
	/// ステートの参照不具合対策のクラス。
	/// ステートの終了処理が走った瞬間に、ステートのストアを取得しようとすると、
	/// 例外が発生した。
	/// 対策としては、同様のパラメーターなどを持たせ、
	/// Valid同様の機能で、ステートを見て、消滅時に同時に削除するとか。
	/// 結構冗長な処理になってしまうので、マネージャで一元管理し、登録させる形にします。
	/// </summary>
	[UpdateOrder(-20)]   
	public class FsmStateCheckManager : SingletonBehavior<FsmStateCheckManager>
	{
		/// <summary>
		/// チェック参照データ。
		/// </summary>
		private class Work
		{
			private Fsm OwnerFsm;
			private Action CheckMethod;
			/// <summary>
			/// Each Work gets a new Guid, so every registration has its own ID even for the same
			/// Fsm and callback.
			/// </summary>
			private System.Guid WorkID = System.Guid.NewGuid();

			public System.Guid workID { get { return WorkID; } }
			public bool valid
			{
				get
				{
					if (OwnerFsm != null
						&& OwnerFsm.Valid)
					{
						return true;
					}
					return false;
				}
			}

			public Work(via.fsm.Fsm ownerFsm ,Action checkMethod)
			{
				OwnerFsm = ownerFsm;
				CheckMethod = checkMethod;
			}

			public void check()
			{
				if (CheckMethod != null)
				{
					CheckMethod();
				}
			}
		}

		private object LockObject = new object();
		private List<Work> Works = new List<Work>();
		/// <summary>
		/// Scratch list: Works cannot be removed while foreach walks it, so invalid ones wait here
		/// until the loop ends.
		/// </summary>
		private List<Work> RemoveWorks = new List<Work>();

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			foreach(var work in Works)
			{
				if(!work.valid)
				{
					RemoveWorks.Add(work);
					continue;
				}
				
				work.check();
			}

			foreach(var work in RemoveWorks)
			{
				Works.Remove(work);
			}
			RemoveWorks.Clear();
		}


		/// <summary>
		/// FSM情報に基づくチェックを登録する。
		/// </summary>
		/// <param name="ownerFsm">チェック対象Fsm</param>
		/// <param name="checkMethod">チェック実行デリゲート。関数内でFsmを取得して、チェックをしてください。</param>
		/// <returns></returns>
		public System.Guid registerFsmStateCheck(Fsm ownerFsm, Action checkMethod)
		{
			lock (LockObject)
			{
				var work = new Work(ownerFsm, checkMethod);
				Works.Add(work);
				return work.workID;
			}
		}

		/// <summary>
		/// FSM情報に基づくチェックを登録を解除する。
		/// </summary>
		/// <param name="id">Fsm情報に基づくチェックへの登録時にもらったID。</param>
		public void unregisterFsmStateCheck(System.Guid id)
		{
			lock (LockObject)
			{
				var work = Works.Find(delegate (Work p)
				{
					return (p.workID == id);
				});

				if (work != null)
				{
					Works.Remove(work);
				}
			}
		}
	}
}
