/*
 * Coordinates the corpsebag props that belong to the Em8000 enemy. setup runs from doStart and is
 * retried by requestGenerate. It resolves the SpawnInfoSync component from the referenced object,
 * takes the action, generate and damage components from the Em8000 object, and loads the motion
 * parameter set at the current index. Each update compares the player's in-room state with the
 * previous frame to start or stop every prop's idle wind sound. While the Em8000 is alive, update
 * also runs a timer that can step to the next motion parameter set as Em8000 health falls.
 * requestGenerate sends a Generate action to randomly picked generatable props, and a lock-guarded
 * list of spawned enemies is filled by entryAliveSpawnInfo and sampled by getAliveSpawnInfo.
 */
using app.Em8000;
using app.Em8000.Evaluator;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app.Em3000
{
	/// <summary>
	/// エネミー8000(テクスチャルーム)人形の管理クラス.
	/// ここにあること自体が気持ち悪いが、便利なので使用する.
	/// </summary>
	[UpdateOrder( 0)]
	[System.Diagnostics.CodeAnalysis.SuppressMessage( "Sonar Code Smell", "S2674:Return value of \"Interlocked.CompareExchange\" should be checked")]
	public class Em8000CorpsebagManager : DoomsBehavior
	{
		#region 他クラスが使用するプロパティ.

		/// <summary>
		/// セットアップが完了しているか.
		/// </summary>
		public bool IsSuccessSetup
		{
			get { return MyIsSuccesSetup; }
			private set { MyIsSuccesSetup = value; }
		}

		/// <summary>
		/// 生成を要求するオブジェクトへの参照.
		/// </summary>
		public Em8000GenerateManager		GenerateOwner
		{
			get { return MyGenerateOwner; }
			private set { MyGenerateOwner = value; }
		}

		#endregion


		/// <summary>
		/// GameObject生成タイミングで一度だけ通る処理.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			// setup fails when the ObjectManager, the referenced sync object or any required
			// component is not present yet. A failure here is not final, because requestGenerate
			// calls setup again before it does anything.
			IsSuccessSetup	= setup();

			if ( !IsSuccessSetup ) {
				via.debug.errorLine( "[Em8000CorpsebagManager][doStart]IsSuccessSetup is False !!" );
				return;
			}

			// The first motion interval is MySequenceSec, 1 second. Later intervals are drawn from
			// the current parameter set's UpdateSecRange in motionUpdate.
			MyMotionTimer.set( MySequenceSec );
		}

		/// <summary>
		/// 毎フレーム更新処理.
		/// </summary>
		public override void update()
		{
			base.update();

			// After game over, idle wind is stopped only once, guarded by IsChangeToGameOver.
			// Every later frame returns here without reading the state or running motion, so
			// MyOldState keeps its last value.
			if ( SingletonBehavior<GameManager>.Instance.isGameOver() ) {
				if ( !IsChangeToGameOver ) {
					setIdleWindActivation( false );
					IsChangeToGameOver	= true;
				}
				return;
			}

			// The state is read once so the switch, motionUpdate and the stored old state all see
			// the same value within this frame.
			State	currentState	= getState();	//現在の状態を一時変数に格納

			// Only transitions act, so start or stop is sent once per entry or exit rather than
			// every frame. MyOldState starts at INVALID, so a player already in the room on the
			// first valid frame starts the wind. A change to INVALID matches no case and leaves
			// the sounds as they are.
			if ( isChangeState(currentState) ) {
				switch ( currentState ) {
					case State.PlayerInRoom:
						setIdleWindActivation( true );
						break;

					case State.PlayerOutOfRoom:
						setIdleWindActivation( false );
						break;
				}
			}

			if ( isEnableMotionUpdate() ) {
				motionUpdate( currentState );
			}

			// This must stay after the state check. Storing it earlier would make isChangeState
			// compare the state with itself, so it would never report a change.
			MyOldState	= currentState;	//ここで古い状態を更新する
		}

		/// <summary>
		/// 修行人形生成の要求
		/// </summary>
		public bool	requestGenerate( Em8000GenerateManager owner, int taskID, uint num = 1 )
		{
			// A null owner or a zero count is rejected before any setup or sync work is done.
			if ( owner == null ) { return false; }
			if ( num == 0 ) { return false; }

			// Setup is retried lazily, which covers a doStart that ran before the Em8000 object or
			// the sync target existed.
			if ( !IsSuccessSetup )
			{
				IsSuccessSetup	= setup();

				if ( !IsSuccessSetup )
				{
					via.debug.errorLine( "[Em8000CorpsebagManager][requestGenerate]IsSuccessSetup is False !!" );
					return false;
				}
			}

			if ( !MySpawnInfoSync.syncAllSpawnInfo() ) { return false; }

			// The filter keeps only props with an Em8000Corpsebag whose IsGeneratableMolded is
			// true. If fewer props match than num, the selection returns null and no request is
			// sent.
			List<Em8000Corpsebag>	listCorpsebag = selectRandomCorpsebagList( num, ( GameObject obj )=>
				{
					Em8000Corpsebag	corpsebag	= obj.getComponent<Em8000Corpsebag>();
					if ( corpsebag == null ) { return false; }

					return corpsebag.IsGeneratableMolded;
				}
			);

			if ( listCorpsebag == null ) { return false; }

			// Requests are sent one prop at a time. If a later prop has no spawn info, the method
			// returns false after earlier props in the list have already received their Generate
			// request.
			foreach ( Em8000Corpsebag corpsebag in listCorpsebag )
			{
				EnemySpawnInfo	info	= MySpawnInfoSync.getSpawnInfo( corpsebag.GameObject );
				if ( info == null ) { return false; }

				// makeLostSet is called once per prop, using the arm and leg ratios from the
				// owner's Generate directive.
				corpsebag.requestAction( Em8000Corpsebag.ActionArg.Generate, taskID, info, MySpawnInfoSync, owner.makeLostSet( owner.Think.Em8000BattleDirective.Generate.MoldedLostArmRatio, owner.Think.Em8000BattleDirective.Generate.MoldedLostLegRatio ) );
			}

			return true;
		}

		public bool	requestMotion()
		{
			//現在は無し
			return true;
		}

		/// <summary>
		/// 生存しているスポーンインフォをリストに追加.
		/// </summary>
		public void	entryAliveSpawnInfo( EnemySpawnInfo spawnInfo )
		{
			// This lock is shared with getAliveSpawnInfo and getAliveSpawnInfoNum. A duplicate is
			// logged and ignored, so each spawn info is stored at most once.
			lock ( MyLockObj ) {
				if ( MyAliveSpawnInfoList.Contains( spawnInfo ) ) {
					via.debug.errorLine( "MyAliveSpawnInfoList.Contains( spawnInfo) == true" );
					return;
				}

				MyAliveSpawnInfoList.Add( spawnInfo );
			}
		}

		/// <summary>
		/// 生存している修行人形スポーンの１つを返す.
		/// 内部で管理しているリストからランダムに抽出.
		/// </summary>
		public EnemySpawnInfo	getAliveSpawnInfo( bool isConsiderCondition = false )
		{
			lock ( MyLockObj ) {
				if ( SingletonBehavior<ObjectManager>.Instance == null ) { return null; }

				// Entries whose EnemyInstance is null are pruned first, so a removed enemy is
				// never returned.
				updateAliveSpawnInfo();
				if ( MyAliveSpawnInfoList.Count == 0 ) { return null; }

				List<EnemySpawnInfo>	candidate	= new List<EnemySpawnInfo>();

				// When isConsiderCondition is set, enemies within 2.0 units of the player are left
				// out. For example, one at distance 1.5 is skipped and one at 2.5 becomes a
				// candidate.
				if ( isConsiderCondition )
				{
					GameObject	objPlayer	= SingletonBehavior<ObjectManager>.Instance.getPlayer();

					MyAliveSpawnInfoList.ForEach( ( EnemySpawnInfo info ) => {
							if ( MathEx.distance(info.EnemyInstance.Transform.Position, objPlayer.Transform.Position) <= 2.0f ) { return; }
							candidate.Add( info );
						}
					);
				}
				else
				{
					candidate	= MyAliveSpawnInfoList;
				}

				if ( candidate.Count == 0 ) { return null; }

				// The index is the random value modulo the count. With 3 candidates, a random
				// value of 10 gives index 1.
				uint	selectIdx	= via.random.genU32() % (uint)candidate.Count;

				return candidate[ (int)selectIdx ];
			}
		}

		/// <summary>
		/// 生存している修行人形数取得.
		/// ※存在しない場合注意
		/// </summary>
		public uint	getAliveSpawnInfoNum()
		{
			lock ( MyLockObj )
			{
				// Dead entries are pruned before counting, so the count covers only instances that
				// still exist.
				updateAliveSpawnInfo();
				return (uint)MyAliveSpawnInfoList.Count;
			}
		}

		/// <summary>
		/// セットアップ処理.
		/// </summary>
		private bool	setup()
		{
			// Each check returns false at the first missing piece, and later fields stay unset.
			// Fields assigned before the failure keep their values until the next attempt.
			if ( SingletonBehavior<ObjectManager>.Instance == null ) { return false; }

			GameObject	objCollection	= ObjRefSpawnInfoSync.Target;
			if ( objCollection == null ) { return false; }

			MySpawnInfoSync	= objCollection.getComponent<SpawnInfoSync>();
			if ( MySpawnInfoSync == null ) { return false; }

			GameObject	objOwner	= SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( EnemyID.Em8000 ) );
			if ( objOwner == null ) { return false; }

			MyOwnerActionController	= objOwner.getComponent<Em3000ActionController>();
			if ( MyOwnerActionController == null ) { return false; }

			GenerateOwner	= objOwner.getComponent<app.Em8000.Em8000GenerateManager>();
			if ( GenerateOwner == null ) { return false; }

			MyOwnerDamageController	= objOwner.getComponent<Em3000DamageController>();
			if ( MyOwnerDamageController == null ) { return false; }

			// This uses the parameter set at MyCurrentMotionParamIdx, which is 0 on the first run.
			// With an empty Params list, MyCurrentMotionParam stays null and setup fails.
			if ( CorpsebagMotionParameter.Params.Count > 0 ) {
				MyCurrentMotionParam	= CorpsebagMotionParameter.Params[ (int)MyCurrentMotionParamIdx ];
			}

			if ( MyCurrentMotionParam == null ) { return false; }

			return true;
		}

		#region 未使用メソッド（多分、修行人形の生成処理見直し後不要）
		[System.Obsolete]
		private List<EnemySpawnInfo>	selectEnemySpawnInfo( uint num )
		{
			if ( SingletonBehavior<EnemyGeneratorManager>.Instance == null ) { return null; }
			if ( num == 0 )	{
				via.debug.errorLine( "[Em8000CorpsebagManager][selectEnemySpawnInfo]input num is 0 !!" );
				return null;
			}

			List<EnemySpawnInfo>	listSpawnInfo	= SingletonBehavior<EnemyGeneratorManager>.Instance.findSpawnInfos( HashMolded );
			if ( num > listSpawnInfo.Count ) {
				via.debug.errorLine( "[Em8000CorpsebagManager][selectEnemySpawnInfo]num > list.Count !!" );
				return null;
			}

			uint			errorCnt		= 0;

			List<uint>	listSelectId	= new List<uint>();

			for ( int i = 0; i < num; i++ ) {
				uint		selectIdx	= via.random.genU32() % (uint)listSpawnInfo.Count;

				if ( listSelectId.Contains(selectIdx) ) {
					errorCnt++;

					//エラーが多すぎるので連続エラー処理を少なめに設定
					//とりあえずエラー判定は10と多めに設定
					if ( errorCnt > 10 ) { return null; }

					i--;	//ダブったら数減らしてやり直し
				} else {
					errorCnt	= 0;
					listSelectId.Add( selectIdx );
				}
			}

			List<EnemySpawnInfo>	listEnemySpawnInfo = new List<EnemySpawnInfo>( (int)num );

			listSelectId.ForEach( ( uint idx ) => {
				EnemySpawnInfo	info			= listSpawnInfo[ (int)idx ];
				listEnemySpawnInfo.Add( info );
				} );
			return listEnemySpawnInfo;
		}
		#endregion

		/// <summary>
		/// 静止状態(セグ出力なし)の修行人像とスポーンフォーをランダムに選択して返す.
		/// </summary>
		private List<Em8000Corpsebag>		selectRandomCorpsebagList( Func<GameObject, bool> match = null )
		{
			// This overload selects a single prop with the given filter.
			return selectRandomCorpsebagList( 1, match );
		}

		/// <summary>
		/// 静止状態(セグ出力なし)の修行人像とスポーンフォーをランダムに選択して返す.
		/// </summary>
		private List<Em8000Corpsebag>		selectRandomCorpsebagList( uint num = 1, Func<GameObject, bool> match = null )
		{
			if ( SingletonBehavior<EnemyGeneratorManager>.Instance == null ) { return null; }
			if ( num == 0 ) { return null; }

			// Spawn info is synced before props are resolved, so getPropsObject below works on
			// current data.
			if ( !MySpawnInfoSync.syncAllSpawnInfo() ) { return null; }

			List<EnemySpawnInfo>	listSpawnInfo	= SingletonBehavior<EnemyGeneratorManager>.Instance.findSpawnInfos( HashMolded );
			// The method fails early when fewer spawn infos carry the HashMolded key than were
			// requested.
			if ( listSpawnInfo == null || listSpawnInfo.Count < num ) { return null; }

			List<Em8000Corpsebag>	corpsebagCandidateList	= new List<Em8000Corpsebag>();

			// Each spawn info is mapped to its prop through the match filter. Infos with no
			// matching prop, or a prop without Em8000Corpsebag, are dropped.
			listSpawnInfo.ForEach( ( EnemySpawnInfo info ) => {
					GameObject	objPropInstance	= MySpawnInfoSync.getPropsObject( info, match );
					if ( objPropInstance == null ) { return; }

					Em8000Corpsebag	corpsebag	= objPropInstance.getComponent<Em8000Corpsebag>();
					if ( corpsebag == null ) { return; }

					corpsebagCandidateList.Add( corpsebag );
				}
			);

			if ( corpsebagCandidateList.Count < num ) { return null; }
			// When the candidate count equals num exactly, the whole list is returned in its
			// original order without random picking.
			if ( corpsebagCandidateList.Count == num ) { return corpsebagCandidateList; }

			List<Em8000Corpsebag>	listSelected	= new List<Em8000Corpsebag>();

			// Props are picked without replacement, because each chosen prop is removed from the
			// candidates. With 5 candidates and num 2, the second pick draws from the remaining
			// four, so the same prop cannot be chosen twice.
			for ( uint i = 0; i < num; i++ ) {
				if ( corpsebagCandidateList.Count == 0 ) { return null; }

				int	selectIdx		= Util.getRandI( 0, corpsebagCandidateList.Count - 1 );
				if ( corpsebagCandidateList[ selectIdx ] == null ) { return null; }

				listSelected.Add( corpsebagCandidateList[ selectIdx ] );
				corpsebagCandidateList.RemoveAt( selectIdx );
			}

			if ( listSelected.Count <= 0 ) {
				return null;
			}

			return listSelected;
		}

		/// <summary>
		/// インデックスから対応するEm8000の修行人形を返す
		/// </summary>
		private Em8000Corpsebag		getCorpsebagByIndex( uint index )
		{
			EnemySpawnInfo	info			= MySpawnInfoSync.getSpawnInfoByIdx( index );
			if ( !MySpawnInfoSync.syncSpawnInfo( info ) ) { return null; }

			GameObject	objPropInstance	= MySpawnInfoSync.getPropsObject( info );
			if ( objPropInstance == null ) { return null; }

			Em8000Corpsebag	corpsebag	= objPropInstance.getComponent<Em8000Corpsebag>();
			if ( corpsebag == null ) { return null; }

			return corpsebag;
		}

		/// <summary>
		/// プレイヤーが部屋の中にいるかの状態を返す
		/// </summary>
		private State	getState()
		{
			// INVALID is returned when there is no ObjectManager or player. update then sees a
			// change that matches no case.
			if ( SingletonBehavior<ObjectManager>.Instance == null ) { return State.INVALID; }

			GameObject	objPlayer		= SingletonBehavior<ObjectManager>.Instance.getPlayer();
			if ( objPlayer == null ) { return State.INVALID; }

			// The player counts as in the room when the CharacterExistManager list for this room
			// name contains the player object.
			List<GameObject>	listObjInRoom	= SingletonBehavior<CharacterExistManager>.Instance.getExistGameObjects( "TexidermyRoom" );

			foreach ( GameObject objInRoom in listObjInRoom )
			{
				if ( objInRoom == objPlayer )
				{
					return State.PlayerInRoom;
				}
			}

			return State.PlayerOutOfRoom;
		}

		/// <summary>
		/// モーションタイプの抽選
		/// </summary>
		private Em8000Corpsebag.MotionArg	getMotionType()
		{
			List<Em8000CorpsebagMotionRatioParametersBase>	listMotionType	= new List<Em8000CorpsebagMotionRatioParametersBase>();

			listMotionType.Add( MyCurrentMotionParam.RatioLoop );
			listMotionType.Add( MyCurrentMotionParam.RatioSign );

			uint	maxValue	= 0;
			listMotionType.ForEach( ( Em8000CorpsebagMotionRatioParametersBase p ) => {
				maxValue	+= p.Ratio;
				} );

			if ( maxValue == 0 ) {
				via.debug.errorLine( "Motion Parameter is Invalid !! : Select MotionArg.Loop" );
				return Em8000Corpsebag.MotionArg.Loop;
			}

			uint	selectValue	= via.random.genU32() % maxValue;

			foreach ( Em8000CorpsebagMotionRatioParametersBase param in listMotionType ) {
				if ( param.Ratio <= selectValue ) {
					selectValue -= param.Ratio;
					continue;
				}
				return param.MotionType;
			}

			via.debug.errorLine( "Random Select Failed !! : Select MotionArg.Loop" );
			return Em8000Corpsebag.MotionArg.Loop;
		}

		/// <summary>
		/// 全修行人形の環境音再生切り替え.
		/// </summary>
		private void setIdleWindActivation( bool activation )
		{
			// Before setup has found a sync component, nothing is toggled.
			if ( MySpawnInfoSync == null ) { return; }

			// The sync state is refreshed before props are listed. Null objects and objects
			// without Em8000Corpsebag are skipped.
			MySpawnInfoSync.syncAllSpawnInfo();
			MySpawnInfoSync.getAllPropsObject().ForEach( ( GameObject go ) => {
				if ( go == null ) { return; }
				Em8000Corpsebag corpsebag = go.getComponent<Em8000Corpsebag>();
				if ( corpsebag == null ) { return; }
				if (activation) { corpsebag.startIdleWind(); }else{ corpsebag.stopIdleWind(); }
			} );
		}

		/// <summary>
		/// ステート変更しているか
		/// </summary>
		private bool	isChangeState( State currentState )
		{
			return ( MyOldState != currentState );
		}

		/// <summary>
		/// MOT切り替えが出来るか
		/// </summary>
		private bool	isEnableMotionUpdate()
		{
			// Motion updates stop when the owner or its action status is missing, when the owner
			// is dead, when no parameter set is loaded, or after game over.
			if ( MyOwnerActionController == null ) { return false; }

			if ( MyOwnerActionController.Em8000ActionStatus == null ) { return false; }
			if ( MyOwnerActionController.Em8000ActionStatus.IsDead ) { return false; }

			if ( MyCurrentMotionParam == null ) { return false; }

			if (SingletonBehavior<GameManager>.Instance.isGameOver())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Em8000の状態から修行人形のフェイズ変更が出来るか
		/// </summary>
		private bool	isPhaseShift()
		{
			// The last parameter set has no successor, so it never shifts. Otherwise a shift
			// happens once health is at or below TriggerHP. For example, with TriggerHP 500, a
			// health of 480 shifts and a health of 520 does not.
			if ( MyCurrentMotionParamIdx == CorpsebagMotionParameter.Params.Count - 1 ) { return false; }
			if ( MyOwnerDamageController == null ) { return false; }

			if ( MyCurrentMotionParam.TriggerHP >= MyOwnerDamageController.health ) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Motion更新
		/// </summary>
		private void	motionUpdate( State currentState )
		{
			switch ( currentState )
			{
				case		State.PlayerInRoom :
					// Nothing happens until the current interval has elapsed.
					if ( !MyMotionTimer.checkUpdate() ) { return; }

					requestMotion();

					// At most one step is taken per timer expiry, so a large drop in health
					// advances only one parameter set per interval.
					if ( isPhaseShift() ) {
						MyCurrentMotionParamIdx++;
						MyCurrentMotionParam	= CorpsebagMotionParameter.Params[ (int)MyCurrentMotionParamIdx ];
					}

					//更新時間をランダムで更新しつつリグループ
					float	regroupSec	= Util.getRandF( MyCurrentMotionParam.UpdateSecRange.x, MyCurrentMotionParam.UpdateSecRange.y );
					MyMotionTimer.set( regroupSec );
					break;

				case		State.PlayerOutOfRoom :
					break;
			}
		}

		/// <summary>
		/// コレクションから生存しているスポーンインフォを取得してリストに追加.
		/// </summary>
		private void	updateAliveSpawnInfo()
		{
			// Removes entries whose enemy instance no longer exists. The callers hold MyLockObj
			// while this runs.
			MyAliveSpawnInfoList.RemoveAll( ( EnemySpawnInfo info ) => {
				return ( info.EnemyInstance == null );
			} );
		}


		#region Private変数.

		/// <summary>
		/// Editor-assigned object carrying the SpawnInfoSync component. setup reads it.
		/// </summary>
		[DataMember, Description("SpawnInfoSyncが付いているオブジェクトの参照")]
		private GameObjectRef					ObjRefSpawnInfoSync	= new GameObjectRef();

		private SpawnInfoSync					MySpawnInfoSync		= null;
		private bool							MyIsSuccesSetup		= false;
		private float							MySequenceSec		= 1.0f;
		private TinyTimer						MyMotionTimer		= new TinyTimer();

		/// <summary>
		/// Starts at INVALID, so the first valid state seen in update counts as a change.
		/// </summary>
		private Em8000CorpsebagManager.State	MyOldState			= State.INVALID;		//ステート監視用最後に見た状態

		private Em8000GenerateManager		MyGenerateOwner		= null;

		/// <summary>
		/// Ordered motion parameter sets. The index moves forward one set at a time as the owner's
		/// health crosses each set's TriggerHP.
		/// </summary>
		[DataMember]
		private Em8000CorpsebagMotionParameters		CorpsebagMotionParameter;

		//Motパラメータのインデックス殻
		private uint							MyCurrentMotionParamIdx	= 0;
		private Em8000MotionParameter			MyCurrentMotionParam;

		/// <summary>
		/// Read and written only under MyLockObj.
		/// </summary>
		private List<EnemySpawnInfo>			MyAliveSpawnInfoList= new List<EnemySpawnInfo>();

		private Em3000DamageController			MyOwnerDamageController;
		private Em3000ActionController			MyOwnerActionController;

		private object							MyLockObj			= new object();

		//ハッシュ用変数
		static private readonly uint			HashMolded	= via.str.makeHash("MoldedWithFather");

		/// <summary>
		/// One-shot flag that makes the game-over branch stop idle wind only once.
		/// </summary>
		private bool							IsChangeToGameOver	= false;


		private enum				State
		{
			INVALID = -1,
			None			= 0,
			PlayerInRoom,
			PlayerOutOfRoom,
			SUM,
		}

		#endregion
	}
}
