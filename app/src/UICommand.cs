/*
 * Wraps a CommandUpdater given to setup and gates every query on menu state: while the VR guide
 * icon is open only OpenGuideVr passes, and no command passes while a cutin is not closed. For the
 * four direction commands it adds key repeat, with one DircRepeatUpdater per DircType created in
 * setup and advanced once per call to update. isRepeat then reports a press on the first frame,
 * again after 0.2 s, and every 0.03 s after that while the key is held. setup must run before
 * update or any repeat query, because it creates the trackers.
 */
using System;

using app.Command;
using via;
using via.attribute;
using via.gui;
using via.render;
using debug = via.debug;


namespace app
{
	/// <summary>
	/// UIコマンドクラス
	/// シーン遷移をすると遷移先のシーンに引き継がれてしまうため、リソースに情報を保持させる
    /// （MonoBehavior or DoorsBhavior継承にしない）
	/// </summary>
	public class UICommand
    {
		/// <summary>
		/// 方向キーの種類。リピートの更新情報の配列のインデックスに使用している
		/// </summary>
        public enum DircType
        {
			Up,
			Down,
			Left,
			Right
        };
		/// <summary>
		/// Sized by the number of DircType members, which is 4, and indexed by (int)DircType; the
		/// entries are only created in setup.
		/// </summary>
		private DircRepeatUpdater[] _DircRepeats = new DircRepeatUpdater[Enum.GetValues(typeof(DircType)).Length];

		/// <summary>
		/// 方向キーコマンドのリピートの更新情報
		/// </summary>
		private class DircRepeatUpdater
        {
			// 登録されたCommandUpdater
			private CommandUpdater _Command;
			// 更新対象のコマンドID
			private uint _CommandID;
			// 入力フラグ
			private bool _IsInputFlag;
			// リピート用の時間をカウントするもの 
			private float _RepeatInvervalCount;
			// リピート中か
			private bool _IsRepating;
			// 方向キーの初回入力時はTrue
			private bool _IsDircInputFirst;

			// 初回入力時のリピートインターバル
			private float _RepeatInvervalFirst = 0.2f;
			// リピート時のリピートインターバル
			private float _RepeatInverval = 0.03f;
			

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="command"></param>
			/// <param name="commandID"></param>
			public DircRepeatUpdater(CommandUpdater command, uint commandID)
			{
				// The updater is held directly, so a later setup with a new updater builds new
				// trackers instead of changing this one.
				_Command = command;
				_CommandID = commandID;
			}

			/// <summary>
			/// 更新処理
			/// </summary>
			public void update()
			{
				// リピートのインターバルカウントを減らす
				if(_RepeatInvervalCount > 0)
					_RepeatInvervalCount -= Application.ElapsedSecond;

				// コマンド入力がなくなったら
				if(_IsRepating && !_Command.isRequested(_CommandID))
				{
					// Releasing during a repeat clears the countdown, so the release is handled in
					// this same update and the next press counts as a first press.
					_IsRepating = false;
					_RepeatInvervalCount = 0;
				}

				// 更新中は一回入力フラグを外す
				_IsInputFlag = false;

				// 更新間隔を満たしている時かつリピート中でない or リピート間隔を満たしている時
				if(_RepeatInvervalCount <= 0)
				{
					// 入力された
					_IsInputFlag = _Command.isRequested(_CommandID);

					// 入力された時
					if(_IsInputFlag)
					{
						// 非リピート中のフラグ
						if(!_IsRepating)
							// 初回のみのもの
							_IsDircInputFirst = true;
						else
							_IsDircInputFirst = false;
						
						// 更新間隔セット
						_RepeatInvervalCount = getDircInputIntervalTime(_IsRepating);
						// リピート中に強制移行
						_IsRepating = true;
					}
					// 入力されなくなった
					else
					{
						// No press once the interval has run out ends the repeat, so the next
						// press again waits 0.2 s.
						_IsDircInputFirst = false;
						// 非リピート状態への移行
						_IsRepating = false;
					}
				}
			}

			/// <summary>
			/// リセット
			/// </summary>
			public void reset()
			{
				// The countdown is not cleared, so a press right after reset still waits out any
				// interval that remains.
				_IsInputFlag = false;
				_IsDircInputFirst = false;
				_IsRepating = false;
			}

