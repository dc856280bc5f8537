/*
 * Collects motion tags for each motion-tree layer and keeps them as requested, current and
 * previous sets, which rotate when a transition begins, is suspended or ends. Transition events
 * from the Motion component only set flags on a pooled LayerWork for that layer. Later, lateUpdate
 * takes one lock and does four things in order: it binds new layers to free pool slots, attaches
 * queued gather handlers, calls updateTags for each layer, then frees slots whose layer was not
 * updated that frame. updateTags runs the gather handlers, and these call addTag to fill the
 * requested set. The query methods read LayerWorks without taking the lock.
 */
namespace app
{
    using System;
    using System.Collections.Generic;
    using via;
    using via.motion;
    using via.attribute;

    [UpdateOrder(-120)]
    public class MotionDelegateTagManager : DoomsBehavior
    {
		/// <summary>
		/// A TagInfo holding this hash counts as free. set will not overwrite a TagInfo whose hash
		/// differs from it, and isValidRequest rejects it.
		/// </summary>
		private static readonly uint InvalidHash = str.makeHash("");
		private static readonly uint MaxLayerNum = 16;
		/// <summary>
		/// MaxLayerNum sizes LayerWorkPool, and MaxLayerTagNum sizes each layer's TagInfo ring.
		/// </summary>
		private static readonly uint MaxLayerTagNum = 32;

		public class TagInfo
		{
			public uint TagHash { get; private set; }
			public string Tag { get; private set; }
			public System.Type SenderType { get; private set; }

			public TagInfo()
			{
				TagHash = InvalidHash;
			}

			/// <summary>
			/// Claims the slot only while it is free. If the slot still holds a tag, set returns
			/// false and changes nothing, and addTagInternal reports that as an exhausted pool.
			/// </summary>
			public bool set(uint tagHash, string tag, System.Type sender)
			{
				if (TagHash != InvalidHash)
				{
					return false;
				}

				TagHash		= tagHash;
				Tag			= tag;
				SenderType	= sender;
				return true;
			}

			public void clear()
			{
				TagHash		= InvalidHash;
				Tag			= null;
				SenderType	= null;
			}
		}

		/// <summary>
		/// Opaque token returned by addGatherTagHandler. removeGatherTagHandler ignores anything
		/// that is not a HandlerIDImpl.
		/// </summary>
		public abstract class HandlerID
		{
		}
		private class HandlerIDImpl : HandlerID
		{
			public int LayerIndex;
			public System.Action<int> Handler;
			/// <summary>
			/// Stays -1 while the handler waits in AddGatherHandlers. lateUpdate sets it to the
			/// LayerWork pool index once the handler is attached, and removeGatherTagHandler uses
			/// that index to unsubscribe.
			/// </summary>
			public int WorkID = -1;

			public HandlerIDImpl(int index, System.Action<int> handler)
			{
				LayerIndex = index;
				Handler = handler;
			}

			public void clear()
			{
				WorkID = -1;
				Handler = null;
			}
		}


		private class LayerWork // menberはすべてロックをおこなっているクラスから使われることを前提としている
		{
			public readonly int WorkID;
			public TreeLayer targetLayer { get; set; }
			public bool isUpdated { get; private set; }
			/// <summary>
			/// Lock-free add and remove: Combine or Remove is retried until CompareExchange finds
			/// the body unchanged, so concurrent subscribers do not drop each other's delegates.
			/// </summary>
			public event System.Action<int> GatherTagHandler
			{
				add
				{
					System.Action<int> _Value;
					System.Action<int>	_Inc;
					do
					{
						_Value	= GatherTagHandlerBody;
						_Inc	= (System.Action<int>)System.Delegate.Combine(_Value, value);
					} while (System.Threading.Interlocked.CompareExchange(ref GatherTagHandlerBody, _Inc, _Value) != _Value);
				}
				remove
				{
					System.Action<int> _Value;
					System.Action<int>	_Dec;
					do
					{
						_Value	= GatherTagHandlerBody;
						_Dec	= (System.Action<int>)System.Delegate.Remove(_Value, value);
					} while (System.Threading.Interlocked.CompareExchange(ref GatherTagHandlerBody, _Dec, _Value) != _Value);
				}
			}

