/*
 * One prefab rule for WwisePrefabInitiationTriggerList: the trigger names that spawn it, and
 * removal either by delete triggers or after DeleteTimer seconds.
 */
using System;
using System.Collections.Generic;

using via.attribute;

namespace app
{
	public class WwisePrefabInitiationTriggerElement
	{
		public enum DeleteTypeEnum : int
		{
			Trigger = 0,

			Timer,
		}

		public via.Prefab Prefab;

		[WwiseEventListTriggerEditor]
		public List<String> TriggerIdList = new List<String>();

		[ManipulatorInspectBtn]
		public via.vec3 Offset = via.vec3.Zero;

		public DeleteTypeEnum DeleteType;

		[Slider(0.0, 100.0)]
		public float DeleteTimer;

		[WwiseEventListTriggerEditor]
		public List<String> DeleteTriggerIdList = new List<String>();

		/// <summary>
		/// Runtime state filled in by the list; the hash lists stay index-aligned with the name
		/// lists.
		/// </summary>
		internal via.GameObject PrefabInstance;

		internal List<uint> TriggerIdHashList = new List<uint>();

		internal List<uint> DeleteTriggerIdHashList = new List<uint>();

		internal bool Instantiated = false;

		internal bool Timer = false;

		internal float TimeLeft = 0.0f;
	};
}
