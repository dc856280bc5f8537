using System;
using System.Collections.Generic;
using System.Threading;
using via;
using via.attribute;
using via.navigation;
using via.navigation.map;
using app;
using app.Command;



namespace app.AI
{
	////////////////////////////////////////////////////////////////////////////////////////
	//
	//  <<AI>> via.navigationモジュール拡張
	//
	//
	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI専用のナビゲーション機能 拡張提供
	/// </summary>
	public class AINavigationHelper : app.AI.AITask
	{

		/// <summary>
		/// パス検索の割り込み距離
		/// </summary>
		private const float InterruptQueryPathDistance = 80f;

		/// <summary>
		/// 完了結果
		/// </summary>
		public ResultType result {
			get;
			private set;
		}

		/// <summary>
		/// 有効性
		///  ・updateループ内で自身のナビゲーションをアップデート後に設定されている為、
		///    値は前フレームの状態に依存する。
		/// </summary>
		public bool valid {
			get {
				return (
					result == ResultType.Update ||
					result == ResultType.Complete
				);
			}
		}
		

		/// <summary>
		/// ステートタイプ
		/// </summary>
		private enum StateType
		{
			/// <summary>
			/// なし
			/// </summary>
			None,

			/// <summary>
			/// 停止処理中
			/// </summary>
			Stopping,

			/// <summary>
			/// 終了
			/// </summary>
			End
		}
		private StateType State;

		/// <summary>
		/// 完了結果タイプ
		/// </summary>
		public enum ResultType
		{
			None,

			/// <summary>
			/// ナビゲーション更新中
			/// </summary>
			Update,

			/// <summary>
			/// 失敗
			/// </summary>
			Fail,

			/// <summary>
			/// 完了
			/// </summary>
			Complete
		}



		/// <summary>
		/// 経路存在判定 失敗時のデリゲート
		/// </summary>
		public delegate void DelegateExistPathFail(via.navigation.FailReport failReport);

		/// <summary>
		/// 経路存在判定 成功時のデリゲート
		/// </summary>
		public delegate void DelegateExistPathSuccess(via.navigation.map.PathInfo pathInfo);



		/// <summary>
		/// 自身のゲームオブジェクト
		/// </summary>
		public GameObject ownerObj {
			get;
			private set;
		}

		/// <summary>
		/// 自身のビヘイビア・コンポーネント
		/// </summary>
		public Behavior owner {
			get;
			private set;
		}



		/// <summary>
		/// ナビゲーションサーフェイス・コンポーネント
		/// </summary>
		private NavigationSurface NavigationSurface;

		/// <summary>
		/// コマンドリクエスタ・コンポーネント
		/// </summary>
		private CommandRequester CommandRequester;

		/// <summary>
		/// デリゲート登録済みフラグ
		/// </summary>
		private bool IsRegisteredDelegate;

		/// <summary>
		/// 再開用タイマ
		/// </summary>
		private TinyTimer RestartTimer = new TinyTimer();



		/// <summary>
		/// 現在目的位置
		/// </summary>
		///
		/// <remarks>
		/// 経由点の座標が設定される
		/// </remarks>
		public vec3 currentDestination {
			get;
			private set;
		}

		/// <summary>
		/// 最終目的位置
		/// </summary>
		public vec3 finalDestination {
			get;
			private set;
		}

		/// <summary>
		/// 移動方向ベクトル
		/// </summary>
		public vec3 directionVector {
			get;
			private set;
		}

		/// <summary>
		/// 移動方向ベクトル(XZ平面)
		/// </summary>
		public vec3 directionVectorXZ {
			get;
			private set;
		}

		/// <summary>
		/// ナビゲーションベクトル
		/// </summary>
		public vec3 navigationVector {
			get;
			private set;
		}
		


		/// <summary>
		/// ターゲットGameObject
		/// </summary>
		private GameObject Target;

		/// <summary>
		/// ターゲットGameObject 取得/設定
		/// </summary>
		/// <remarks>
		/// 
		///  <para>
		/// GameObjectとしての設定は
		/// ターゲットの座標に対しての相対的な位置として判断される。
		///  </para>
		/// 
		///  <para>
		///  target != null かつ aiTarget == null
		///  </para>
		/// </remarks>
		public GameObject target {
			get {
				return Target;
			}

			set {
				Target = value;
			}
		}