			public IEnumerable<TagInfo> previousTags { get { return PreviousTagList; } }
			public IEnumerable<TagInfo> currentTags { get { return CurrentTagList; } }
			public bool isInterpolatingForTag { get { return IsInterpolating; } }
			public bool isTransitionTriggered { get { return IsTransitionTrig; } }
			private System.Action<int> GatherTagHandlerBody;
			private System.Action<int> DefaultGatherTagHandler; // core後に特別なハンドラが登録された時にクリアするために持っておく。
			private List<TagInfo> RequestedTagList = new List<TagInfo>();
			private List<TagInfo> CurrentTagList = new List<TagInfo>();
			private List<TagInfo> PreviousTagList = new List<TagInfo>();
			/// <summary>
			/// Ring of MaxLayerTagNum entries, created on the first addTagInternal. The three lists
			/// hold references into this ring.
			/// </summary>
			private List<TagInfo> TagPool = new List<TagInfo>(); // （この）サイズは変わらない＋参照して使うので、シャッフルはしない
			private int TagPoolCounter = 0;
			private bool IsTransitionBegun = false;		// モーション遷移が開始した
			private bool IsTransitionSuspended = false;	// モーション遷移が中断した
			private bool IsTransitionEnded = false;		// モーション遷移が終了した
			private bool IsTransitionTrig = false;		// 上記の３つのいずれか
			private bool IsInterpolating = false;		// タグ通知の更新の結果、補間しているかどうか
			private bool IsTagUpdating = false;			// タグ通知処理中かどうか

			public LayerWork(int id, System.Action<int> defaultTagHandler)
			{
				WorkID = id;
				if (defaultTagHandler != null)
				{
					DefaultGatherTagHandler = defaultTagHandler;
				}
				else
				{
					// A no-op default, so the handler body is never null after construction.
					DefaultGatherTagHandler = temp => { };
				}
				GatherTagHandlerBody = DefaultGatherTagHandler;
			}

			/// <summary>
			/// Clears every TagInfo in the three lists, which frees their ring slots, and resets
			/// the flags. Resetting the body to the default drops every handler attached by
			/// lateUpdate. TagPoolCounter is not reset.
			/// </summary>
			public void restart()
			{
				discardTag(RequestedTagList);
				discardTag(CurrentTagList);
				discardTag(PreviousTagList);

				IsTransitionBegun = false;
				IsTransitionSuspended = false;
				IsTransitionEnded = false;
				IsTransitionTrig = false;
				IsInterpolating = false;
				IsTagUpdating = false;

				GatherTagHandlerBody = DefaultGatherTagHandler;

				isUpdated = false;
			}

			public void clear()
			{
				restart();
				targetLayer = null;
			}

			public void addTag(uint tagHash, string tag, System.Type sender)
			{
				if(!isValidRequest(tagHash))
				{
					return;
				}

				addTagInternal(tagHash, tag, sender);
			}

			/// <summary>
			/// Only records flags, and the lists change later in updateTags. An END that arrives
			/// while the layer is still interpolating means the next transition cut this one short,
			/// so it is recorded as suspended, not ended.
			/// </summary>
			public void processTransition(TransitionState state, bool isInterpolating)
			{

				if (state == TransitionState.END_TRANSITION)
				{
					if(isInterpolating)
					{	// 途中で次の遷移へ行ったとき（補間遷移中もタグを使いたいが、遷移中止のタイミングを捉えるためにはここがスローとして使われてしまう）
						IsTransitionSuspended = true;
						return;
					}

					IsTransitionEnded = true;
					return;
				}
				else if(state == TransitionState.BEGIN_TRANSITION)
				{
					IsTransitionBegun = true;
				}
			}

