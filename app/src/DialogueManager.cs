/*
 * Decides per speaker whether a spoken line may start, based on priority and lock state, then
 * starts it through MessageSystem and keeps one Element per speaker with its current handle and a
 * history of started messages. Each frame, doLateUpdate releases handles whose sound ended or
 * failed, clears auto-unlock locks and ages history entries. Entries are dropped after
 * HistoryCountTimeMax seconds. Separately, doUpdate finds the player's status, retrying until the
 * player exists, and keeps five state timers. Each timer rises with real time while its state
 * holds, capped at 60, and falls ten times faster toward 0 otherwise.
 */
using System;
using System.Collections.Generic;
using via;

namespace app {

/// <summary>
/// プレイヤー等及び味方達、敵達の会話指示を行う、位置範囲チェックも行う。
/// </summary>
public class DialogueManager : SingletonBehavior<DialogueManager> {
	/// <summary>
	/// Because entries are removed once their Timer reaches this, getLatestHistoryTime returns
	/// either a value below 100 or -1.
	/// </summary>
	public static readonly float HistoryCountTimeMax = 100.0f; // 履歴参照は最大で100秒前まで
	#region public 定義
	public class Element {
		public via.GameObject SpeakerObj {
			get;
			set;
		}

		public MessageSystem.Handle MessageHandle {
			get;
			set;
		}

		public int Priority {
			get;
			set;
		}

		public SpeakLockType SpeakLock {
			get;
			set;
		}

		/// <summary>
		/// Gets one entry for every message started for this speaker, so the newest is always last,
		/// and it is trimmed only by doLateUpdate.
		/// </summary>
		public List<HistoryParam> History = new();

		public Element(GameObject speakerObj, MessageSystem.Handle handle, int priority, SpeakLockType speakLock) {
			setElement(speakerObj, handle, priority, speakLock);
		}

		public void setElement(GameObject speakerObj, MessageSystem.Handle handle, int priority, SpeakLockType speakLock) {
			SpeakerObj = speakerObj;
			MessageHandle = handle;
			Priority = priority;
			SpeakLock = speakLock;
			// Reads the MessageID from the handle, so the handle must be non-null; speak calls
			// this only after checking for a null handle.
			var history = new HistoryParam(handle.Param.MessageID);
			History.Add(history);
		}

		public class HistoryParam {
			public System.Guid MessageID;
			public float Timer;

			public HistoryParam(Guid messageID) {
				MessageID = messageID;
				Timer = 0.0f;
			}
		}
	}

	/// <summary>
	/// Lock stays until a later successful request replaces it. LockAutoUnlock is cleared by
	/// doLateUpdate once no handle is playing. Unlock only lets a request pass an existing lock.
	/// </summary>
	public enum SpeakLockType {
		NoEffect,
		Lock,
		Unlock,
		LockAutoUnlock,
	}

	/// <summary>
	/// Which of a dialogue's two line sets speaks: the one for a matching state or the other (DialogueSet's speak index).
	/// </summary>
	public enum DialogueActionType {
		Match,
		Missmatch,
	}

	#endregion

	#region PlayerTimer
	private IPlayerStatus _PlayerStatus;
	private float _PlayerWaitTimer;
	private float _PlayerWalkTimer;
	private float _PlayerRunTimer;
	private float _PlayerAttackTimer;
	private float _PlayerDamageTimer;

	public float PlayerWaitTimer {
		get { return _PlayerWaitTimer; }
	}

	public float PlayerWalkTimer {
		get { return _PlayerWalkTimer; }
	}

	public float PlayerRunTimer {
		get { return _PlayerRunTimer; }
	}

	public float PlayerAttackTimer {
		get { return _PlayerAttackTimer; }
	}

	public float PlayerDamageTimer {
		get { return _PlayerDamageTimer; }
	}
	#endregion

