/*
 * Each lateUpdate, reads WwisePrefabInstantiationTracks from the highest-weight node of every
 * motion layer. When a track's Instantiation flag is set, it asks the sibling WwisePrefab to
 * instantiate with the track's offset. Nothing runs unless start found both the Motion and the
 * WwisePrefab.
 */
using System;
using via.attribute;
using via.motion;
using via.wwise;

namespace app
{
	[MenuCategory("Behavior/Wwise/")]
	public class WwisePrefabInstantiationMotionSequence : Wwise
	{
		private Motion Mot;
		private WwisePrefab Comp;

		private WwisePrefabInstantiationTracks Track;

		public WwisePrefabInstantiationMotionSequence()
			: base()
		{
		}

		public override void awake()
		{
			this.Track = new WwisePrefabInstantiationTracks();
		}

		public override void start()
		{
			this.Mot = this.GameObject.getComponent<Motion>();
			this.Comp = this.GameObject.getComponent<WwisePrefab>();
		}

		public override void lateUpdate()
		{
			if (!this.Mot || !this.Comp)
			{
				return;
			}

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
					if (type == typeof(WwisePrefabInstantiationTracks))
					{
						// Reset before each read so a flag from an earlier track does not carry
						// over.
						this.Track.reset();

						node.getSequenceTracks(trackIdx, this.Track);

						if (this.Track.Instantiation)
						{
							this.Comp.instantiate(this.Track.Offset);
						}
					}
				}
			}
		}
	};
};
