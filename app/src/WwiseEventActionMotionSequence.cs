/*
 * Each lateUpdate, scans the highest-weight node of every motion layer for
 * WwiseEventActionTriggerTracks. For a track with a valid trigger id, it posts that trigger
 * through the WwiseContainerApp on the active owner of this object's EventActionController. The
 * sound is emitted from this GameObject, attached at the named joint when the track names one. One
 * track instance is reused and cleared before each read, so fields from an earlier track cannot
 * leak into the next.
 */
using System;
using via.attribute;
using via.motion;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwiseEventActionMotionSequence : Wwise
	{
		private const uint InvalidId = uint.MaxValue;
		private const uint InvalidJointId = uint.MaxValue;

		private Motion Mot;
		private WwiseEventActionTriggerTracks Track;

		public WwiseEventActionMotionSequence()
			: base()
		{
		}

		public override void awake()
		{
			this.Track = new WwiseEventActionTriggerTracks();
		}

		public override void start()
		{
			this.Mot = this.GameObject.getComponent<Motion>();
		}

		public override void lateUpdate()
		{
			if (!this.Mot)
			{
				return;
			}

			// Only the highest-weight node per layer is read, so tracks on lower-weight blended
			// nodes are ignored.
			for (uint layerIdx = 0; layerIdx < this.Mot.getLayerCount(); layerIdx++)
			{
				TreeLayer layer = this.Mot.Layer[(int)layerIdx];

				if (layer == null)
				{
					continue;
				}

				MotionNodeCtrl node = layer.HighestWeightMotionNode;

				if (node == null)
				{
					continue;
				}

				uint max = node.SequenceTracksCount;
				for (uint trackIdx = 0; trackIdx < max; trackIdx++)
				{
					Type type = node.getSequenceTracksTypeinfo(trackIdx);
					if (type == typeof(WwiseEventActionTriggerTracks))
					{
						this.Track.clear();

						node.getSequenceTracks(trackIdx, this.Track);

						// clear sets TriggerId to uint.MaxValue, so an unchanged id means the
						// track supplied none.
						if (this.Track.TriggerId != InvalidId)
						{
							var eac = this.GameObject.getComponent<EventActionController>();
							if (eac)
							{
								var ownerBhv = eac.activeOwnerBhv;
								if (ownerBhv)
								{
									var owner = ownerBhv.GameObject;
									if (owner)
									{
										var bhv = owner.getComponent<WwiseContainerApp>();
										if (bhv)
										{
											// WwiseContainerApp
											if (this.Track.Joint.Length > 0)
											{
												// Jointの指定がある場合は再生位置をビューモデルのアタッチ位置に取る。
												bhv.trigger
													(
													 this.GameObject, this.Track.TriggerId,
													 this.GameObject,
													 via.str.makeHash (this.Track.Joint),
													 null,
													 false, false, 
													 node.OutputMirrored
													);
											}
											else
											{
												// InvalidJointId means no joint is used; mirroring
												// follows the node's output.
												bhv.trigger
													(
													 this.GameObject, this.Track.TriggerId,
													 this.GameObject,
													 InvalidJointId,
													 null,
													 false, false,
													 node.OutputMirrored
													);
											}
										};
									}
								}
							}
						}
					}
				}
			}
		}
	};
};