	/// <summary>
	/// Only the first Element for the speaker is checked. It can be reused if it is idle (null
	/// handle) or if the new priority is strictly higher, and only when it is not locked or the
	/// request is Unlock. Any other case returns null at once. For example, a speaker playing at
	/// priority 5 rejects a request at 5 and accepts one at 6. A new speaker always gets a new
	/// Element.
	/// </summary>
	public MessageSystem.Handle speak(GameObject speakerObj, Guid messageID, DrawMessageParam drawMessageParam, int priority, SpeakLockType speakLockType = SpeakLockType.NoEffect) {
		Element element = null;

		foreach(var elm in _Elements) {
			if(elm.SpeakerObj == speakerObj) { // 申請者と優先度判定
				bool lockOn = false;

				if((elm.SpeakLock == SpeakLockType.Lock) || (elm.SpeakLock == SpeakLockType.LockAutoUnlock)) { // 強制Lock中のキャラクタかどうか
					lockOn = true;

					if(speakLockType == SpeakLockType.Unlock) { // 申請者がロック解除者であればなし
						lockOn = false;
					}
				}

				bool cond = false;
				if(elm.MessageHandle == null) { // 再生中でない場合は優先度判定せずOK
					cond = true;
				} else if(elm.Priority < priority) { // 優先度の勝ち負けチェック、これに勝った場合のみ表示
					cond = true;
				}

				if(cond) {
					if(lockOn == false) {
						element = elm;
						break;
					} else {
						return null;
					}
				}
				return null;
			}
		}

		// 表示リクエスト
		var handle = MessageSystem.Instance.drawMessage(messageID, drawMessageParam, true); // Key案件なのでスキップ不可
		// If MessageSystem refuses, nothing is stored, so element state changes only when a line
		// really starts.
		if(handle == null) {
			return null;
		}

		// Unlock and NoEffect requests both store NoEffect, so any accepted request that is not a
		// lock clears an earlier lock.
		var speakLock = SpeakLockType.NoEffect;
		if((speakLockType == SpeakLockType.Lock) || (speakLockType == SpeakLockType.LockAutoUnlock)) { // 強制Lockリクエストかどうか
			speakLock = speakLockType;
		}

		if(element == null) {
			element = new Element(speakerObj, handle, priority, speakLock);
			_Elements.Add(element);
		} else {
			element.setElement(speakerObj, handle, priority, speakLock);
		}

		return handle;
	}

	/// <summary>
	/// 引数であるspeakerObjとmessageIDが合致するRecordがないか削除時間最大量と比較して破棄していない場合に進行経過時間を返却する。
	/// </summary>
	public float getLatestHistoryTime(GameObject speakerObj, Guid messageID) {
		foreach(var elm in _Elements) {
			if(elm.SpeakerObj == speakerObj) { // 申請者判定
				var historyCount = elm.History.Count;
				if(historyCount <= 0) {
					break;
				}
			
				// 最後が今喋っている会話のはず
				var lastRecord = elm.History[historyCount-1];
				if(lastRecord.MessageID != messageID) {
					break;
				}

				return lastRecord.Timer;
			}
		}

		// Historyにない場合は-1を返す
		return -1.0f;
	}

	/// <summary>
	/// Clamps only in the direction of travel. With limit 60, a timer at 59.99 plus 0.02 becomes
	/// 60, and a timer at 0.1 minus 0.16 becomes 0.
	/// </summary>
	private void calcTimer(ref float timer, float add, float limit = 60.0f) {
		timer += add;
		if(add >= 0.0f) {
			if(timer > limit) {
				timer = limit;
			}
		} else {
			if(timer < 0.0f) {
				timer = 0.0f;
			}
		}
	}