			/// <summary>
			/// 入力をされたか？
			/// </summary>
			/// <returns></returns>
			public bool isInput(){
				// True only on frames where update read a press after the interval ran out, not on
				// every frame the key is held.
				return _IsInputFlag;
			}
			/// <summary>
			/// 入力をされたか？
			/// </summary>
			/// <returns></returns>
			public bool isInputFirst(){
				// True only on the frame of the initial press, not on later repeat frames.
				return _IsInputFlag && _IsDircInputFirst;
			}
			
			/// <summary>
			/// 入力間隔を取得する
			/// </summary>
			/// <param name="isRepeating"></param>
			/// <returns></returns>
			private float getDircInputIntervalTime(bool isRepeating)
			{
				// Trace while holding a key: the press frame sets 0.2 s, and each later read sets
				// 0.03 s. At about 0.0167 s per frame (60 fps), 0.03 s is used up in two frames,
				// so a held key reports input every second frame.
				if(!isRepeating)
					return _RepeatInvervalFirst;
					
				return _RepeatInverval;
			}
		}

		/// <summary>
		/// UI操作クラスの作り替え中はnullになる
		/// </summary>
		private CommandUpdater _Command;

		/// <summary>
		/// 方向キーのリピート入力判定
		/// </summary>
		/// <param name="commandID"></param>
		/// <param name="isOtherMenuCheck"></param>
		/// <returns></returns>
		public bool isRepeat(uint commandID, bool isOtherMenuCheck = true)
		{
			// The menu gate runs first; an ID that is not a direction is then mapped to Up by
			// getDircType.
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return false;

			DircType type = getDircType(commandID);
			return _DircRepeats[(int)type].isInput();
		}

		/// <summary>
		/// 方向キーの初回入力判定
		/// </summary>
		/// <param name="commandID"></param>
		/// <param name="isOtherMenuCheck"></param>
		/// <returns></returns>
		public bool isRepeatFirst(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return false;

			DircType type = getDircType(commandID);
			return _DircRepeats[(int)type].isInputFirst();
		}

		/// <summary>
		/// コマンドの入力判定
		/// </summary>
		/// <param name="commandID"></param>
		/// <param name="isOtherMenuCheck"></param>
		/// <returns></returns>
		public bool isSatisfy(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return false;

			// Bool test on _Command, which the field note says is null while the UI controller is
			// being rebuilt.
			if(!_Command)
				return false;

			return _Command.isRequested(commandID);
		}

		/// <summary>
		/// スティックの強さを取得する
		/// </summary>
		public float getStickForce(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return 0f;

			if(!_Command)
				return 0f;

			return _Command.getStickForce(commandID);
		}

		/// <summary>
		/// スティックの値を取得する
		/// </summary>
		public float getStickValue(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return 0f;

			if(!_Command)
				return 0f;

			return _Command.getStickValue(commandID);
		}

		/// <summary>
		/// スティックの方向を取得する
		/// </summary>
		public float getStickDirection(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return 0f;

			if(!_Command)
				return 0f;

			return _Command.getStickDirection(commandID);
		}

		/// <summary>
		/// スティックのローカル方向を取得する
		/// </summary>
		public float getStickDirectionLocal(uint commandID, bool isOtherMenuCheck = true)
		{
			if(!isEnableOperation(commandID, isOtherMenuCheck))
				return 0f;

			if(!_Command)
				return 0f;

			return _Command.getStickDirectionLocal(commandID);
		}

		// コマンドのセットアップ
		public void setup(CommandUpdater commandUpdater)
		{
			// Replacing the updater also replaces all four trackers below, so any repeat state
			// starts over.
			_Command = commandUpdater;

			// その他コマンドの設定
			uint[] dircCmdIds = {
					UICommandID.Up, UICommandID.Down, UICommandID.Left, UICommandID.Right
			};
			for(int i = 0; i < _DircRepeats.Length; ++i)
			{
				// The ID array and DircType share the index i, so the order Up, Down, Left, Right
				// must match the enum.
				_DircRepeats[i] = new DircRepeatUpdater(_Command, dircCmdIds[i]);
			}

		}
		public void reset(){
		    // Clears the flags of the direction trackers only; the wrapped updater is left
		    // untouched.
		    resetInputFlag();
		}

		/// <summary>
		/// UICommandUpdaterによって更新させる
		/// </summary>
		public void update()
		{
			// UICommandUpdaterの更新タイミングは命令用のままにしたので、別の更新処理は回さない
			// リピート情報の更新
			Array.ForEach(_DircRepeats, e => e.update());
		}