		/// <summary>
		/// ターゲット座標
		/// </summary>
		private vec3 TargetPos;

		/// <summary>
		/// ターゲット座標 取得/設定
		/// </summary>
		/// <remarks>
		/// 
		///  <para>
		/// TargetPos != null かつ target == null かつ aiTarget == null
		///  </para>
		/// </remarks>
		public vec3 targetPos {
			get {
				return TargetPos;
			}
			
			set {
				TargetPos = value;
				target  = null;
			}
		}



		/// <summary>
		/// 思考ターゲット
		/// </summary>
		/// <remarks>
		///  <para>
		/// aiTarget != null のときは、
		/// target のGameObject設定、targetPos の座標設定は無視される。
		/// target, targetPos は null でも結果に影響しない。
		///  </para>
		/// </remarks>
		public AITarget aiTarget {
			get;
			set;
		}


		/// <summary>
		/// 現在のナビゲーションパスの結果情報
		/// </summary>
		private PathInfo CurrentPathInfo = new PathInfo();

		/// <summary>
		/// 現在のナビゲーションパスの結果情報を取得する
		/// </summary>
		public PathInfo currentPathInfo {
			get {
				return CurrentPathInfo;
			}
		}



		/// <summary>
		/// デリゲートハンドル
		/// </summary>
		public NavigationDelegateHandle delegateHandle {
			get {
				return NavigationSurface.DelegateHandle;
			}
		}

		/// <summary>
		/// 垂直エッジ周りイベント用コールバック関数の設定
		/// </summary>
		public via.navigation.AroundVerticalEdgeNotifyDelegate aroundVerticalEdgeNotifyDelegate {
			get {
				return NavigationSurface.AroundVerticalEdgeNotifyDelegate;
			}
			set {
				NavigationSurface.AroundVerticalEdgeNotifyDelegate = value;
			}
		}

		/// <summary>
		/// エージェント高さ
		/// </summary>
		public float agentHeight {
			get {
				return NavigationSurface.AgentHeight;
			}
		}

		/// <summary>
		/// エージェント検出半径
		/// </summary>
		private float DefaultAgentDetectRad = 0.5f;

		/// <summary>
		/// エージェント検出半径
		/// </summary>
		public float agentDetectRad {
			get {
				return NavigationSurface.AgentDetectRad;
			}
			set {
				NavigationSurface.AgentDetectRad = value;
			}
		}



		/// <summary>
		/// 経路ランク
		/// 
		/// 大きいほど優先
		/// </summary>
		public int pathRank {
			get;
			set;
		}



		/// <summary>
		/// ノードリンク情報を使用するかどうか
		/// </summary>
		public bool isUseNodeLinkInfo {
			get {
				return IsUseNodeLinkInfo;
			}
			set {
				IsUseNodeLinkInfo = value;
			}
		}
		private bool IsUseNodeLinkInfo = false;


		/// <summary>
		/// 現在のノードリンク情報
		/// </summary>
		public NodeLinkInfo currentNodeLinkInfo {
			get {
				if (!isUseNodeLinkInfo) {
					return null;
				}

				// 現在のナビの状態から取得した情報
				return CurrentNodeLinkInfo;
			}
			private set {
				CurrentNodeLinkInfo = value;
			}
		}
		private NodeLinkInfo CurrentNodeLinkInfo = new NodeLinkInfo(null, null);


		/// <summary>
		/// 最終ノードリンク情報
		/// </summary>
		public NodeLinkInfo lastNodeLinkInfo {
			get {
				if (!isUseNodeLinkInfo) {
					return null;
				}

				return LastNodeLinkInfo;
			}
			private set {
				LastNodeLinkInfo = value;
			}
		}
		private NodeLinkInfo LastNodeLinkInfo = new NodeLinkInfo(null, null);



		/// <summary>
		/// ナビゲーションフィルター排他制御用オブジェクト
		/// </summary>
		private object LockObjFilterGroups = new object();

		/// <summary>
		/// ナビゲーションフィルターセット登録
		/// </summary>
		///
		/// <returns>成功時は0以上</returns>
		public int addFilterSet(FilterSet filterSet) {

			if (filterSet == null) {
				return -1;
			}


			// Add then IndexOf under one lock, so the index returned is the position of this set;
			// -1 is returned for null.
			int ret = -1;
			try {
				Monitor.Enter(LockObjFilterGroups);

				NavigationSurface.FilterGroups.Add(filterSet);

				ret = NavigationSurface.FilterGroups.IndexOf(filterSet);

			}
			finally {
				Monitor.Exit(LockObjFilterGroups);
			}

			return ret;
		}




