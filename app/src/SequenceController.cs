/*
 * Each late update, reads the sequence tracks on the active motion nodes of every layer of this
 * object's Motion and acts on them: action-cancel state, messages, FSM global variables, timeline
 * kicks, fades, self-drawing, head mesh flags, mesh part visibility, vibration and camera near
 * clip. Ten reused TrackObject receivers carry the track data. On every layer with nodes, each
 * receiver is either filled from a matching track and passed to its handler, or reset and passed
 * unset so the handler can clear state. The public helpers run the same fill-and-handle routine
 * for a caller's own TrackObject type, on the highest-weight node or on every node, optionally
 * filtered by a node tag. Motion is looked up in doStart, and lateUpdate returns early while it is
 * null.
 */
using System;
using via;
using via.motion;
using via.render;
using app.SequenceTrackObject;

namespace app {
[via.attribute.UpdateOrder( 0 - 120 )]
public class SequenceController : DoomsBehavior {
	/// <summary>
	/// Recomputed every lateUpdate: true when any layer has a CharacterCommonTrack with positive
	/// weight that is flagged cancelable.
	/// </summary>
	public bool IsActionCancelable { get; private set; }
	/// <summary>
	/// Set and then cleared inside the message handler, so once lateUpdate returns it holds
	/// Guid.Empty.
	/// </summary>
	public Guid MessageID { get; private set; }
	/// <summary>
	/// Copied from the last message track read; when true, the message shows for DispTimer rather
	/// than until its sound ends.
	/// </summary>
	public bool IsUseDispTimer;
	public float DispTimer;

	private Motion Motion;
	/// <summary>
	/// Resolved lazily by the mesh-control handler and cleared in doStart.
	/// </summary>
	private Mesh HeadMesh;
	/// <summary>
	/// Captured once in doStart, 0 when there is no Motion; isInvalidLayer tests indices against
	/// it.
	/// </summary>
	private uint LayerCount;

	/// <summary>
	/// Object whose Mesh parts the parts-enable handler toggles; it persists across frames and is
	/// replaced only when a valid parts track names a child.
	/// </summary>
	GameObject PartsEnableTargetObj { get; set; }


	/// <summary>
	/// Near clip saved before a camera track first overrides it; 0 or below means nothing is saved.
	/// It starts at 0 and is set to -1 whenever a layer has no camera track.
	/// </summary>
	float OriginalNearClipPlane { get; set; }


#region TrackObject

	/// <summary>
	/// Reusable receiver for one track's data plus the node it came from; IsSet tells data filled
	/// by setupBasicInfo apart from the reset state that handlers also receive.
	/// </summary>
	public abstract class TrackObject : Tracks {
		public bool	IsSet { get; set; }
		public float Weight { get; set; }
		public int Layer { get; set; }
		public uint MotionBankID { get; set; }
		public uint MotionID { get; set; }
		public uint TrackNo { get; set; }

		/// <summary>
		/// Called after getSequenceTracks succeeds; marks the object as set and copies the node's
		/// weight and IDs.
		/// </summary>
		public void setupBasicInfo(int layerIndex, MotionNodeCtrl node, uint trackNo) {
			IsSet = true;
			Weight = node.Weight;
			Layer = layerIndex;
			MotionBankID = node.MotionBankID;
			MotionID = node.MotionID;
			TrackNo = trackNo;
		}

		/// <summary>
		/// Resets the shared fields, then the subclass fields through onInitialize; the layer
		/// argument lets an unset object still report which layer it stands for.
		/// </summary>
		public void initialize(int layer = 0) {
			IsSet			= false;
			Weight			= 0.0f;
			Layer			= layer;
			MotionBankID	= 0;
			MotionID		= 0;
			TrackNo			= 0;

			onInitialize();
		}

		/// <summary>
		/// Subclasses reset their own track fields here to values that mean no track.
		/// </summary>
		protected abstract void onInitialize();
	}

#endregion

#region TrackObject getter : MotionNodeのトラックを扱いやすい型にして返してくれるやつ

	/// <summary>
	/// Runs handler on the matching tracks of the layer's highest-weight node; if none of that
	/// node's tracks match T, handler gets one unset object for the layer instead.
	/// </summary>
	public void doSomethingFromHighestWeightTrackObj<T>(int layer, T tempObj, Action<T> handler) where T : TrackObject {
		doSomethingFromHeighestWeightTrackObjInternal(layer, tempObj, handler, false);
	}