		//*************
		// 依存する処理
		//*************
		/// <summary>
		/// 通常の上下キー判定
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		public bool defaultListInputEvent(ListInputDirection dir){
			switch(dir)
			{
				case ListInputDirection.Down:
					// Only Up and Down are mapped; every other direction returns false.
					return isRepeat(UICommandID.Down);
				case ListInputDirection.Up:
					return isRepeat(UICommandID.Up);
				default:
					break;
			}

			return false;
		}

		/// <summary>
		/// 通常の方向キー判定
		/// 仕様通りに隣接しない部分は無視したため、迂回問題が起きている部分あり（矢印表示などVR対応する時に直りそう）。
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		public bool defaultGridInputEvent(GridInputDirection dir){
			switch(dir)
			{
				case GridInputDirection.Up:
					return isRepeat(UICommandID.Up);
				case GridInputDirection.Down:
					return isRepeat(UICommandID.Down);
				case GridInputDirection.Right:
					return isRepeat(UICommandID.Right);
				case GridInputDirection.Left:
					return isRepeat(UICommandID.Left);

				default:
					break;
			}

			return false;
		}


		/// <summary>
		/// VrCutin下では操作不可の上下キー判定
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		public bool defaultListInputEvent_VrCutin(ListInputDirection dir){
			switch(dir)
			{
				case ListInputDirection.Down:
					// Passing false skips the guide-icon and cutin checks in isEnableOperation.
					return isRepeat(UICommandID.Down, false);
				case ListInputDirection.Up:
					return isRepeat(UICommandID.Up, false);
				default:
					break;
			}

			return false;
		}

		/// <summary>
		/// 方向キーの入力をリセットする
		/// </summary>
		private void resetInputFlag()
		{
			Array.ForEach(_DircRepeats, e => e.reset());
		}

		/// <summary>
		/// コマンドID(UICommandID)から方向キーのDircTypeを取得する
		/// </summary>
		/// <param name="cmdID"></param>
		/// <returns></returns>
		private DircType getDircType(uint cmdID){
			if(cmdID == UICommandID.Up)
				return DircType.Up;
			if(cmdID == UICommandID.Down)
				return DircType.Down;
			if(cmdID == UICommandID.Left)
				return DircType.Left;
			if(cmdID == UICommandID.Right)
				return DircType.Right;

			// Reached only for IDs that are not one of the four direction commands.
			debug.errorLine("UICommand:コマンドIDから方向キーの定義の変換に失敗しました。正常に動作しません。");

			// The fallback means any other ID reports the Up key's repeat state.
			return DircType.Up; // 例外補正
		}

		/// <summary>
		/// ある操作が可能か？
		/// 他のメニューが存在しているか確認する場合はisOtherMenuCheck
		/// </summary>
		/// <param name="cmdId"></param>
		/// <param name="isOtherMenuCheck"></param>
		/// <returns></returns>
		private bool isEnableOperation(uint cmdId, bool isOtherMenuCheck = true){
			if(isOtherMenuCheck)
			{
				// OpenGuideVr is the only command allowed while the VR guide icon is open.
				bool dist = isCmdAcceptInNonOperation(cmdId);

				if(SingletonBehavior<MenuManager>.Instance.isOpenGuideIconVr() && !dist)
					return false;

				// Any cutin that is not closed refuses every command, OpenGuideVr included.
				if(!SingletonBehavior<MenuManager>.Instance.isClosedCutin(true))
					return false;
			}

			return true;
		}

		/// <summary>
		/// カットイン演出中に操作のあるコマンドか
		/// </summary>
		/// <param name="cmdId"></param>
		/// <returns></returns>
		private bool isCmdAcceptInNonOperation(uint cmdId){
			if(cmdId == UICommandID.OpenGuideVr)
				return true;

			return false;
		}

		// 一時停止メニュー画面を開くか判定
		private bool isPauseCommandAcceptable()
		{
			// This and the three checks below accept unconditionally.
			return true;
		}

		// インベントリを開くか判定
		private bool isInventoryCommandAcceptable()
		{
			return true;
		}

		private bool isQuickSlotCommandAcceptable(){
			return true;
		}

		private bool isQuickUseItemCommandAcceptable(){
			return true;
		}
	}
}