		/// <summary>
		/// ポテンシャル(移動可能位置情報)を使用するかどうか
		/// </summary>
		public bool isUsePotalPosInfo {
			get {
				return IsUsePotalPosInfo;
			}
			set {
				if (!value) {
					CurrentPotalPosInfo.clear();
				}

				IsUsePotalPosInfo = value;
			}
		}
		private bool IsUsePotalPosInfo = false;
		
		/// <summary>
		/// ポテンシャル(移動可能位置情報)
		/// </summary>
		private PotalPosInfo CurrentPotalPosInfo = new PotalPosInfo();
		
		/// <summary>
		/// ポテンシャル(移動可能位置情報)を取得する
		/// </summary>
		public PotalPosInfo currentPotalPosInfo {
			get {
				return CurrentPotalPosInfo;
			}
		}





		/// <summary>
		/// クエリリクエストリスト
		/// </summary>
		private List<QueryRequest> QueryRequestList = new List<QueryRequest>();





		/// <summary>
		/// 入口扉を通過する扉情報
		/// </summary>
		private UseDoorInfo CurrentUseDoorInfo = new UseDoorInfo();

		/// <summary>
		/// 入口扉を通過する扉情報を取得
		/// </summary>
		public UseDoorInfo currentUseDoorInfo {
			get {
				return CurrentUseDoorInfo;
			}
		}




		/// <summary>
		/// 制御用デバッグパラメータ
		/// </summary>
		public class DebugParam
		{
			public bool IsDrawPath = false;	//パスを描画するか

			public void copyTo(DebugParam p) {
				if (p == null) {
					return;
				}
				p.IsDrawPath = this.IsDrawPath;
			}
		};
		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="owner">自身のビヘイビアコンポーネント</param>
		public AINavigationHelper(Behavior owner) {
			this.owner = owner;
			this.ownerObj = owner.GameObject;

			this.NavigationSurface = this.ownerObj.getComponent<NavigationSurface>();
			this.CommandRequester = this.ownerObj.getComponent<CommandRequester>();


			// The surface's radius at construction becomes the default that the start overloads
			// without a radius restore.
			DefaultAgentDetectRad = this.NavigationSurface.AgentDetectRad;
			this.registerDelegate();
		}





		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="target">ターゲットオブジェクト</param>
		public void start(GameObject target) {

			// ターゲット設定
			this.NavigationSurface.TargetGameObject = target;

			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = DefaultAgentDetectRad;

			// 開始
			start();
		}

		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="target">対象オブジェクト</param>
		/// <param name="detectRad">検出半径</param>
		public void start(GameObject target, float detectRad) {

			// ターゲット設定
			this.NavigationSurface.TargetGameObject = target;

			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = detectRad;

			// 開始
			start();
		}




		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="targetPos">目的座標</param>
		public void start(vec3 targetPos) {

			// ターゲット設定
			this.targetPos = targetPos;
			this.NavigationSurface.TargetPos = targetPos;

			// 自ターゲットはnullにしておく
			this.NavigationSurface.TargetGameObject = null;


			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = DefaultAgentDetectRad;

			// 開始
			start();
		}

		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="targetPos">目的座標</param>
		/// <param name="detectRad">検出半径</param>
		public void start(vec3 targetPos, float detectRad) {

			// ターゲット設定
			this.targetPos = targetPos;
			this.NavigationSurface.TargetPos = targetPos;

			// 自ターゲットはnullにしておく
			this.NavigationSurface.TargetGameObject = null;

			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = detectRad;

			// 開始
			start();
		}




		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="target">思考ターゲット</param>
		public void start(AITarget AITarget)
		{
			// 思考ターゲットの設定
			this.aiTarget = AITarget;

			// 自ターゲットはnullにしておく
			this.NavigationSurface.TargetGameObject = null;

			// 目的座標設定
			this.NavigationSurface.TargetPos = AITarget.getPosition();

			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = DefaultAgentDetectRad;

			// 開始
			start();
		}