	/// <summary>
	/// Uses the highest-weight node that carries the tag. With isIgnoreTagIfNotFound and no such
	/// node, it falls back to the untagged overload; otherwise a layer without the tag gets no
	/// handler call at all.
	/// </summary>
	public void doSomethingFromHighestWeightTrackObj<T>(int layer, T tempObj, Action<T> handler, uint nodeTagHash, bool isIgnoreTagIfNotFound = false) where T : TrackObject {
		if( isIgnoreTagIfNotFound && !hasHighestWeightNodeWithTagHash(layer, nodeTagHash) ) {
			doSomethingFromHighestWeightTrackObj(layer, tempObj, handler);
			return;
		}
		doSomethingFromHeighestWeightTrackObjInternal(layer, tempObj, handler, true, nodeTagHash);
	}

	/// <summary>
	/// Applies the untagged highest-weight lookup to each layer in index order.
	/// </summary>
	public void doSomethingFromHighestWeightTrackObjAtAllLayers<T>(T tempObj, Action<T> handler) where T : TrackObject {
		if( Motion == null ) return;
		for( int i=0; i<Motion.getLayerCount(); ++i ) {
			doSomethingFromHighestWeightTrackObj(i, tempObj, handler);
		}
	}

	public void doSomethingFromHighestWeightTrackObjAtAllLayers<T>(T tempObj, Action<T> handler, uint nodeTagHash, bool isIgnoreTagIfNotFound = false) where T : TrackObject {
		if( Motion == null ) return;
		// The fallback is decided over all layers together: only when no layer has a tagged
		// highest-weight node does every layer use the untagged lookup; if any layer has one,
		// every layer is searched by tag.
		if( isIgnoreTagIfNotFound ) {
			bool f = true;
			for( var i=0; i<Motion.Layer.Count; ++i ) {
				if( hasHighestWeightNodeWithTagHash(i, nodeTagHash) ) {
					f = false;
					break;
				}
			}
			if( f ) {
				doSomethingFromHighestWeightTrackObjAtAllLayers(tempObj, handler);
				return;
			}
		}
		for( int i=0; i<Motion.getLayerCount(); ++i ) {
			doSomethingFromHighestWeightTrackObj(i, tempObj, handler, nodeTagHash);
		}
	}

	/// <summary>
	/// Runs handler on each matching track of every active node on the layer, in node and track
	/// order; if nothing matched, handler is called once with an unset object.
	/// </summary>
	public void foreachTrackObj<T>(int layer, T tempObj, Action<T> handler) where T : TrackObject {
		foreachTrackObjInternal(layer, tempObj, handler, false);
	}

	/// <summary>
	/// Only nodes that carry the tag contribute tracks; with isIgnoreTagIfNotFound, a layer with no
	/// tagged node is searched without the tag instead.
	/// </summary>
	public void foreachTrackObj<T>(int layer, T tempObj, Action<T> handler, uint nodeTagHash, bool isIgnoreTagIfNotFound = false) where T : TrackObject {
		if( isIgnoreTagIfNotFound && !hasNodeWithTagHash(layer, nodeTagHash) ) {
			foreachTrackObj(layer, tempObj, handler);
			return;
		}
		foreachTrackObjInternal(layer, tempObj, handler, true, nodeTagHash);
	}

	public void foreachTrackObjAtAllLayers<T>(T tempObj, Action<T> handler) where T : TrackObject {
		if( Motion == null ) return;
		for( int i=0; i<Motion.getLayerCount(); ++i ) {
			foreachTrackObj(i, tempObj, handler);
		}
	}

	public void foreachTrackObjAtAllLayers<T>(T tempObj, Action<T> handler, uint nodeTagHash, bool isIgnoreTagIfNotFound = false) where T : TrackObject {
		if( Motion == null ) return;
		// As with the highest-weight variant, the untagged fallback applies to all layers only
		// when no layer holds a tagged node.
		if( isIgnoreTagIfNotFound ) {
			bool f = true;
			for( var i=0; i<Motion.Layer.Count; ++i ) {
				if( hasNodeWithTagHash(i, nodeTagHash) ) {
					f = false;
					break;
				}
			}
			if( f ) {
				foreachTrackObjAtAllLayers(tempObj, handler);
				return;
			}
		}
		for( int i=0; i<Motion.getLayerCount(); ++i ) {
			foreachTrackObj(i, tempObj, handler, nodeTagHash);
		}
	}

#endregion