			/// <summary>
			/// Returns early when no flag is set, so IsInterpolating and the previous list keep
			/// their values until the next transition event. Example: BEGIN arrives while
			/// interpolating, so the gathered tags become current and the old current becomes
			/// previous, and both are readable during the blend. A later END with no interpolation
			/// discards previous. IsTransitionTrig is true only on frames where tags moved, that
			/// is, begun or suspended.
			/// </summary>
			public void updateTags(int layerIndex, bool isInterpolating)
			{
				isUpdated = true;

				IsTransitionTrig = false;
				if( (!IsTransitionBegun) && (!IsTransitionSuspended) && (!IsTransitionEnded) )
				{
					return;
				}

				if (IsTransitionSuspended)
				{
					// モーション遷移開始タグを受けていた場合、モーション遷移開始のタグで、そのタグが途中参照のため予約された状態で、遷移途中中止が来る場合があり、
					// さらに中止のタグが発火してしまうため、一旦今の予約タグをすべて捨てる。
					IsTransitionTrig = true;

					discardPreviousTag();
					moveTag(layerIndex);
				}
				else
				{
					if (IsTransitionEnded)
					{
						discardPreviousTag();
					}
					if(IsTransitionBegun)
					{
						IsTransitionTrig = true;
						moveTag(layerIndex);
					}
				}
				IsInterpolating = isInterpolating;

				if(!IsInterpolating)
				{
					discardPreviousTag();
				}

				IsTransitionBegun		= false;
				IsTransitionSuspended	= false;
				IsTransitionEnded		= false;
			}
			public void clearUpdated()
			{
				isUpdated = false;
			}
			/// <summary>
			/// The counter wraps at 32, so the 33rd tag lands on slot 0 again. If that slot is
			/// still referenced by a list, set fails, an error is logged, and the counter still
			/// advances.
			/// </summary>
			private void addTagInternal(uint tagHash, string tag, System.Type sender)
			{
				int _PoolIndex = TagPoolCounter;
				if (TagPool.Count == 0)
				{
					for (int iter = 0; iter < MaxLayerTagNum; iter++)
					{
						var _Temp = new TagInfo();
						TagPool.Add(_Temp);
					}
				}
				var _Target = TagPool[_PoolIndex];
				if (!_Target.set(tagHash, tag, sender))
				{
					string _Name = tag;
					if (tag == null)
					{
						_Name = "(不明)";
					}
					via.debug.errorLine("プールを使い果たしたため、addTagに失敗しました: sender={0}, tag={1}, tagHash={2}", sender, _Name, tagHash);
				}

				TagPoolCounter = (_PoolIndex + 1) % (int)MaxLayerTagNum;

				RequestedTagList.Add(_Target);
			}

			/// <summary>
			/// Tags are accepted only while moveTag is running the gather handlers, because
			/// IsTagUpdating is true only then.
			/// </summary>
			private bool isValidRequest(uint tagHash)
			{
				if (!IsTagUpdating)
				{
					// タグリクエストの呼び出し条件は「ハンドラ登録」に変更された。ハンドラ登録の時点ではDoomsObjectからDoomsBehaviorを直接呼び出せないため、
					// 呼ばれうるが無視するのではなくエラーとする
					via.debug.errorLine("タグの更新が無視されました。更新はハンドラを登録してその中で行って下さい");
					return false;
				}

				if (tagHash == InvalidHash)
				{
					return false;
				}
				return true;
			}

			private void discardPreviousTag()
			{
				discardTag(PreviousTagList);
			}
			private void discardTag(List<TagInfo> tagList)
			{
				foreach (var _Iter in tagList)
				{
					_Iter.clear();
				}
				tagList.Clear();
			}

			/// <summary>
			/// The handler fills RequestedTagList through addTag. The two swaps then rotate the
			/// lists: Requested becomes Current, Current becomes Previous, and the old Previous
			/// list object becomes the new Requested.
			/// </summary>
			private void moveTag(int layer)
			{
				if (GatherTagHandlerBody != null)
				{
					IsTagUpdating = true;
					GatherTagHandlerBody(layer);
					IsTagUpdating = false;
				}

				swapList(ref CurrentTagList, ref PreviousTagList);
				swapList(ref RequestedTagList, ref CurrentTagList);
			}
			private void swapList(ref List<TagInfo> a, ref List<TagInfo> b)
			{
				var _Temp = a;
				a = b;
				b = _Temp;
			}
		}


		/// <summary>
		/// Maps each live layer to the pool slot it was given.
		/// </summary>
		private Dictionary<TreeLayer, LayerWork> LayerWorks	= new Dictionary<TreeLayer, LayerWork>();
		private LayerWork[] LayerWorkPool					= new LayerWork[MaxLayerNum];
		private object LockObject							= new object();
		private List<HandlerIDImpl> AddGatherHandlers		= new List<HandlerIDImpl>();

		private Motion Motion;
		private MotionInfo MotionInfo = new MotionInfo();
		/// <summary>
		/// doStart disables the behaviour unless activate was called before it.
		/// </summary>
		private bool IsDisableAfterStart = true;

		/// <summary>
		/// Resolves the index to a layer on every call, and ignores layers with no work. Handlers
		/// run inside lateUpdate's lock on the same thread, and Monitor locks are re-entrant, so
		/// these nested calls do not block.
		/// </summary>
		public void addTag(int layerIndex, uint tagHash, string tag, System.Type sender)
		{
			lock (LockObject)
			{
				// モーションタグを取得するには、レイヤーから取得したほうが良い。（手持ちのインデックスは旧いのを残している可能性があるため）
				var _Layer = MotionExtension.getLayerApp(Motion, layerIndex);

				LayerWork _Work;
				if(!LayerWorks.TryGetValue(_Layer, out _Work))
				{
					return;
				}
				_Work.addTag(tagHash, tag, sender);
			}
		}