		/// <summary>
		/// ナビゲーション開始
		/// </summary>
		///
		/// <param name="target">思考ターゲット</param>
		/// <param name="detectRad">検出半径</param>
		public void start(AITarget AITarget, float detectRad)	
		{
			// 思考ターゲットの設定
			this.aiTarget = AITarget;

			// 自ターゲットはnullにしておく
			this.NavigationSurface.TargetGameObject = null;


			// 目的座標設定
			this.NavigationSurface.TargetPos = AITarget.getPosition();

			// 検出半径の設定
			this.NavigationSurface.AgentDetectRad = detectRad;


			// 開始
			start();
		}



		/// <summary>
		/// ナビゲーションを再開
		/// </summary>
		public void restartNavi() {
			this.NavigationSurface.stop();
			start();
		}



		/// <summary>
		/// 止まるための設定
		/// </summary>
		/// <remarks>
		/// 
		///  <para>
		/// updateBeforeの最初のタイミングで制御を設定し、
		///   次のタイミングで走行する。
		///  </para>
		///  
		///  <para>
		/// requestエンジンのリクエスト更新順が不定の為、
		///   走行ではなく移動の終了タイミングで走行を終了させる。
		/// 
		/// 
		///  NavigationのaddUpdateBeforeで登録するモードだと、
		///  aiのupdate内では機能しない模様。
		///  </para>
		/// 
		/// </remarks>
		public void stop() {

			// Only flags the request; the surface is actually stopped at the start of the next
			// updateBefore, which then skips steering for that frame.
			this.State = StateType.Stopping;
		
		}



		/// <summary>
		/// クエリリクエスト実行
		/// </summary>
		///
		/// <returns>実行したリクエスト数</returns>
		public int executeQueryRequest() {

			int ret = this.QueryRequestList.Count;

			// Every queued request is sent as an asynchronous query in one batch, and the list is
			// emptied, so a request is issued at most once.
			this.QueryRequestList.ForEach( (QueryRequest request) => {
				if(request.pathQueryInfo != null) {
					this.NavigationSurface.queryPath(request.startPos, request.endPos, request.queryReport, request.pathQueryInfo, true);
				}
				else {
					this.NavigationSurface.queryPath(request.startPos, request.endPos, request.queryReport, request.interruptDist, true);
				}
			});

			this.QueryRequestList.Clear();
			
			return ret;
		}


		/// <summary>
		/// パス検索(非同期・要求)
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 特定条件下でのクエリリクエスト。
		/// ※既にリクエスト済み かつ 割り込み距離が小さい
		/// </para>
		///  
		/// </remarks>
		public void queryPath(vec3 startPos, vec3 endPos, QueryFinished queryReport, float interruptDist = InterruptQueryPathDistance) {

			// 同じリクエストがあるかどうかを検索
			var findRequest = this.QueryRequestList.Find( (r) => { return r.isNearEqual(startPos, endPos); });
			// Requests with nearly equal endpoints are merged: the larger interrupt distance is
			// kept and the callbacks are chained, so each caller is still notified by the single
			// query.
			if (findRequest != null) {

				// 割り込み距離が近くなるなら更新しておく
				if (findRequest.interruptDist < interruptDist) {
					findRequest.interruptDist = interruptDist;
				}

				// リクエスト内容は同じだが、クエリ完了時にDelegate実行可能性があるため、クエリリクエスト追加
				findRequest.queryReport += queryReport;

				return;
			}


			// クエリリクエスト追加
			var request = new QueryRequest();

			request.startPos = startPos;
			request.endPos = endPos;
			request.queryReport = queryReport;
			request.interruptDist = interruptDist;

			this.QueryRequestList.Add(request);
		}

		/// <summary>
		/// パス検索(非同期・要求)
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 特定条件下でのクエリリクエスト。
		/// ※既にリクエスト済み かつ 割り込み距離が小さい
		/// </para>
		///  
		/// </remarks>
		public void queryPath(vec3 startPos, vec3 endPos, PathQueryInfo pathQueryInfo, QueryFinished queryReport) {

			// 同じリクエストがあるかどうかを検索
			var findRequest = this.QueryRequestList.Find( (r) => { return r.isNearEqual(startPos, endPos, pathQueryInfo); });
			if (findRequest != null) {

				// 割り込み距離が近くなるなら更新しておく
				if (findRequest.pathQueryInfo.InterruptDist < pathQueryInfo.InterruptDist) {
					findRequest.pathQueryInfo.InterruptDist = pathQueryInfo.InterruptDist;
				}

				// リクエスト内容は同じだが、クエリ完了時にDelegate実行可能性があるため、クエリリクエスト追加
				findRequest.queryReport += queryReport;

				return;
			}


			// クエリリクエスト追加
			var request = new QueryRequest();

			request.startPos = startPos;
			request.endPos = endPos;
			request.queryReport = queryReport;
			request.pathQueryInfo = pathQueryInfo;

			this.QueryRequestList.Add(request);
		}