	protected override void doStart() {
		base.doStart();

		// Everything in this class reads Motion, so without the component lateUpdate does nothing.
		Motion	= GameObject.getComponent<Motion>();
		HeadMesh = null;
		LayerCount = Motion != null ? Motion.getLayerCount() : 0;
	}

	public override void lateUpdate() {
		// Published state is cleared first, so a value lasts only for frames in which a track sets
		// it again.
		IsActionCancelable = false;
		MessageID = Guid.Empty;
		IsUseDispTimer = false;
		DispTimer = 0;

		if( Motion == null ) return;

		// Unset objects have weight 0 and are ignored, so one real cancelable track with positive
		// weight on any layer is enough.
		Action<CharacterCommonTrack> handlerCancel = delegate(CharacterCommonTrack obj) {
			if( obj.Weight <= 0 ) return;
			if( obj.IsActionCancelable ) IsActionCancelable = true;
		};

		// Requests the message as soon as a track carries one and then clears MessageID, so each
		// message track triggers its own request, in track order.
		Action<MessageTrack> handlerMessage = delegate(MessageTrack obj) {
			if( !obj.IsSet ) return;
			if( obj.MessageID != Guid.Empty ) {
				MessageID = obj.MessageID;
				IsUseDispTimer = obj.IsUseDispTimer;
				DispTimer = obj.DispTimer;
				if( MessageID != Guid.Empty )
				{
					requestDrawMessage();
					MessageID = Guid.Empty;
				}
			}
		};

		Action<GlobalUserVariableTrack> handlerGlobalUserVariable = delegate(GlobalUserVariableTrack obj) {
			if( !obj.IsSet ) return;
			if( obj.GlobalUserDataID != Guid.Empty ) {
				// int.MaxValue marks a bool variable: IntValue 3 writes the int 3, while
				// int.MaxValue writes BoolValue instead.
				if( obj.IntValue != int.MaxValue ) {
					GameManager.setFsmGlobalIntValueId(obj.GlobalUserDataID, obj.IntValue);
				} else {
					GameManager.setFsmGlobalBoolValueId(obj.GlobalUserDataID, obj.BoolValue);
				}
			}
		};

		Action<TimeLineKickTrack> handlerTimeLineKick = delegate(TimeLineKickTrack	obj) {
			if( !obj.IsSet ) return;
			// A negative index disables each kick; the player's container and the container on the
			// object tagged PostTimeLineContainer are kicked independently.
			if( obj.PlayerContainerIndex >= 0 ) {
				GameObject player = ObjectManager.Instance.getPlayer();
				if( player != null ) {
					var container = player.getComponent<TimeLineContainer>();
					if( container != null ) {
						container.requestKickByIndex(obj.PlayerContainerIndex);
					}
				}
			}
			if ( obj.PostContainerIndex >= 0 ) {
				GameObject post = ObjectManager.findObjectWithTag("PostTimeLineContainer", delegate(GameObject o) { return true; });
				if( post != null ) {
					var container = post.getComponent<TimeLineContainer>();
					if( container != null ) {
						container.requestKickByIndex(obj.PostContainerIndex);
					}
				}
			}
		};

		Action<GameEventTrack> handlerGameEvent = delegate (GameEventTrack obj) {
			if( !obj.IsSet ) return;

			int count = 0;

			// A negative time means no fade; if both times are 0 or more, the fade-out is
			// requested before the fade-in and the clash is logged.
			if( obj.FadeOutTime >= 0.0f ) {
				BlackOutManager.Instance.setupFadeTime(obj.FadeOutTime);
				BlackOutManager.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);
				++count;
			}

			if( obj.FadeInTime >= 0.0f ) {
				BlackOutManager.Instance.setupFadeTime(obj.FadeInTime);
				BlackOutManager.Instance.requestFadeIn_forEvent();
				++count;
			}

			if( count > 1 ) {
				debug.infoLine("フェードインとアウトが同時に呼ばれた");
			}
		};

		Action<DrawSelfTrack> handlerDrawSelf = delegate(DrawSelfTrack obj) {
			// Unset objects return here, so DrawSelf keeps the last track value when no track is
			// present.
			if( !obj.IsSet ) return;
			GameObject.DrawSelf = obj.DrawSelf;
		};

