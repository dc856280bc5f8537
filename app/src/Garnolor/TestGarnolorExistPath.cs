/*
 * Takes the navigation helper from a target enemy's think component at start, optionally registers
 * a filter set to build a path query, and lets editor actions ask whether a path exists between
 * two inspector-set points, logging success or failure. IsSuccessSetup becomes true only after the
 * target, its EnemyThinkBase and its navigation are all found, and each query method returns early
 * until then.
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
	public class TestGarnolorExistPath
		: DoomsBehavior
	{
		/// <summary>
		/// 対象のゲームオブジェクト
		/// </summary>
		public GameObjectRef objRefTarget;

		/// <summary>
		/// 開始座標
		/// </summary>
		[ManipulatorInspectBtn()]
		public vec3 startPos;

		/// <summary>
		/// 終了座標
		/// </summary>
		[ManipulatorInspectBtn()]
		public vec3 endPos;

		/// <summary>
		/// 群制御情報
		/// </summary>
		[DataMemberAttribute()]
		private NavigationPathQueryInfoData MyPathQueryInfoData = new NavigationPathQueryInfoData();

		/// <summary>
		/// ナビゲーション
		/// </summary>
		private AINavigationHelper Navigation = null;

		/// <summary>
		/// フィルターインデックス
		/// </summary>
		private int MyFilterIndex = -1;
		private FilterSet MyFilterSet = null;
		private PathQueryInfo MyPathQueryInfo = null;

		private bool IsSuccessSetup = false;

		protected override void doStart()
		{
			base.doStart();

			if (objRefTarget.Target == null)
			{
				return;
			}

			EnemyThinkBase enemyThink = objRefTarget.Target.getComponent<EnemyThinkBase>();
			if (enemyThink == null)
			{
				return;
			}

			Navigation = enemyThink.navigation;
			if (Navigation == null)
			{
				return;
			}

			// When MyPathQueryInfoData is null, setup still succeeds but MyPathQueryInfo stays
			// null, so the filtered action passes a null query info.
			if (MyPathQueryInfoData != null)
			{
				MyFilterSet = (MyPathQueryInfoData.FilterSetHandle != null) ?
					MyPathQueryInfoData.FilterSetHandle.FilterSet : null;

				if (MyFilterSet != null)
				{
					MyFilterIndex = Navigation.addFilterSet(MyFilterSet);
				}

				PathQueryInfo newer = new PathQueryInfo();
				// FilterGroup is set only for a valid index: if addFilterSet returned 2 the group
				// is 2, while the initial -1 (no filter set) leaves the PathQueryInfo default.
				if (0 <= MyFilterIndex)
				{
					newer.FilterGroup = (uint)MyFilterIndex;
				}
				newer.FilterTarget = MyPathQueryInfoData.FilterTarget;
				newer.InterruptDist = MyPathQueryInfoData.InterruptDistance;

				MyPathQueryInfo = newer;
				// Turns off failure warnings only for calls that pass this info; the plain
				// existPath calls do not pass it.
				MyPathQueryInfo.ShowFailedWarning = false;
			}

			IsSuccessSetup = true;
		}

		[ActionAttribute]
		private void queryExistPath()
		{
			if (!IsSuccessSetup)
			{
				return;
			}

			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail);
		}

		[ActionAttribute]
		private void queryExistPathWithNavigationFilter()
		{
			if (!IsSuccessSetup)
			{
				return;
			}

			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail, MyPathQueryInfo);
		}

		private void queryExistMerge()
		{
			if (!IsSuccessSetup)
			{
				return;
			}
			// The query info is required here because four of the six calls below pass it.
			if (MyPathQueryInfo == null)
			{
				return;
			}

			debug.infoLine("[existPath this -> TargetA]1");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail);
			debug.infoLine("[existPath this -> TargetB]1");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail);

			debug.infoLine("[existPath this -> TargetA]2");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail, MyPathQueryInfo);
			debug.infoLine("[existPath this -> TargetB]2");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail, MyPathQueryInfo);

			debug.infoLine("[existPath this -> TargetA]3");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail, MyPathQueryInfo);
			debug.infoLine("[existPath this -> TargetB]3");
			Navigation.existPath(startPos, endPos, handlerSuccess, handlerFail, MyPathQueryInfo);
		}

		/// <summary>
		/// Both handlers log only the runtime type name, so the log shows success or failure but
		/// not which call produced it.
		/// </summary>
		private void handlerSuccess(via.navigation.map.PathInfo pathInfo)
		{
			debug.infoLine($"[{this.GetType().ToString()}]handlerSuccess");
		}

		private void handlerFail(FailReport failReport)
		{
			debug.infoLine($"[{this.GetType().ToString()}]handlerFail");
		}
	}
}
