/*
 * Owns its own navigation helper, ticks it through an AITaskUpdater on every late update, and
 * offers an editor action that fires six path-existence queries from this object to two referenced
 * targets. The helper is built in doAwake, so doStart can register the configured filter set and
 * build the PathQueryInfo; the action returns early until the helper, both targets and that query
 * info exist.
 */
using via;
using via.attribute;
using via.navigation;
using via.navigation.map;
using app.AI;

namespace app.Garnolor
{
	/// <summary>
	/// 経路生成テストス
	/// </summary>
	public class TestGarnolorExistPathMerge
		: DoomsUpdater
	{
		#region// -------------------------------- Member変数 --------------------------------

		/// <summary>
		/// 対象のゲームオブジェクト
		/// </summary>
		[DataMember()]
		private GameObjectRef ObjRefTargetA;

		/// <summary>
		/// 対象のゲームオブジェクト
		/// </summary>
		[DataMember()]
		private GameObjectRef ObjRefTargetB;

		/// <summary>
		/// 群制御情報
		/// </summary>
		[DataMember()]
		private NavigationPathQueryInfoData MyPathQueryInfoData = new NavigationPathQueryInfoData();

		/// <summary>
		/// ナビゲーション
		/// </summary>
		private AINavigationHelper MyNavigationHelper = null;

		/// <summary>
		/// Holds the navigation helper as a task; doLateUpdate runs its before and after phases
		/// each frame.
		/// </summary>
		private AITaskUpdater TaskUpdater = new AITaskUpdater();
		/// <summary>
		/// フィルターインデックス
		/// </summary>
		private int MyFilterIndex = -1;
		private FilterSet MyFilterSet = null;
		private PathQueryInfo MyPathQueryInfo = null;

		#endregion// -------------------------------- Member変数 --------------------------------

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			MyNavigationHelper = new AINavigationHelper(this);
			// Registering here puts the helper in the updater before doStart uses it and before
			// the first doLateUpdate.
			TaskUpdater.addTask(MyNavigationHelper);
		}

		/// <summary>
		/// スタート
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			if (MyPathQueryInfoData != null)
			{

				MyFilterSet = (MyPathQueryInfoData.FilterSetHandle != null) ?
					MyPathQueryInfoData.FilterSetHandle.FilterSet : null;

				if (MyFilterSet != null)
				{
					MyFilterIndex = MyNavigationHelper.addFilterSet(MyFilterSet);
				}

				PathQueryInfo newer = new PathQueryInfo();
				// A negative index, meaning no filter set was registered, leaves FilterGroup at
				// the PathQueryInfo default.
				if (0 <= MyFilterIndex)
				{
					newer.FilterGroup = (uint)MyFilterIndex;
				}
				newer.FilterTarget = MyPathQueryInfoData.FilterTarget;
				newer.InterruptDist = MyPathQueryInfoData.InterruptDistance;

				MyPathQueryInfo = newer;
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			// updateBefore always runs before updateAfter within the same frame, after the base
			// late update.
			TaskUpdater.updateBefore();
			TaskUpdater.updateAfter();
		}

		[ActionAttribute()]
		private void existPath()
		{
			if (MyNavigationHelper == null
				|| ObjRefTargetA.Target == null
				|| ObjRefTargetB.Target == null
				|| MyPathQueryInfo == null)
			{
				return;
			}

			debug.infoLine("[existPath this -> TargetA]1");
			// The first pair of queries omits the query info, and the next two pairs share the
			// same MyPathQueryInfo instance; each pair queries target A and then target B, using
			// positions read at call time.
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetA.Target.Transform.Position,
				makeSuccessHandler("TargetA : 1"), makeFailHandler("TargetA : 1"));
			debug.infoLine("[existPath this -> TargetB]1");
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetB.Target.Transform.Position,
				makeSuccessHandler("TargetB : 1"), makeFailHandler("TargetB : 1"));

			debug.infoLine("[existPath this -> TargetA]2");
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetA.Target.Transform.Position,
				makeSuccessHandler($"TargetA : 2"), makeFailHandler($"TargetA : 2"), MyPathQueryInfo);
			debug.infoLine("[existPath this -> TargetB]2");
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetB.Target.Transform.Position,
				makeSuccessHandler($"TargetB : 2"), makeFailHandler($"TargetB : 2"), MyPathQueryInfo);

			debug.infoLine("[existPath this -> TargetA]3");
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetA.Target.Transform.Position,
				makeSuccessHandler($"TargetA : 3"), makeFailHandler($"TargetA : 3"), MyPathQueryInfo);
			debug.infoLine("[existPath this -> TargetB]3");
			MyNavigationHelper.existPath(GameObject.Transform.Position, ObjRefTargetB.Target.Transform.Position,
				makeSuccessHandler($"TargetB : 3"), makeFailHandler($"TargetB : 3"), MyPathQueryInfo);
		}

		/// <summary>
		/// Each call returns a new delegate instance, so each query below gets its own callback.
		/// </summary>
		private AINavigationHelper.DelegateExistPathSuccess makeSuccessHandler(string text)
		{
			AINavigationHelper.DelegateExistPathSuccess ret = (info) =>
				{
				};
			return ret;
		}

		private AINavigationHelper.DelegateExistPathFail makeFailHandler(string text)
		{
			AINavigationHelper.DelegateExistPathFail ret = (info) =>
				{
				};
			return ret;
		}
	}
}