		Action<MeshControlTrack> handlerMeshControl = delegate(MeshControlTrack obj) {
			if( !obj.IsSet ) return;
			// Uses the FaceMotionReceiver's target when that component exists, otherwise this
			// object's Mesh; if the receiver has no target yet, the lookup repeats on the next
			// call.
			if( HeadMesh == null ) {
				FaceMotionReceiver	receiver = GameObject.getComponent<FaceMotionReceiver>();
				if( receiver != null ) {
					if( receiver.TargetObj.Target != null ) {
						HeadMesh = receiver.TargetObj.Target.getComponent<Mesh>();
					}
				} else {
					HeadMesh = GameObject.getComponent<Mesh>();
				}
			}

			if( HeadMesh != null ) {
				HeadMesh.NormalsRecalculation = obj.HeadNormalsRecalculation;
				HeadMesh.JunctionCorrection = obj.HeadJunctionCorrection;
			}
		};

		Action<PartsEnableTrack> handlerPartsEnable = delegate(PartsEnableTrack obj) {
			if( !obj.IsSet ) return;
			if( !obj.isValid ) return;

			if( PartsEnableTargetObj == null ) return;

			Mesh targetMesh = PartsEnableTargetObj.getComponent<Mesh>();
			if( targetMesh == null ) return;

			// Out-of-range part numbers are ignored, e.g. PartsNo 5 on a mesh with 5 parts.
			if( targetMesh.PartsEnable.Count <= obj.PartsNo ) return;

			targetMesh.PartsEnable[obj.PartsNo] = obj.Disp;
		};

		Action<VibrationTrack> handlerVibration = delegate (VibrationTrack obj) {
			if( !obj.IsSet ) return;

			// One vibration per track, chosen L before M before S.
			if( obj.L ) {
				VibrationManager.Instance.requestVibrationL(0.0f);
			} else if( obj.M ) {
				VibrationManager.Instance.requestVibrationM(0.0f);
			} else if( obj.S ) {
				VibrationManager.Instance.requestVibrationS(0.0f);
			}
		};

		Action<CameraTrack> handlerCamera = delegate (CameraTrack obj) {
			// A layer with no camera track forgets the saved near clip without touching the
			// camera.
			if( !obj.IsSet ) {
				OriginalNearClipPlane = -1.0f;
				return;
			}
			// 0 leaves the camera alone. Example: with the original at 0.1, a track of 0.5 saves
			// 0.1 and sets 0.5, and a later track of -1 restores 0.1.
			if( obj.NearClipPlane == 0.0f ) return;
			if( obj.NearClipPlane > 0.0f ) {
				if( OriginalNearClipPlane <= 0.0f ) {
					OriginalNearClipPlane = CameraManager.Instance.mainCamera.NearClipPlane;
				}
				CameraManager.Instance.mainCamera.NearClipPlane = obj.NearClipPlane;
			} else {
				if( OriginalNearClipPlane > 0.0f ) {
					CameraManager.Instance.mainCamera.NearClipPlane = OriginalNearClipPlane;
				}
			}
		};

		// Reset before scanning so no data from the previous frame reaches a handler.
		CharacterCommonTrackObj.initialize(0);
		MessageTrackObj.initialize(0);
		GlobalUserVariableTrackObj.initialize(0);
		TimeLineKickTrackObj.initialize(0);
		GameEventTrackObj.initialize(0);
		DrawSelfTrackObj.initialize(0);
		MeshControlTrackObj.initialize(0);
		PartsEnableTrackObj.initialize(0);
		VibrationTrackObj.initialize(0);
		CameraTrackObj.initialize(0);