		public void addTag(int layerIndex, uint tagHash, System.Type sender)
		{
			addTag(layerIndex, tagHash, null, sender);
		}

		/// <summary>
		/// The handler is only queued here and is attached during the next lateUpdate.
		/// </summary>
		public HandlerID addGatherTagHandler(int layerIndex, System.Action<int> handler)
		{
			var _Impl = new HandlerIDImpl(layerIndex, handler);

			lock(LockObject)
			{
				AddGatherHandlers.Add(_Impl);
			}
			return _Impl;
		}
		/// <summary>
		/// An attached handler is unsubscribed from its pool slot's event, and a queued one is
		/// removed from the queue. clear sets WorkID back to -1, so removing the same handler again
		/// only attempts a queue removal.
		/// </summary>
		public void removeGatherTagHandler(HandlerID handlerID)
		{
			var	_Target = handlerID as HandlerIDImpl;
			if (_Target == null)
			{
				return;
			}

			lock (LockObject)
			{
				if (_Target.WorkID >= 0)
				{
					LayerWorkPool[_Target.WorkID].GatherTagHandler -= _Target.Handler;
				}
				else
				{
					AddGatherHandlers.Remove(_Target);
				}
			}
			_Target.clear();
		}

		/// <summary>
		/// Returns null for a null or unmapped layer. The same pattern applies to the three query
		/// methods below.
		/// </summary>
		public IEnumerable<TagInfo> getPreviousTags(TreeLayer layer)
		{
			if (layer == null)
			{
				return null;
			}

			LayerWork _Work;
			if(LayerWorks.TryGetValue(layer, out _Work))
			{
				return _Work.previousTags;
			}
			return null;
		}
		public IEnumerable<TagInfo> getCurrentTags(TreeLayer layer)
		{
			if (layer == null)
			{
				return null;
			}

			LayerWork _Work;
			if (LayerWorks.TryGetValue(layer, out _Work))
			{
				return _Work.currentTags;
			}
			return null;
		}

		public bool IsInterpolatingForTag(TreeLayer layer)
		{
			if (layer == null)
			{
				return false;
			}

			LayerWork _Work;
			if (LayerWorks.TryGetValue(layer, out _Work))
			{
				return _Work.isInterpolatingForTag;
			}
			return false;
		}

		public bool IsTransitionTriggered(TreeLayer layer)
		{
			if (layer == null)
			{
				return false;
			}

			LayerWork _Work;
			if (LayerWorks.TryGetValue(layer, out _Work))
			{
				return _Work.isTransitionTriggered;
			}
			return false;
		}

		/// <summary>
		/// Restarts every slot but keeps the layer mapping.
		/// </summary>
		public void restart()
		{
			lock (LockObject)
			{
				for(int iter = 0; iter < MaxLayerNum; iter++)
				{
					LayerWorkPool[iter].restart();
				}
			}
		}
		public void restart(TreeLayer layer)
		{
			if(layer == null)
			{
				return;
			}

			lock(LockObject)
			{ 
				LayerWork _Work;
				if (LayerWorks.TryGetValue(layer, out _Work))
				{
					_Work.restart();
				}
			}
		}

		public void activate()
		{
			IsDisableAfterStart = false;
			Enabled = true;
		}

		/// <summary>
		/// Each pool slot gets addTagFromMotion as its default gather handler.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			Motion = GameObject.getComponent<Motion>();