		/// <summary>
		/// パス検索(同期)
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 処理自体が重たいので、積極的には使わない。
		///  </para>
		///  
		/// </remarks>
		public void queryPathSync(vec3 startPos, vec3 endPos, QueryFinished queryReport, float interruptDist = InterruptQueryPathDistance) {
		
			//クエリリクエスト
			this.NavigationSurface.queryPath(startPos, endPos, queryReport, interruptDist, false);
		}

		/// <summary>
		/// パス検索(同期)
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 処理自体が重たいので、積極的には使わない。
		///  </para>
		///  
		/// </remarks>
		public void queryPathSync(vec3 startPos, vec3 endPos, PathQueryInfo pathQueryInfo, QueryFinished queryReport) {

			// クエリリクエスト
			NavigationSurface.queryPath(startPos, endPos, queryReport, pathQueryInfo, false);
		}


		/// <summary>
		/// パス検索(同期)
		/// </summary>
		///
		/// <returns>true:経路あり</returns>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 扉に入るときに使用する可能性がある。
		/// </para>
		///  
		/// </remarks>
		public bool existPathSync(vec3 startPos, vec3 endPos, float interruptDist = InterruptQueryPathDistance) {

			var report = new PathQueryReport();

			return (
				this.NavigationSurface.queryPathSync(startPos, endPos, report, interruptDist) &&
				report.Exist
			);
		}


		/// <summary>
		/// 経路存在判定
		/// </summary>
		///
		/// <param name="startPos">開始 座標</param>
		/// <param name="endPos">終了 座標</param>
		/// <param name="handlerExistPath">経路が存在した場合に呼ばれるハンドラ</param>
		/// <param name="handlerFailedPath">経路が存在しなかった場合に呼ばれるハンドラ</param>
		///
		/// <remarks>
		///  パス検索する。
		/// </remarks>
		public void existPath(vec3 startPos, vec3 endPos, DelegateExistPathSuccess handlerExistPath, DelegateExistPathFail handlerFailedPath) {

			existPath(startPos, endPos, handlerExistPath, handlerFailedPath, getOwnPathQueryInfo());
		}

		/// <summary>
		/// 経路存在判定
		/// </summary>
		///
		/// <param name="startPos">開始 座標</param>
		/// <param name="endPos">終了 座標</param>
		/// <param name="handlerExistPath">経路が存在した場合に呼ばれるハンドラ</param>
		/// <param name="handlerFailedPath">経路が存在しなかった場合に呼ばれるハンドラ</param>
		/// <param name="pathQueryInfo">パスクエリ情報</param>
		///
		/// <remarks>
		///  パス検索する。
		/// </remarks>
		public void existPath(vec3 startPos, vec3 endPos, DelegateExistPathSuccess handlerExistPath, DelegateExistPathFail handlerFailedPath, PathQueryInfo pathQueryInfo) {

			// クエリリクエストが完了したときのハンドラ
			var handlerQueryFinished = new QueryFinished((PathQueryReport report) => {

				// 経路が存在しなかった場合
				if(report.Exist == false) {

					// 経路が存在しなかった場合のハンドラを呼び出す
					if(handlerFailedPath != null) {
						handlerFailedPath(report.FailReport);
					}
					
					return;
				}

				// 存在した場合は、報告毎にハンドラを呼び出す
				if(handlerExistPath != null) {
					handlerExistPath(report.PathInfo);
				}
			});



			// The handler is built first, but with no query info nothing is queued and neither the
			// success nor the failure handler is ever called.
			if(pathQueryInfo == null) {
				
				// パスクエリ情報が与えられていない
				debug.errorLine("[" + this.GetType().ToString() + "]pathQueryInfo is null !!");

				return;
			}


			// 失敗ログ出力抑止
			pathQueryInfo.ShowFailedWarning = false;


			// 同等のクエリリクエストがあるかどうかを検索
			var findRequest = this.QueryRequestList.Find( (r) => { return r.isNearEqual(startPos, endPos, pathQueryInfo); });
			if(findRequest != null) {
				
				// 割り込み距離が近くなるなら更新しておく
				if(findRequest.pathQueryInfo.InterruptDist < pathQueryInfo.InterruptDist) {
					findRequest.pathQueryInfo.InterruptDist = pathQueryInfo.InterruptDist;
				}


				// リクエスト内容は同じだが、クエリ完了時にハンドラ実行可能性があるため、ハンドラを追加する
				findRequest.queryReport += handlerQueryFinished;
				
				return;
			}


			// 新規クエリリクエストを追加
			var request = new QueryRequest();
			
			request.startPos = startPos;
			request.endPos = endPos;
			request.queryReport = handlerQueryFinished;
			request.pathQueryInfo = pathQueryInfo;

			this.QueryRequestList.Add(request);
		}