		for( int i=0; i<Motion.getLayerCount(); ++i ) {
			var layer = Motion.getLayerApp(i);

			// Layers with no motion nodes are skipped, so their handlers get no unset call.
			if( layer != null && layer.getMotionNodeCount() > 0 ) {
				// Per-layer flags for which track types were found; after the node scan, each type
				// not found gets its handler called with an unset object.
				bool f = false;
				bool m = false;
				bool g = false;
				bool t = false;
				bool e = false;
				bool s = false;
				bool p = false;
				bool q = false;
				bool v = false;
				bool c = false;

				foreach( var node in layer.MotionNode ) {
					if( !node.SequenceActive ) continue;

					for( uint trackNo=0; trackNo<node.SequenceTracksCount; ++trackNo ) {
						// Each track number is tried against the receivers in this fixed order and
						// handled by the first type it matches; the receiver is reset right after
						// its handler so the next track starts clean.
						if( node.getSequenceTracks(trackNo, CharacterCommonTrackObj, SequenceGetMode.Active) ) {
							CharacterCommonTrackObj.setupBasicInfo(i, node, trackNo);
							handlerCancel(CharacterCommonTrackObj);
							CharacterCommonTrackObj.initialize();
							f = true;
						} else if( node.getSequenceTracks(trackNo, MessageTrackObj, SequenceGetMode.Active) ) {
							MessageTrackObj.setupBasicInfo(i, node, trackNo);
							handlerMessage(MessageTrackObj);
							MessageTrackObj.initialize();
							m = true;
						} else if( node.getSequenceTracks(trackNo, GlobalUserVariableTrackObj, SequenceGetMode.Active) ) {
							GlobalUserVariableTrackObj.setupBasicInfo(i, node, trackNo);
							handlerGlobalUserVariable(GlobalUserVariableTrackObj);
							GlobalUserVariableTrackObj.initialize();
							g = true;
						} else if( node.getSequenceTracks(trackNo, TimeLineKickTrackObj, SequenceGetMode.Active) ) {
							TimeLineKickTrackObj.setupBasicInfo(i, node, trackNo);
							handlerTimeLineKick(TimeLineKickTrackObj);
							TimeLineKickTrackObj.initialize();
							t = true;
						} else if( node.getSequenceTracks(trackNo, GameEventTrackObj, SequenceGetMode.Active) ) {
							GameEventTrackObj.setupBasicInfo(i, node, trackNo);
							handlerGameEvent(GameEventTrackObj);
							GameEventTrackObj.initialize();
							e = true;
						} else if( node.getSequenceTracks(trackNo, DrawSelfTrackObj, SequenceGetMode.Active) ) {
							DrawSelfTrackObj.setupBasicInfo(i, node, trackNo);
							handlerDrawSelf(DrawSelfTrackObj);
							DrawSelfTrackObj.initialize();
							s = true;
						} else if( node.getSequenceTracks(trackNo, MeshControlTrackObj, SequenceGetMode.Active) ) {
							MeshControlTrackObj.setupBasicInfo(i, node, trackNo);
							handlerMeshControl(MeshControlTrackObj);
							MeshControlTrackObj.initialize();
							p = true;
						} else if( node.getSequenceTracks(trackNo, PartsEnableTrackObj, SequenceGetMode.Active) ) {
							PartsEnableTrackObj.setupBasicInfo(i, node, trackNo);
							// Only the first parts-enable track on a layer picks the target, and
							// only if it is valid and names a child; the MyObject name means this
							// object. Later tracks on the same layer reuse that target.
							if( !q && PartsEnableTrackObj.isValid && !string.IsNullOrEmpty(PartsEnableTrackObj.ChildObjName) ) {
								if( PartsEnableTrackObj.ChildObjName == PartsEnableTrack.MyObject ) {
									PartsEnableTargetObj = GameObject;
								} else {
									PartsEnableTargetObj = Util.findChildRecursively(GameObject, PartsEnableTrackObj.ChildObjName);
								}
							}
							handlerPartsEnable(PartsEnableTrackObj);
							PartsEnableTrackObj.initialize();
							q = true;
						} else if( node.getSequenceTracks(trackNo, VibrationTrackObj, SequenceGetMode.Active) ) {
							VibrationTrackObj.setupBasicInfo(i, node, trackNo);
							handlerVibration(VibrationTrackObj);
							VibrationTrackObj.initialize();
							v = true;
						} else if( node.getSequenceTracks(trackNo, CameraTrackObj, SequenceGetMode.Active) ) {
							CameraTrackObj.setupBasicInfo(i, node, trackNo);
							handlerCamera(CameraTrackObj);
							CameraTrackObj.initialize();
							c = true;
						}
					}
				}

				// Unset calls let handlers clear state, such as the camera handler forgetting the
				// saved near clip.
				if( !f ) {
					CharacterCommonTrackObj.initialize(i);
					handlerCancel(CharacterCommonTrackObj);
				}
				if( !m ) {
					MessageTrackObj.initialize(i);
					handlerMessage(MessageTrackObj);
				}
				if( !g ) {
					GlobalUserVariableTrackObj.initialize(i);
					handlerGlobalUserVariable(GlobalUserVariableTrackObj);
				}
				if( !t ) {
					TimeLineKickTrackObj.initialize(i);
					handlerTimeLineKick(TimeLineKickTrackObj);
				}
				if( !e ) {
					GameEventTrackObj.initialize(i);
					handlerGameEvent(GameEventTrackObj);
				}
				if( !s ) {
					DrawSelfTrackObj.initialize(i);
					handlerDrawSelf(DrawSelfTrackObj);
				}
				if( !p ) {
					MeshControlTrackObj.initialize(i);
					handlerMeshControl(MeshControlTrackObj);
				}
				if( !q ) {
					PartsEnableTrackObj.initialize(i);
					handlerPartsEnable(PartsEnableTrackObj);
				}
				if( !v ) {
					VibrationTrackObj.initialize(i);
					handlerVibration(VibrationTrackObj);
				}
				if( !c ) {
					CameraTrackObj.initialize(i);
					handlerCamera(CameraTrackObj);
				}

				// Resets Layer to 0 before the next layer.
				CharacterCommonTrackObj.initialize();
				MessageTrackObj.initialize();
				GlobalUserVariableTrackObj.initialize();
				TimeLineKickTrackObj.initialize();
				GameEventTrackObj.initialize();
				DrawSelfTrackObj.initialize();
				MeshControlTrackObj.initialize();
				PartsEnableTrackObj.initialize();
				VibrationTrackObj.initialize();
				CameraTrackObj.initialize();
			}

		}