			for(int iter = 0; iter < MaxLayerNum; iter++)
			{
				LayerWorkPool[iter] = new LayerWork(iter, addTagFromMotion);
			}
		}
		protected override void doStart()
		{
			base.doStart();

			Motion.synchronizedAddTransitionEvent(processTransition);

			if (IsDisableAfterStart)
			{
				Enabled = false;
			}
		}
		/// <summary>
		/// If the layer count exceeds MaxLayerNum, the whole update is skipped, including handler
		/// binding and the release of stale slots.
		/// </summary>
		public override void lateUpdate()
		{
			var newLayerNum = Motion.Layer.Count;

			if (newLayerNum > MaxLayerNum)
			{
				via.debug.errorLine(GameObject, GameObject.Name + ": MotionDelegateTagManagerが想定しているモーションレイヤー数をオーバーしました。タグの更新は行われません");
				return;
			}

			lock (LockObject)
			{
				// 動的にレイヤー数が変わるようにtry
				foreach (var iIter in Motion.Layer)
				{
					if (iIter == null)
					{
						continue;
					}
					// allocateWork returns null when the pool is full, and the layer then stays
					// unmapped.
					if (!LayerWorks.ContainsKey(iIter))
					{
						allocateWork(iIter);
					}
				}
				// A handler whose index resolves to no layer, or to an unmapped layer, is cleared
				// and dropped, never attached.
				foreach (var iIter in AddGatherHandlers)
				{
					var _Layer = MotionExtension.getLayerApp(Motion, iIter.LayerIndex);
					if(_Layer == null)
					{
						iIter.clear();
						continue;
					}
					LayerWork _Work;
					if (LayerWorks.TryGetValue(_Layer, out _Work))
					{
						_Work.GatherTagHandler += iIter.Handler;
						iIter.WorkID = _Work.WorkID;
					}
					else
					{
						iIter.clear();
					}
				}
				AddGatherHandlers.Clear();

				for (int iLayerIndex = 0; iLayerIndex < newLayerNum; iLayerIndex++)
				{
					var _Layer = MotionExtension.getLayerApp(Motion, iLayerIndex);
					if (_Layer == null)
					{
						continue;
					}

					LayerWork _Work;
					if (LayerWorks.TryGetValue(_Layer, out _Work))
					{
						_Work.updateTags(iLayerIndex, _Layer.Interpolating);
					}
				}
				// Frees each slot whose layer was not updated this frame, then resets isUpdated
				// ready for the next frame.
				foreach (var iIter in LayerWorkPool)
				{
					if (iIter.targetLayer != null && !iIter.isUpdated)
					{
						LayerWorks.Remove(iIter.targetLayer);
						iIter.clear();
					}
					iIter.clearUpdated();
				}
			}
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			// The isStarted check guards repeated destroy calls. Only a started instance
			// registered processTransition.
			if (isStarted) // onDestroyは何度も呼ばれてしまうから、この辺で引っかける
			{
				if (Motion.TransitionEvent != null)
				{
					Motion.synchronizedRemoveTransitionEvent(processTransition);
				}
			}
		}

		/// <summary>
		/// Runs from Motion's transition event without taking the lock. It is skipped while any
		/// layer is reloaded, and it allocates a slot for a layer seen for the first time.
		/// </summary>
		private void processTransition(uint layerIndex, TransitionState state)
		{
			if(Motion.isAnyLayerReloaded())
			{
				return;
			}
			var _Layer = Motion.Layer[ (int)layerIndex ];
			LayerWork _Work;
			if (!LayerWorks.TryGetValue(_Layer, out _Work))
			{
				_Work = allocateWork(_Layer);
			}
			if(_Work != null)
			{
				_Work.processTransition(state, _Layer.Interpolating);
			}
			else
			{
				via.debug.errorLine(GameObject, "MotionDelegateTagManagerが一度に扱えるレイヤー数を超えました。" + layerIndex + "番レイヤーのタグは無視されます");
			}
		}

		/// <summary>
		/// Takes the first slot with no target layer, clears it and maps it. Returns null when
		/// every slot is in use.
		/// </summary>
		private LayerWork allocateWork(TreeLayer layer)
		{
			LayerWork	_Work = null;
			foreach (var iIter in LayerWorkPool)
			{
				if (iIter.targetLayer == null)
				{
					_Work = iIter;
					iIter.clear();
					iIter.targetLayer = layer;
					LayerWorks[layer] = iIter;
					break;
				}
			}
			return _Work;
		}

		/// <summary>
		/// The default gatherer adds the layer motion's tag when the motion is NORMAL and the tag
		/// is nonzero. It also adds the nonzero tag of each node whose MotionID is not 0xffffffff.
		/// The MotionInfo field is reused as scratch space for these lookups.
		/// </summary>
		private void addTagFromMotion(int layerIndex)
		{
			// レイヤーで持つモーションのタグは比較的簡単
			var _Layer = Motion.Layer[layerIndex];
			if( Motion.getMotionInfo(_Layer.MotionBankID, _Layer.MotionID, MotionInfo) )
			{
				// モーションのタグは通知側では把握しにくい
				if (MotionInfo.MotionType == MotionType.NORMAL && MotionInfo.TagHash != 0)
				{
					addTag(layerIndex, MotionInfo.TagHash, null, typeof(via.motion.Motion));
				}
			}

			// ノードはちょと大変
			var _NodeNum = _Layer.getMotionNodeCount();
			for (int iter = 0; iter < _NodeNum; iter++)
			{
				var _Node = _Layer.MotionNode[iter];
				var _MotionId = _Node.MotionID;
				if (_MotionId != 0xffffffff)
				{
					_Node.getMotionInfo(MotionInfo);
					if( MotionInfo.TagHash != 0 )
					{
						addTag(layerIndex, MotionInfo.TagHash, null, typeof(via.motion.Motion));
					}
				}
			}
		}
	}
}