		/// <summary>
		/// 初期化
		/// </summary>
		public override void setup() {
			base.setup();

			// ナビゲーション管理クラスにペアリング
			AINavigationManager.Instance.addNavigationHelper(this);
		}



		/// <summary>
		/// 削除解除
		/// </summary>
		public override void clean() {
			base.clean();

			// ナビゲーション管理クラスから外す
			AINavigationManager.Instance.removeNavigationHelper(this);
		}



		/// <summary>
		/// 開始
		/// </summary>
		public override void restart() {
			// Delegateの再登録
			this.registerDelegate();
		}



		/// <summary>
		/// デリゲートの登録解除
		/// </summary>
		public override void clear() {

			this.unregisterDelegate();
		}



		/// <summary>
		/// 中断
		/// </summary>
		public override void suspend() {
			base.suspend();

			this.stop();
		}



		/// <summary>
		/// 更新(ナビゲーションアップデート前)
		/// </summary>
		public override void updateBefore() {

			// 停止判定
			if(this.State == StateType.Stopping){

				// 停止処理
				this.NavigationSurface.stop();
				this.RestartTimer.clear();
				
				// ステート
				this.State = StateType.None;

				// 完了結果タイプをリセット
				this.result = ResultType.None;


				// カレント情報を無効にしておく
				this.CurrentPathInfo.valid = false;
				// Cached path, portal and door data are dropped here so readers never see values
				// from a route that has just been stopped.
				this.CurrentPotalPosInfo.clear();
				this.CurrentUseDoorInfo.clear();


				// 停止中のナビゲーションは動作させない
				return;
			}



			// 再開用タイマ
			if(this.RestartTimer.isSet)	{

				// 再開タイミング判定
				if(this.RestartTimer.checkUpdate(false)) {

					// 再開
					this.start();

					// 再開用タイマリセット
					this.RestartTimer.clear();
				}
			}



			// ナビゲーション制御
			if(this.valid)
			{
				// 方向に応じての移動制御
				float rad = MathEx.xzAngleDeg(this.directionVector);
				// Runs only while the last callback was Update or Complete, so after a failure or
				// a stop no move command is issued until navigation reports again. The stick angle
				// is the XZ heading of directionVector in degrees, with full stick strength 1.
				this.CommandRequester.addRequestWithStick(CommonID.MoveDirection, 1f, rad);
			}
		}

		/// <summary>
		/// 更新(ナビゲーションアップデート後)
		/// </summary>
		public override void updateAfter() {
			


			// ターゲット座標の設定
			vec3 targetPos = this.TargetPos;


			// Target priority is aiTarget, then the GameObject, then the stored TargetPos, and the
			// chosen position is pushed to the surface every frame so moving targets are tracked.
			if(aiTarget != null) {
				// 思考ターゲットが設定されている場合、思考ターゲットの場所を使用する
				targetPos = aiTarget.getPosition();
				aiTarget.drawDebug();
			}
			else if (this.Target != null)
			{
				// ゲームオブジェクトが設定されている場合、ゲームオブジェクトの場所を使用する
				targetPos = this.Target.Transform.Position;
			}
			

			// ターゲット設定
			this.NavigationSurface.TargetPos = targetPos;


			// クリア
			this.CurrentUseDoorInfo.clear();
		}



		/// <summary>
		/// 開始
		/// </summary>
		private void start() {

			// ナビ開始
			this.NavigationSurface.start();


			// データ初期化
			this.result = ResultType.None;
			this.State = StateType.None;
		}