		if( MessageID != Guid.Empty ) {
			requestDrawMessage();
		}
	}

	/// <summary>
	/// With the timer, the display lasts DispTimer; otherwise it lasts until the message sound
	/// ends.
	/// </summary>
	void requestDrawMessage() {
		if( MessageID != Guid.Empty ) {
			var param = new DrawMessageParam(GameObject, this);
			if( IsUseDispTimer ) { param.IsDispUntilSoundEnd = false; param.DispTime = DispTimer; }
			else { param.IsDispUntilSoundEnd = true; }
			MessageSystem.Instance.drawMessage(MessageID, param, true);
		}
	}

	// 第nレイヤーの瞬間的に最も強く影響してるスタックに、特定タグを持つノードが含まれてるかどうか
	bool hasHighestWeightNodeWithTagHash(int layerIndex, uint nodeTagHash) {
		// A missing layer counts as having no tagged node.
		TreeLayer layer = Motion.getLayerApp(layerIndex);

		if( layer == null ) return false;

		MotionNodeCtrl node = layer.getHighestWeightMotionNodeByTag(nodeTagHash);
		if( node != null ) {
			return true;
		}
		return false;
	}

	// 第nレイヤーにある全てのスタックに、特定タグを持つノードが含まれてるかどうか
	bool hasNodeWithTagHash(int layerIndex, uint nodeTagHash) {
		TreeLayer layer = Motion.getLayerApp(layerIndex);

		if( layer == null ) return false;

		foreach( var node in layer.MotionNode ) {
			if( node.hasTag(nodeTagHash) ) return true;
		}
		return false;
	}

	/// <summary>
	/// Picks the overall or tagged highest-weight node, and returns without calling handler when
	/// the layer or node is missing. Otherwise handler runs for each matching track, or once with
	/// an unset object for the layer if none matched, and the receiver is reset on exit.
	/// </summary>
	void doSomethingFromHeighestWeightTrackObjInternal<T>(int layerIndex, T tempObj, Action<T> handler, bool isUseTag, uint nodeTagHash=0) where T : TrackObject {
		if( tempObj == null ) {
			debug.errorLine("SequenceController経由でオブジェクトを取得しようとしましたが、tempObjがnullです");
			return;
		}
		TreeLayer layer = Motion.getLayerApp(layerIndex);

		if( layer == null ) return;

		MotionNodeCtrl node;
		if( !isUseTag ) {
			node = layer.HighestWeightMotionNode;
		} else {
			node = layer.getHighestWeightMotionNodeByTag(nodeTagHash);
		}
		if( node == null ) return;

		bool f = doSomethingFromNodeCtrl(layerIndex, node, tempObj, handler, isUseTag, nodeTagHash);

		if( !f ) {
			tempObj.initialize(layerIndex);
			handler(tempObj);
		}
		tempObj.initialize();
	}

