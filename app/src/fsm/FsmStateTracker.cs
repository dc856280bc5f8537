using System;
using System.Collections.Generic;
using via;

namespace app
{
	/// <summary>
	/// FSMのステートタグを追跡し、タグごとに登録されたハンドラを呼ぶコンポーネント
	/// (the FSM counterpart of MotionManager's owner delegates). The appFsm.StateTag action of a state
	/// reports Start, Update and End of its tag; a handler whose Hashes hold that tag gets Enter on Start,
	/// Run every frame from Update until End, and Exit on End.
	/// </summary>
	public class FsmStateTracker : Behavior
	{
		/// <summary>ステートタグの遷移</summary>
		public enum Transition
		{
			Start,
			Update,
			End,
		}

		/// <summary>タグに対するハンドラ</summary>
		public class TagHandler
		{
			/// <summary>ハンドラ呼び出し時の引数</summary>
			public class Arg
			{
				/// <summary>今のタグのハッシュ</summary>
				public uint TagHash;
				/// <summary>呼び出しの元となった遷移</summary>
				public Transition Transition;
			}

			/// <summary>このハンドラを呼ぶタグのハッシュ</summary>
			public List<uint> Hashes = new List<uint>();
			/// <summary>開始時</summary>
			public Action<Arg> Enter;
			/// <summary>毎フレームの更新</summary>
			public Action<Arg> Run;
			/// <summary>終了時</summary>
			public Action<Arg> Exit;
		}

		private readonly List<TagHandler> Handlers = new List<TagHandler>();
		private readonly Dictionary<TagHandler, uint> RunningHandlers = new Dictionary<TagHandler, uint>();

		/// <summary>
		/// オーナーのハンドラを登録する。各デリゲートは新しいTagHandlerを受け取り、タグとハンドラを設定する
		/// </summary>
		public void addOwnerDelegate(params Action<TagHandler>[] delegates)
		{
			foreach (var registerHandler in delegates)
			{
				var handler = new TagHandler();
				registerHandler(handler);
				Handlers.Add(handler);
			}
		}

		/// <summary>
		/// ステートタグの遷移を通知する (appFsm.StateTag)
		/// </summary>
		public void notifyChangeTransition(Transition transition, uint tagHash)
		{
			var arg = new TagHandler.Arg { TagHash = tagHash, Transition = transition };
			foreach (var handler in Handlers.ToArray())
			{
				if (!handler.Hashes.Contains(tagHash))
				{
					continue;
				}
				switch (transition)
				{
					case Transition.Start:
						handler.Enter?.Invoke(arg);
						break;
					case Transition.Update:
						RunningHandlers[handler] = tagHash;
						break;
					case Transition.End:
						RunningHandlers.Remove(handler);
						handler.Exit?.Invoke(arg);
						break;
				}
			}
		}

		public override void update()
		{
			foreach (var running in new List<KeyValuePair<TagHandler, uint>>(RunningHandlers))
			{
				running.Key.Run?.Invoke(new TagHandler.Arg { TagHash = running.Value, Transition = Transition.Update });
			}
		}

		/// <summary>
		/// 同じGameObjectのFSMを指定ステートへ即座に遷移させる
		/// </summary>
		public void playImmediately(string stateName)
		{
			var fsm = GameObject.getComponent<via.fsm.Fsm>();
			if (fsm != null)
			{
				fsm.setCurrentState(stateName, true);
			}
		}
	}
}