		/// <summary>
		/// ランク付き経路で開始
		/// </summary>
		private void startPathRank() {

			// ナビ開始
			this.NavigationSurface.start(this.pathRank);

			
			// データ初期化
			this.result = ResultType.None;
			this.State = StateType.None;
		}



		/// <summary>
		/// ナビゲーション情報の反映
		/// </summary>
		///
		/// <param name="navInfo">ナビゲーション情報</param>
		private void applyNavigationInfo(NavigationInfo navInfo) {

			// 目的地
			this.currentDestination = navInfo.CurrentDestination;
			this.finalDestination = navInfo.FinalDestination;

			// 求めるべきナビゲーションの方向
			this.directionVector = navInfo.DirectionVector;
			this.directionVectorXZ = navInfo.DirectionVectorXZ;

			// その時点でのナビゲーションベクトル
			this.navigationVector = navInfo.NavigationVector;


			// ノードリンク情報更新
			if (this.isUseNodeLinkInfo) {

				// 現在のナビゲーション状態が持つ、注目しているノードとリンクを更新する
				NodeInfo node = navInfo.queryCurrentNode();
				LinkInfo link = navInfo.queryNextLink();

				var nodeLinkInfo = new NodeLinkInfo(node, link);
				this.currentNodeLinkInfo = nodeLinkInfo;

				// 有効な場合、保存しておく
				if (NodeLinkInfo.Validation.Valid == nodeLinkInfo.validation) {
					this.lastNodeLinkInfo = nodeLinkInfo;
				}
			}



			// カレントのパス情報(クエリ中は常にfalse)
			PathQueryReport query_result = navInfo.queryPath();
			// While a query is still running Exist is false, so exist is cleared but valid is left
			// as it was.
			if(query_result.Exist)
			{
				this.CurrentPathInfo.valid = true;
				this.CurrentPathInfo.exist = true;

				// 対象位置までの距離
				this.CurrentPathInfo.distance = query_result.PathInfo.calcDistance();

				// ポテンシャル情報更新
				if (this.IsUsePotalPosInfo) {
					this.CurrentPotalPosInfo.setPotalPos(query_result.PathInfo);
				}
			}
			else
			{
				this.CurrentPathInfo.exist = false;

				// ポテンシャル情報クリア
				if (this.IsUsePotalPosInfo) {
					this.CurrentPotalPosInfo.clear();
				}
			}
		}



		/// <summary>
		/// ナビゲーションハンドラ登録
		/// </summary>
		private void registerDelegate()
		{
			// The flag stops the handlers from being added twice when restart runs again.
			if( !IsRegisteredDelegate )
			{
				// デリゲートハンドルのナビ更新デリゲートに登録
				this.NavigationSurface.DelegateHandle.NavigationUpdateDelegate			+= navUpdate;

				// デリゲートハンドルのナビ完了デリゲートに登録
				this.NavigationSurface.DelegateHandle.NavigationCompleteDelegate		+= navComplete;

				// デリゲートハンドルのナビ失敗デリゲートに登録
				this.NavigationSurface.DelegateHandle.NavigationFailDelegate			+= navFail;

				// デリゲートハンドルの地形属性デリゲートに登録
				this.NavigationSurface.DelegateHandle.NavigationAttributesNotifyDelegate += navAttributeNotify;


				// フラグ更新
				this.IsRegisteredDelegate = true;
			}
		}



		/// <summary>
		/// デリゲートハンドルからデリゲートの解除
		/// </summary>
		private void unregisterDelegate() {

			if (this.IsRegisteredDelegate) {

				// The handle and each delegate are checked first so that removing handlers after
				// the surface has cleared them does nothing.
				if(this.NavigationSurface.DelegateHandle != null) {

					// デリゲートハンドルのナビ更新デリゲートから削除
					if(this.NavigationSurface.DelegateHandle.NavigationUpdateDelegate != null) {
						this.NavigationSurface.DelegateHandle.NavigationUpdateDelegate -= navUpdate;
					}

					// デリゲートハンドルのナビ完了デリゲートから削除
					if(this.NavigationSurface.DelegateHandle.NavigationCompleteDelegate != null) {
						this.NavigationSurface.DelegateHandle.NavigationCompleteDelegate -= navComplete;
					}

					// デリゲートハンドルのナビ失敗デリゲートから削除
					if(this.NavigationSurface.DelegateHandle.NavigationFailDelegate != null) {
						this.NavigationSurface.DelegateHandle.NavigationFailDelegate -= navFail;
					}

					// デリゲートハンドルの地形属性デリゲートから削除
					if(this.NavigationSurface.DelegateHandle.NavigationAttributesNotifyDelegate != null) {
						this.NavigationSurface.DelegateHandle.NavigationAttributesNotifyDelegate -= navAttributeNotify;
					}
				}


				// フラグ更新
				this.IsRegisteredDelegate = false;
			}
		}



