/*
 * Runs a keypad puzzle that the player operates with cursor input. doAwake gathers the sound
 * container, light search components and text label and builds a 16-cell key layout. setInteract
 * leads to startInteract, which saves the camera pose, blocks player movement and camera control,
 * picks the answer and turns on detail search. lateUpdate then steps NowState from Init through
 * MainMove, where mainMove handles keys, to Success, SuccessWait or NotSuccess, then Close and
 * Exit, where InteractClose restores the player and IsReturn reports the end. KeyWait is the
 * shared countdown that gates each timed step and is reduced at the end of every lateUpdate.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

using app;

namespace app
{
	/// <summary>
	/// ギミック用数字ロック処理
	/// </summary>
	public class InteractNumberLock : InteractObjectBase
	{
		/// <summary>
		/// 数字ロック移動パラメータ
		/// </summary>
		[Serializable]
		public class NumberLockParam
		{
			/// <summary>
			/// キー表示文字列
			/// </summary>
			public string InputString = "";

			/// <summary>
			/// カーソル座標
			/// </summary>
			public vec3 OffsetPos;

			/// <summary>
			/// キー移動量（上）
			/// </summary>
			public int MoveU = 1;

			/// <summary>
			/// キー移動量（下）
			/// </summary>
			public int MoveD = 1;

			/// <summary>
			/// キー移動量（左）
			/// </summary>
			public int MoveL = 1;

			/// <summary>
			/// キー移動量（右）
			/// </summary>
			public int MoveR = 1;

			/// <summary>
			/// コンストラク
			/// </summary>
			public NumberLockParam(string inputstring, vec3 offsetpos, int moveu, int moved, int movel, int mover)
			{
				InputString = inputstring;
				OffsetPos = offsetpos;
				MoveU = moveu;
				MoveD = moved;
				MoveL = movel;
				MoveR = mover;
			}
		}

		/// <summary>
		/// ステータス
		/// </summary>
		public enum NumberLockState
		{
			NotStart = 0,
			Init,
			MainMove,
			Success,
			SuccessWait,
			NotSuccess,
			Close,
			Exit
		};

		/// <summary>
		/// ステータス
		/// </summary>
		private NumberLockState NowState;

		/// <summary>
		/// 操作終了時の成功戻り値
		/// </summary>
		[Hide]
		public bool ReturnSuccess;

		/// <summary>
		/// 操作終了時の操作戻り値
		/// </summary>
		[Hide]
		public bool IsReturn;

		/// <summary>
		/// カメラをずらす為の座標
		/// </summary>
		public vec3 CameraPosInit = new vec3(0.0f, -0.03f, 0.35f);

		/// <summary>
		/// カメラ・VR用オフセット
		/// </summary>
		[DataMember,Description("VR用のカメラオフセット"),]
		private vec3 VrCameraPosInit = new vec3(0.0f, -0.03f, 0.35f);

		/// <summary>
		/// カメラをずらす為の回転
		/// </summary>
		public vec3 CameraAngleInit = new vec3();

		/// <summary>
		/// カメラをずらす為の回転
		/// </summary>
		[Hide]
		public float RotateSpeed = 1.5f;

		/// <summary>
		/// カメラ座標保持
		/// </summary>
		private vec3 _BackupCameraPos;

		/// <summary>
		/// カメラ回転保持
		/// </summary>
		private Quaternion _BackupCameraRot;

		/// <summary>
		/// カーソル移動子
		/// </summary>
		[DataMember]
		public List<NumberLockParam> NumberLockParamList = new List<NumberLockParam>();

		/// <summary>
		/// 画面など表示対象のライトリスト
		/// </summary>
		private List<LightDetailSearch> LightDetailSearchList = new List<LightDetailSearch>();

		/// <summary>
		/// SE（指定無かった時用の初期化用）
		/// </summary>
		public SePlayParam WwiseInteractSe = new SePlayParam();

		/// <summary>
		/// カーソル番号
		/// </summary>
		private int CursorNum = 0;
	
		/// <summary>
		/// キー総数
		/// </summary>
		private int AllNum = 16;

		/// <summary>
		/// Motion使用するオブジェクトマスト保持
		/// </summary>
		private Motion MyMotion;

		/// <summary>
		/// 操作ガイドアイコンのUI状態保持用
		/// </summary>
		private bool IsOpenUI = false;

		/// <summary>
		/// 入力文字列表示用
		/// </summary>
		private UIStringLabel UIStringLabelComp = null;

		/// <summary>
		/// SE用Wwiseコンテナ
		/// </summary>
		private WwiseContainerApp MyWwiseContainerApp = null;

		/// <summary>
		/// SE再生間隔
		/// </summary>
		private float DispGetWait = 3.0f;

		/// <summary>
		/// プレイヤーのズーム時回転への影響の有無の退避用
		/// </summary>
		private bool PlayerCameraEnabledBack = true;

		/// <summary>
		/// プレイヤーのX軸回転に影響カメラスクリプトの退避用
		/// </summary>
		private bool PlayerUpperVerticalEnabledBack = true;

		/// <summary>
		/// 入力文字列
		/// </summary>
		public string InputNum = "";

		/// <summary>
		/// 正解文字列
		/// </summary>
		public string AnswerNum = "";

#region 追加仕様

		/// <summary>
		/// 数字ロック駆動モード
		/// </summary>
		public enum NumberLockModeParam
		{
			/// <summary>
			/// ForceError sends every ENTER down the failure path while still marking ReturnSuccess
			/// true; see successCheck.
			/// </summary>
			Normal,
			ForceError
		};

		/// <summary>
		/// 数字ロック駆動モード
		/// </summary>
		[Hide]
		public NumberLockModeParam NumberLockMode = NumberLockModeParam.Normal;

		/// <summary>
		/// キャンセル禁止
		/// </summary>
		[Hide]
		public bool IsNoCancel = false;

		/// <summary>
		/// 正解パターン登録用
		/// </summary>
		[Serializable]
		public class AnswerPaternParam
		{
			/// <summary>
			/// ケースが発生時送りフラグ入力用
			/// </summary>
			[GlobalUserDataIdAttribute]
			public Guid ErrorAnswerFlagId;

			/// <summary>
			/// 正解パターン
			/// </summary>
			public string AnswerNum = "";
		}

		/// <summary>
		/// 追加の正解パターン
		/// </summary>
		[Description("正解パターンのセット")]
		public List<AnswerPaternParam> AnswerPatern = new List<AnswerPaternParam>();
		#endregion 追加仕様


		protected override void doAwake()
		{
			//インタラクトカテゴリ
			this._InteractCategory = Category.NoManageInteract;

			//インタラクトタイプ
			this._InteractType = Type.NoManageNumberLock;

			//サーチ対象オブジェクトを自身にセット
			this._SearchObject = GameObject;
			
			//SE再生用にWwiseContainerApp取得
			MyWwiseContainerApp = _SearchObject.getComponent<WwiseContainerApp>();

			//詳細サーチ中にON/OFFさせるにあたって、子階層についているLightDetailSearchをリストに詰め込む
			Util.getComponentsInChildren<LightDetailSearch>( _SearchObject, LightDetailSearchList );
			// The keypad object's own LightDetailSearch, if any, joins the list as well.
			var tempLDS = _SearchObject.getComponent<LightDetailSearch>();
			if ( tempLDS != null )
			{
				LightDetailSearchList.Add( tempLDS );
			}

			//文字表示用
			UIStringLabelComp = Util.getComponentInChildren<UIStringLabel>(_SearchObject);

			//成功失敗の戻り値初期化
			ReturnSuccess = false;

			//終了ステータス初期化
			IsReturn = false;

			//ボタン配置情報の設定
			NumberLockParamList.Add(new NumberLockParam("7"		, new vec3(-0.05f, 0.0f, 0.0f)      , 0, 1, 0, 1));
			// The list forms a 4-by-4 grid read row by row, cells 0 to 15; up and down move by
			// MoveU or MoveD rows of 4, left and right by MoveL or MoveR cells, and 0 blocks that
			// direction.
			NumberLockParamList.Add(new NumberLockParam("8"		, new vec3(-0.02f, 0.0f, 0.0f)      , 0, 1, 1, 1));

			NumberLockParamList.Add(new NumberLockParam("9"		, new vec3(0.02f, 00.0f, 0.0f)      , 0, 1, 1, 1));
			// Wide keys fill several cells: BS at 3 and 7, ENTER at 11 and 15, 0 at 12 and 13,
			// each copy with the same OffsetPos so the cursor shows in one place.
			NumberLockParamList.Add(new NumberLockParam("BS"	, new vec3(0.05f, -0.02f, 0.0f)     , 0, 2, 1, 0));

			NumberLockParamList.Add(new NumberLockParam("4"		, new vec3(-0.05f, -0.04f, 0.0f)    , 1, 1, 0, 1));//5
			NumberLockParamList.Add(new NumberLockParam("5"		, new vec3(-0.02f, -0.04f, 0.0f)    , 1, 1, 1, 1));

			NumberLockParamList.Add(new NumberLockParam("6"		, new vec3(0.02f, -0.04f, 0.0f)     , 1, 1, 1, 1));
			NumberLockParamList.Add(new NumberLockParam("BS"	, new vec3(0.05f, -0.02f, 0.0f)     , 1, 1, 1, 0));

			NumberLockParamList.Add(new NumberLockParam("1"		, new vec3(-0.05f, -0.08f, 0.0f)    , 1, 1, 0, 1));//9
			NumberLockParamList.Add(new NumberLockParam("2"		, new vec3(-0.02f, -0.08f, 0.0f)    , 1, 1, 1, 1));

			NumberLockParamList.Add(new NumberLockParam("3"		, new vec3(0.02f, -0.08f, 0.0f)     , 1, 1, 1, 1));
			// From BS at cell 3, down uses MoveD 2: 3 + 2 × 4 = 11, this ENTER cell.
			NumberLockParamList.Add(new NumberLockParam("ENTER"	, new vec3(0.05f, -0.10f, 0.0f)     , 1, 2, 1, 0));

			// From this 0, right uses MoveR 2 and skips the second 0 cell to reach "." at 14;
			// MoveL 0 blocks left.
			NumberLockParamList.Add(new NumberLockParam("0"		, new vec3(-0.03f, -0.12f, 0.0f)     , 1, 0, 0, 2));//13
			NumberLockParamList.Add(new NumberLockParam("0"		, new vec3(-0.03f, -0.12f, 0.0f)     , 1, 0, 1, 1));
			NumberLockParamList.Add(new NumberLockParam("."		, new vec3(0.02f, -0.12f, 0.0f)     , 1, 0, 1, 1));

			// Up uses MoveU 2: 15 - 8 = 7, the lower BS cell.
			NumberLockParamList.Add(new NumberLockParam("ENTER"	, new vec3(0.05f, -0.10f, 0.0f)     , 2, 0, 1, 0));

			//親クラスのAwakeを呼び出す
			base.doAwake();
		}

		/// <summary>
		/// UserObjectからのインタラクトをセットする
		/// インタラクト原因となるオブジェクトを渡す
		/// </summary>
		public override void setInteract(GameObject userObject)
		{
			//詳細サーチ中の場合、動作しない
			if( IsDetailSearch == false )
			{
				//値格納
				_UserObject = userObject;

				//アイテム取得ギミック
				if(ItemBase != null){
					//アイテムが持てる状態なら動作
					if(SingletonBehavior<InventoryManager>.Instance.checkItemSlotIn(ItemBase)) {
						//インタラクト開始
						startInteract(_UserObject);
					}
				}else{
					//インタラクト開始
					startInteract(_UserObject);
				}
			}
		}

		/// <summary>
		/// インタラクト開始
		/// </summary>
		private void startInteract(GameObject userObject)
		{
			// Resets the result fields so callers polling IsReturn see only this session's
			// outcome.
			IsReturn = false;
			ReturnSuccess = false;
			NowState = NumberLockState.Init;
			MyMotion = _SearchObject.getComponent<Motion>();
			_MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			_MainCameraObj = _MainCamera.GameObject;
			// The pose saved here is what the Exit state blends back to.
			_BackupCameraPos = _MainCameraObj.Transform.Position;
			_BackupCameraRot = _MainCameraObj.Transform.Rotation;

			// Movement and camera control are blocked on the Interact layer; InteractClose lifts
			// them on the same layer.
			SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
			SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

			//正解パターン選別
			foreach(var ptn in AnswerPatern){
				// The first pattern with a non-empty flag ID whose global flag is still false
				// replaces AnswerNum; with patterns A (flag true) and B (flag false), B's answer
				// is used, and if none qualify AnswerNum keeps its earlier value.
				if(ptn.ErrorAnswerFlagId != Guid.Empty && GameManager.getFsmGlobalBoolValueId(ptn.ErrorAnswerFlagId) == false) {
					AnswerNum = ptn.AnswerNum;
					break;
				}
			}

			//画面オブジェクトはオフ（管理対象外によりここで対応）
			if ( LightDetailSearchList.Count > 0 )
			{
				foreach( var iLightDetailSearch in LightDetailSearchList )
				{
					iLightDetailSearch.IsInteract = true;
				}
			}
			//カメラの座標を記録
			var objMat = _MainCameraObj.Transform.WorldMatrix;
			
			GameObject player = GameManager.getPlayer();
			{
				// Without a PlayerCamera, the player's camera, drawing and upper rotation are left
				// alone and the saved Enabled values keep their earlier contents.
				PlayerCamera pc = player.getComponent<PlayerCamera>();
				if(pc != null) {
					//プレイヤカメラを停止、非表示
					PlayerCameraEnabledBack = pc.Enabled;
					pc.Enabled = false;
					player.DrawSelf = false;
					PlayerUpperVerticalRotate pvr = player.getComponent<PlayerUpperVerticalRotate>();
					PlayerUpperVerticalEnabledBack = pvr.Enabled;
					pvr.Enabled = false;
				}

				// Marks this object as the active interaction; the Exit state clears these again.
				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;
				InteractManager.NowInteractObject = this;

				//SEの再生
				WwisePlaySE(WwiseInteractSe);

				// インタラクト完了通知
				successInteract();

				FsmExecute();
				
				//アニメーション終了後のアニメーションの時間を取るため KeyWaitで少し待機
				KeyWait = 0.5f;
				//カメラオーバーライド開始
				if( app.vr.VrManager.IsStereoModeWithInstanceCheck )
				{
					// In stereo mode the camera is overridden and a fade starts; Init ends that
					// fade once the camera has arrived.
					vrStartCameraOverride();
				
					//ブラックインアニメーション開始
					SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractNumberLock");
				}
			}
		}

		/// <summary>
		/// 操作ガイドUIを表示する
		/// </summary>
		private void dispGuideIcon()
		{
			var dispSetting = new GuideIcon.SettingData();
			// The guide choice follows IsNoCancel, matching whether mainMove honours the cancel
			// button.
			if(IsNoCancel == true) {
				dispSetting.GuideID = "guide31";
			} else {
				dispSetting.GuideID = "guide32";
			}
			SingletonBehavior<MenuManager>.Instance.openGuideIcon(dispSetting, "");
			IsOpenUI = true;
		}

		/// <summary>
		/// ルックアット後
		/// </summary>
		public override void lateUpdate()
		{
			//詳細サーチ中の場合、更新する
			if ( IsDetailSearch == true ){
				switch ( NowState ){
				case NumberLockState.Init:
					//カメラを動かす位置を計算
					var mat = _SearchObject.Transform.WorldMatrix;
					// The target position is an offset mapped through the keypad's world matrix;
					// the VrCameraPosInit result is the one kept.
					var camPos = vector.transformCoord(CameraPosInit, mat);
					camPos = vector.transformCoord(VrCameraPosInit, mat);

					// Blends with a fixed weight each frame, so the camera closes in step by step
					// until KeyWait runs out and the exact pose is set.
					_MainCameraObj.Transform.Position = vector.lerp(camPos,_MainCameraObj.Transform.Position, 0.85f);

					//カメラを回転させる角度を計算

					var rot = _SearchObject.Transform.WorldMatrix;
					// CameraAngleInit is in degrees and is applied on top of the keypad's own
					// rotation.
					Quaternion camRot = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(CameraAngleInit));
					camRot = quaternion.mul( camRot, matrix.rotateQuaternion(rot));
					_MainCameraObj.Transform.Rotation = quaternion.lerp(camRot,_MainCameraObj.Transform.Rotation, 0.85f);

					//指定時間が過ぎたら計算後の座標に変更しきる
					if ( KeyWait <= 0.0f ){
						_MainCameraObj.Transform.Position = camPos;
						_MainCameraObj.Transform.Rotation = camRot;
						//入力文字列表示
						if(UIStringLabelComp != null){
							UIStringLabelComp.setActive(true, false);
						}
						//操作ガイドアイコン表示
						dispGuideIcon();
						//start済に変更
						KeyWait = 0.0f;
						NowState = NumberLockState.MainMove;
						//フェード解除
						if( app.vr.VrManager.IsStereoModeWithInstanceCheck )
						{
							SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractNumberLock");
						}
					}
					
					//フェードが上まで上がるまでカメラシフト
					if ( app.vr.VrManager.IsStereoModeWithInstanceCheck )
					{
						vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
						vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
					}
					break;
				case NumberLockState.MainMove://移動中の処理
					mainMove();
					// The cursor marker follows the key's OffsetPos in the keypad's space, so it
					// tracks the object if the object moves.
					vec3 tempPos = NumberLockParamList[CursorNum].OffsetPos;
					var objLokatMat = _SearchObject.Transform.WorldMatrix;
					tempPos = vector.transformCoord(tempPos,objLokatMat);
					//カーソルをキー位置に表示
					SingletonBehavior<MenuManager>.Instance.startDispInteractOperationCursor(MenuManager.InteractOperationCursorType.Right, tempPos);
				break;
				case NumberLockState.Success://正解種別判定完了時の処理
					// successCheck zeroes KeyWait, so this fires on the first Success frame and
					// starts the 2 s wait.
					if( KeyWait <= 0.0f ){
						KeyWait = 2.0f;
						//カーソル非表示
						SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
						NowState = NumberLockState.SuccessWait;
					}
					break;
				case NumberLockState.SuccessWait://正解アニメーションの待ち時間
					if( KeyWait <= 0.0f ){
						NowState = NumberLockState.Close;
					}
					break;
				case NumberLockState.NotSuccess://不正解アニメーションの待ち時間
					// NotSuccess only waits out any KeyWait left from cursor movement (at most 0.3
					// s), so a wrong ENTER ends the session with ReturnSuccess as successCheck
					// left it.
					if( KeyWait <= 0.0f ){
						NowState = NumberLockState.Close;
					}
					break;
				case NumberLockState.Close://視点を戻す
					//入力文字列非表示
					if(UIStringLabelComp != null){
						UIStringLabelComp.setActive(false, false);
					}
					if ( IsOpenUI == true )
					{
						// Clearing IsOpenUI keeps the guide from being closed twice; successCheck
						// may already have closed it.
						SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
						SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
						IsOpenUI = false;
					}
					//終了
					KeyWait = 0.5f;	//「Success→Close」から1フレーム経過してもこの経路に来ないので、少し待つ
					NowState = NumberLockState.Exit;
					if( app.vr.VrManager.IsStereoModeWithInstanceCheck )
					{
						SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractNumberLock");
					}
					break;
				case NumberLockState.Exit://カメラが戻ったら抜ける
					//元に戻る
					_MainCameraObj.Transform.Position = vector.lerp(_BackupCameraPos,_MainCameraObj.Transform.Position, 0.85f);
					_MainCameraObj.Transform.Rotation = quaternion.lerp(_BackupCameraRot,_MainCameraObj.Transform.Rotation, 0.85f);
					//退避値でもう一度カメラ位置を戻すまで
					if(app.vr.VrManager.IsStereoModeWithInstanceCheck) {
						vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
						vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
					}
					if ( KeyWait <= 0.0f ){
						// InteractClose runs while IsDetailSearch is still true, which it needs in
						// order to act; the flag is cleared only afterwards.
						InteractClose();
						IsReturn = true;
						IsDetailSearch = false;
						InteractManager.IsNowInteract = false;
						InteractManager.NowInteractObject = null;
						InteractManager.KeyWait = 1;
					}
					break;
				default:
					break;
				}
			}

			//インタラクト入力待機カウンタ
			if(KeyWait > 0.0f) {
				// Runs after the state switch, so a timeout seen this frame was reached on an
				// earlier frame.
				KeyWait -= via.Application.ElapsedSecond;
			}

			//SE再生カウンタ
			if(DispGetWait > 0.0f) {
				DispGetWait -= via.Application.ElapsedSecond;
			}

			base.lateUpdate();
		}

		/// <summary>
		/// 数字ロック操作中のメイン処理
		/// </summary>
		public void mainMove()
		{
			//詳細サーチ中の場合、動作する
			if ( IsDetailSearch == true ){
				//入力時の操作
				if ( getInteractButton(_UserObject) )
				{
					// The press is handled before movement and whatever KeyWait is; the label of
					// the cell under the cursor picks the action.
					switch ( NumberLockParamList[CursorNum].InputString ){
					case "ENTER":
						triggerSE("SND_DF_SM_SE_PANELKEY_PUSH_ENTER");
						if(successCheck()){
							//正解した場合
							return;//抜ける方処理
						}
						//不正解ステータスに遷移
						NowState = NumberLockState.NotSuccess;
						return;//抜ける方処理
					case "BS":
						triggerSE("SND_DF_SM_SE_PANELKEY_PUSH_BS");
						int inputLength = InputNum.Length;
						//1文字以上
						if(inputLength > 0) {
							// Drops the last character; an empty input is left empty.
							InputNum = InputNum.Substring(0, inputLength - 1);
						}
						break;

					default:
						triggerSE("SND_DF_SM_SE_PANELKEY_PUSH_NUMBER");
						//正解の桁数まで入力可能
						if(InputNum.Length < AnswerNum.Length){
							InputNum += NumberLockParamList[CursorNum].InputString;
						}
						break;	
					}
				}

				//文字を更新
				if(UIStringLabelComp != null){
					UIStringLabelComp.setLabel(InputNum);
				}


				//移動入力待機値
				if(KeyWait <= 0.0f) {
					int tempMove = 0;//キー移動量
					int tempKey = 0;//キー本体

					//上下
					if(getKeyUp()) {
						//上
						tempKey = NumberLockParamList[CursorNum].MoveU;
						tempMove = -4;
					}else if(getKeyDown()) {
						//下
						tempKey = NumberLockParamList[CursorNum].MoveD;
						tempMove = 4;
					}
					if (tempKey != 0 && tempMove != 0){
						//カーソルが動く
						CursorNum += tempKey * tempMove;
						if(CursorNum < 0) {
							CursorNum = 0;
						}
						if(CursorNum >= AllNum) {
							CursorNum = AllNum - 1;
						}
						KeyWait = 0.3f;
					}
					
					//左右
					tempMove = 0;
					tempKey = 0;
					// Horizontal input reads the cell reached by any vertical move this frame, so
					// both moves can apply together.
					if(getKeyLeft()) {
						//左
						tempKey = NumberLockParamList[CursorNum].MoveL;
						tempMove = -1;
					}
					else if(getKeyRight()) {
						//右
						tempKey = NumberLockParamList[CursorNum].MoveR;
						tempMove = 1;
					}
					if (tempKey != 0 && tempMove != 0){
						//カーソルが動く
						CursorNum += tempKey * tempMove;
						if(CursorNum < 0) {
							CursorNum = 0;
						}
						if(CursorNum >= AllNum) {
							CursorNum = AllNum - 1;
						}
						KeyWait = 0.3f;
					}

					//SE
					if ( KeyWait > 0.0f ) {
						string triggerIdName = "SND_DF_SM_SE_CURSOR";
						if ( MyWwiseContainerApp != null ) {
							MyWwiseContainerApp.trigger( triggerIdName );
						}
					}
				}

				//取消 解除可能時
				if(KeyWait <= 0.0f && IsNoCancel == false) {
					// Cancel needs the cooldown to be over and IsNoCancel off, and it is ignored
					// while the game is paused.
					bool keyon = false;
					//終了
					if(getInteractOffButton(_UserObject)) {
						keyon = true;
					}
					//終了判定
					if(keyon == true) {
						//中断できないポーズは動かさない
						if (SingletonBehavior<GameManager>.Instance.IsPause) {
							return;
						}
						NowState = NumberLockState.Close;
					}
				}
			}
		}
		private void triggerSE( string triggerIdName )
		{
			// Empty names and a missing sound container are skipped.
			if ( triggerIdName != "" &&
				MyWwiseContainerApp != null )
			{
				MyWwiseContainerApp.trigger( triggerIdName );
			}
		}

		/// <summary>
		/// 数字合わせ正解判定
		/// </summary>
		private bool successCheck()
		{
			bool ret = false;

			// Normal mode needs an exact string match, so "0123" does not equal "123".
			if(InputNum == AnswerNum) {
				ret = true;
			}

			//強制エラーモードの場合
			if(NumberLockMode == NumberLockModeParam.ForceError) {
				
				// Only the first pattern equal to the input sets its global flag; a match with an
				// empty flag ID ends the search without setting anything.
				foreach(var ptn in AnswerPatern) {
					if(ptn.AnswerNum == InputNum) {
						if(ptn.ErrorAnswerFlagId != Guid.Empty) {
							GameManager.setFsmGlobalBoolValueId(ptn.ErrorAnswerFlagId, true);
						}
						break;
					}
				}

				//戻り値尾は一旦trueにしておく
				ReturnSuccess = true;
				//抜ける方処理にする
				ret = false;
			}

			//正解していたら結果・状態更新
			if(ret){
				//戻り値入力
				ReturnSuccess = true;

				// KeyWait is zeroed below so the Success state starts its 2 s wait on the next
				// lateUpdate.
				triggerSE("SND_DF_SM_SE_PANELKEY_CORRECT");
				//カウンタ初期化
				KeyWait = 0.0f;

				//正解演出開始
				NowState = NumberLockState.Success;

				//決定通知
				if ( UIStringLabelComp != null )
				{
					// The label is told of the decision, and the guide UI closes here, so Close
					// finds IsOpenUI false.
					UIStringLabelComp.notifyDecide( false );
				}

				if ( IsOpenUI == true )
				{
					SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
					SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
					IsOpenUI = false;
				}
				return true;
			}else{
				// Failure clears the input; in ForceError this branch is always taken, and
				// ReturnSuccess stays true for the caller to read after the session closes.
				InputNum = "";
				triggerSE("SND_DF_SM_SE_PANELKEY_INCORRECT");
				return false;
			}

		}

		/// <summary>
		/// Start()
		/// </summary>
		protected override void doStart()
		{
			//親クラス呼び出し
			base.doStart();

			//Item取得
			ItemBase = GameObject.getComponent<Item>();
			// Item is looked for on this object first, then on its direct parent; setInteract then
			// needs an inventory slot for it.
			if(ItemBase == null && GameObject.Transform.Parent != null) {
				var tempTrans = GameObject.Transform.Parent;
				var tempGo = tempTrans.GameObject;
				ItemBase = tempGo.getComponent<Item>();
			}
			WwiseInit( WwiseInteractSe );
		}

		/// <summary>
		/// 通常インタラクトの終了時処理（動的・静的）
		/// </summary>
		protected void InteractClose()
		{
			// Acts only while detail search is on; the Exit state clears IsDetailSearch after this
			// returns.
			if(IsDetailSearch){
				IsReturn = true;

				//プレイヤが掴んでるかどうかは考慮しない
				//掴んでない想定（掴んでたら多分終了できない）
				if(_MainCameraObj != null){
					// Player camera and movement are given back only if a camera was captured in
					// startInteract.
					SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Interact);
					SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
				}
				
				//プレイヤ復帰
				GameObject player = GameManager.getPlayer();
				PlayerCamera pc = player.getComponent<PlayerCamera>();
				if(pc != null) {
					// Restores the Enabled values saved in startInteract and shows the player
					// again.
					pc.Enabled = PlayerCameraEnabledBack;
					player.DrawSelf = true;
					PlayerUpperVerticalRotate pvr = player.getComponent<PlayerUpperVerticalRotate>();
					pvr.Enabled = PlayerUpperVerticalEnabledBack;
				}
				//画面オブジェクトを元に戻す（管理対象外によりここで対応）
				if ( LightDetailSearchList.Count > 0 )
				{
					foreach( var iLightDetailSearch in LightDetailSearchList )
					{
						iLightDetailSearch.IsInteract = false;
					}
				}

				//値をもとに戻す
				InputNum = "";
				
				//入力文字列非表示
				if(UIStringLabelComp != null){
					UIStringLabelComp.setActive(false, false);
				}

				if ( IsOpenUI == true )
				{
					SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
					SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
					IsOpenUI = false;
				}

				// In stereo mode the camera override ends and the fade started in Close is lifted.
				if( app.vr.VrManager.IsStereoModeWithInstanceCheck )
				{
					vrEndCameraOverride();
					
					//ブラックインアニメーション開始
					SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractNumberLock");
				}
			}
		}

		/// <summary>
		/// 強制終了
		/// </summary>
		public override void ForcedTermination(){
			// Restores the player and UI before the base class ends the interaction.
			InteractClose();
			base.ForcedTermination();
		}
	}
}