	void foreachTrackObjInternal<T>(int layerIndex, T tempObj, Action<T> handler, bool isUseTag, uint nodeTagHash=0) where T : TrackObject {
		if( Motion == null ) return;
		if( tempObj == null ) {
			debug.errorLine("SequenceController経由でオブジェクトを取得しようとしましたが、tempObjがnullです");
			return;
		}
		// A layer with no nodes returns without calling handler, unlike a layer whose nodes hold
		// no matching track.
		TreeLayer	layer		= Motion.getLayerApp(layerIndex);
		bool		trackFound	= false;

		if( layer == null ) return;
		if( layer.getMotionNodeCount() == 0 ) return;

		foreach( var node in layer.MotionNode ) {
			var f = doSomethingFromNodeCtrl(layerIndex, node, tempObj, handler, isUseTag, nodeTagHash);
			if( f ) {
				trackFound = true;
			}
		}
		if( !trackFound ) {
			tempObj.initialize(layerIndex);
			handler(tempObj);
		}
		tempObj.initialize();
	}

	// そのノードでなにかしたら戻り値trueのやつ
	bool doSomethingFromNodeCtrl<T>(int layer, MotionNodeCtrl node, T tempObj, Action<T> handler, bool isUseTag, uint nodeTagHash) where T : TrackObject {
		bool res = false;

		if( node == null ) return false;
		if( !node.SequenceActive ) return false;

		// The receiver is reset before each attempt so a failed lookup leaves no earlier track
		// data; with a tag, a node lacking it yields nothing. Handlers get the same reused object
		// each time, so they must copy what they need.
		for( uint trackNo=0; trackNo<node.SequenceTracksCount; ++trackNo ) {
			if( isUseTag && !node.hasTag(nodeTagHash) ) continue;
			tempObj.initialize();
			if( node.getSequenceTracks(trackNo, tempObj, SequenceGetMode.Active) ) {
				tempObj.setupBasicInfo(layer, node, trackNo);
				handler(tempObj);
				res = true;
			}
		}
		return res;
	}

	void updateCancel() {
		IsActionCancelable = false;

		// Same cancel rule as in lateUpdate, built on the generic per-node helper.
		Action<CharacterCommonTrack> handlerCancel = delegate(CharacterCommonTrack obj) {
			if( obj.Weight <= 0 ) return;
			if( obj.IsActionCancelable ) IsActionCancelable = true;
		};

		foreachTrackObjAtAllLayers(CharacterCommonTrackObj, handlerCancel);
	}

	void updateGlobalUserVariable() {
		// global_user_variable
		Action<GlobalUserVariableTrack> handlerGUV = delegate(GlobalUserVariableTrack obj){
			if( !obj.IsSet ) return;
			if( obj.GlobalUserDataID != Guid.Empty ) {
				// Unlike lateUpdate, this writes both the bool and the int value for each set
				// track.
				GameManager.setFsmGlobalBoolValueId(obj.GlobalUserDataID, obj.BoolValue);
				GameManager.setFsmGlobalIntValueId(obj.GlobalUserDataID, obj.IntValue);
			}
		};

		foreachTrackObjAtAllLayers(GlobalUserVariableTrackObj, handlerGUV);
	}

	bool isInvalidLayer(uint layer) {
		// With 3 layers captured, indices 3 and above are invalid.
		return LayerCount <= layer;
	}

#region TrackObject

	/// <summary>
	/// Reused receivers, one per track type, each filled with one track at a time and reset after
	/// use.
	/// </summary>
	private CharacterCommonTrack	CharacterCommonTrackObj		= new CharacterCommonTrack();
	private MessageTrack			MessageTrackObj				= new MessageTrack();
	private GlobalUserVariableTrack	GlobalUserVariableTrackObj	= new GlobalUserVariableTrack();
	private TimeLineKickTrack		TimeLineKickTrackObj		= new TimeLineKickTrack();
	private GameEventTrack			GameEventTrackObj			= new GameEventTrack();
	private DrawSelfTrack			DrawSelfTrackObj			= new DrawSelfTrack();
	private MeshControlTrack		MeshControlTrackObj			= new MeshControlTrack();
	private PartsEnableTrack		PartsEnableTrackObj			= new PartsEnableTrack();
	private VibrationTrack			VibrationTrackObj			= new VibrationTrack();
	private CameraTrack				CameraTrackObj				= new CameraTrack();

#endregion
}

}