		/// <summary>
		/// ナビゲーション更新
		/// </summary>
		///
		/// <param name="navInfo">ナビゲーション情報</param>
		private void navUpdate(NavigationInfo navInfo) {

			// 既に終わっていたら上書きしない
			if (this.result != ResultType.Complete) {
				// Complete is sticky: later update callbacks neither downgrade the result nor
				// overwrite destination and direction data until start resets it to None.
				this.result = ResultType.Update;
			} else {
				return;
			}


			// ナビゲーション情報の適用
			this.applyNavigationInfo(navInfo);
		}



		/// <summary>
		/// ナビゲーション完了
		/// </summary>
		private void navComplete() {

			// State End is only a marker here; updateBefore acts only on Stopping, so End does not
			// stop anything by itself.
			this.result = ResultType.Complete;


			// ステート
			this.State = StateType.End;
		}
		


		/// <summary>
		/// ナビゲーション失敗
		/// </summary>
		private void navFail(via.navigation.FailReport failReport) {

			// A failure schedules an automatic restart about one second later; updateBefore checks
			// this timer each frame and calls start when it expires.
			this.result = ResultType.Fail;


			// 再開用タイマ
			this.RestartTimer.set(1f, false, TinyTimer.Mode.Up);
		}



		/// <summary>
		/// ノードの属性に対応した処理
		/// </summary>
		///
		/// <param name="naviInfo">ナビゲーション情報</param>
		/// <param name="node">ノード情報</param>
		private bool navAttributeNotify(NavigationInfo naviInfo, NodeInfo nodeInfo) {

			// 扉属性はナビゲーションで持つ情報に登録しておく
			if (nodeInfo.hasAttribute("Door")) {

				// 扉情報
				this.CurrentUseDoorInfo.searchUseDoor(this.ownerObj, naviInfo);
			}

			// Always returns true for every node, whether or not it has a door.
			return true;
		}







		/// <summary>
		/// 目的地設定
		/// </summary>
		///
		/// <param name="targetPos">ターゲット座標</param>
		private void setTargetPos(vec3 targetPos)
		{
			this.NavigationSurface.TargetGameObject = null;
			this.NavigationSurface.TargetPos = targetPos;
		}



		/// <summary>
		/// 目的地設定
		/// </summary>
		///
		/// <param name="targetObj">ターゲットオブジェクト</param>
		private void setTarget(GameObject targetObj)
		{
			this.NavigationSurface.TargetGameObject = targetObj;
			this.NavigationSurface.TargetPos = new vec3(0, 0, 0);
		}



		/// <summary>
		/// 目的地設定
		/// </summary>
		///
		/// <param name="targetObj">ターゲットオブジェクト</param>
		/// <param name="offsetPos">オフセット</param>
		private void setTarget(GameObject targetObj, vec3 offsetPos)
		{
			this.NavigationSurface.TargetGameObject = targetObj;
			this.NavigationSurface.TargetPos = offsetPos;
		}






		/// <summary>
		/// 自身用パスクエリ情報
		/// </summary>
		private PathQueryInfo OwnPathQueryInfo;



		/// <summary>
		/// Returns one shared object that is reused for every call; filters and the 80 interrupt
		/// distance are rewritten each time, so earlier merged requests that hold it see the new
		/// values.
		/// </summary>
		private PathQueryInfo getOwnPathQueryInfo() {

			if(this.OwnPathQueryInfo == null) {

				this.OwnPathQueryInfo = new PathQueryInfo();
			}


			this.OwnPathQueryInfo.FilterGroup = NavigationSurface.NavigationFilterGroup;
			this.OwnPathQueryInfo.FilterTarget = NavigationSurface.NavigationFilterTarget;

			this.OwnPathQueryInfo.InterruptDist = InterruptQueryPathDistance;



			return this.OwnPathQueryInfo;
		}

	}
}