	private void updatePlayerStatusTimer() {
		if(_PlayerStatus == null) {
			return;
		}

		var elapsedTimeAddValue = Application.ElapsedSecond;
		// Decay is ten times the growth rate, so a timer at its cap of 60 reaches 0 after 6
		// seconds outside its state.
		var elapsedTimeSubValue = -Application.ElapsedSecond * 10.0f;

		// 条件分岐
		if(_PlayerStatus.IsIdle && !_PlayerStatus.IsAttack || _PlayerStatus.IsTurn) {
			calcTimer(ref _PlayerWaitTimer, elapsedTimeAddValue);
		} else {
			calcTimer(ref _PlayerWaitTimer, elapsedTimeSubValue);
		}

		if(_PlayerStatus.IsMoveWalk) {
			calcTimer(ref _PlayerWalkTimer, elapsedTimeAddValue);
		} else {
			calcTimer(ref _PlayerWalkTimer, elapsedTimeSubValue);
		}
		
		if(_PlayerStatus.IsMoveRun) {
			calcTimer(ref _PlayerRunTimer, elapsedTimeAddValue);
		} else {
			calcTimer(ref _PlayerRunTimer, elapsedTimeSubValue);
		}
		
		if(_PlayerStatus.IsAttack) {
			calcTimer(ref _PlayerAttackTimer, elapsedTimeAddValue);
		} else {
			calcTimer(ref _PlayerAttackTimer, elapsedTimeSubValue);
		}
		
		if(_PlayerStatus.IsDamage) {
			calcTimer(ref _PlayerDamageTimer, elapsedTimeAddValue);
		} else {
			calcTimer(ref _PlayerDamageTimer, elapsedTimeSubValue);
		}
	}

	/// <summary>
	/// Entries are reused per speaker and never removed, so the list grows by one for each distinct
	/// speaker.
	/// </summary>
	private List<Element> _Elements = new();

	/// <summary>
	/// The player may not exist yet at start, so doUpdate keeps retrying the lookup while the
	/// status is null.
	/// </summary>
	private void init() {
		var gameObj = GameManager.getPlayer();
		if(gameObj != null) {
			_PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(gameObj);
		}
		_PlayerWaitTimer = 0.0f;
		_PlayerWalkTimer = 0.0f;
		_PlayerRunTimer = 0.0f;
		_PlayerAttackTimer = 0.0f;
		_PlayerDamageTimer = 0.0f;
	}
	
	protected override void doStart() {
		base.doStart();

		init();
	}

	protected override void doUpdate() {
		base.doUpdate();

		if(_PlayerStatus == null) {
			var gameObj = GameManager.getPlayer();
			if(gameObj != null) {
				_PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(gameObj);
			}
		}

		updatePlayerStatusTimer();
	}
	
	protected override void doLateUpdate() {
		base.doLateUpdate();

		foreach(var elm in _Elements) {
			// 命あるものはその内容を更新していく
			if(elm.MessageHandle != null) {
				var param = elm.MessageHandle.Param;
				// Both a finished and a failed sound free the speaker, so the next speak request
				// passes the priority check.
				if(param.IsSePlayEnd || param.IsSePlayFailed) {
					elm.MessageHandle = null; // 再生が終わった
					elm.Priority = 0; // 未再生状態で優先度がシミュレーション値どうかは分からないので0に
					// ロック強制行動
					if(elm.SpeakLock == SpeakLockType.LockAutoUnlock) { // 喋り終わったので解除
						elm.SpeakLock = SpeakLockType.NoEffect;
					}
				}
			} else {
				// ロック強制行動
				if(elm.SpeakLock == SpeakLockType.LockAutoUnlock) { // 喋り終わったので解除
					elm.SpeakLock = SpeakLockType.NoEffect;
				}
			}

			// ヒストリーの管理
			var historyCount = elm.History.Count;
			if(historyCount > 0) { // 要素数があれば
				// Walks backward so that RemoveAt does not shift entries that are still unvisited;
				// each entry, including the current line, is aged by the frame time.
				for(int i=historyCount-1;i>= 0;--i) { // 後方からスキャンしながら削除していく
					var record = elm.History[i];
					record.Timer += Application.ElapsedSecond;
					if(record.Timer >= HistoryCountTimeMax) { // 削除最大量を超えていた場合
						elm.History.RemoveAt(i);
					}
				}
			}
		}
	}
}

}
