/*
 * Records the position of the target's "Null_Offset" joint into a ring buffer of HistoryFrameNum
 * entries on each late update while IsDrawHistory is set, and draws lines between consecutive
 * samples. setup runs on awake and as an action, and rebuilds the buffer and the joint lookup.
 * Both setup and the drawing take LockObj, so a rebuild never overlaps a draw.
 */
using System;
using System.Threading;
using via;
using via.attribute;
using via.render;
using app;

namespace app.Garnolor
{
	public class TestGarnolorDrawNullPositonHistory : DoomsUpdater
	{
		public bool IsDrawHistory;
		public GameObjectRef ObjRefTarget;
		public UInt32 HistoryFrameNum;
		public Color HistoryColor = Color.Red;
		
		[ReadOnlyAttribute(true),DataMemberAttribute]
		private bool IsSuccessSetup;
		private int HistoryIndex;
		private System.Object LockObj = new System.Object();
		private vec3?[] History;
		private GameObject ObjTarget;
		private Joint NullJoint;

		protected override void doAwake()
		{
			base.doAwake();
			setup();
		}
		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			if(!IsDrawHistory)
				return;
			Monitor.Enter(LockObj);
			try
			{
				if(!IsSuccessSetup)
					return;
				
				// The index advances before the write, so after setup the first sample lands in
				// slot 1.
				++HistoryIndex;
				if(HistoryIndex >= History.Length)
					HistoryIndex = 0;
				
				History[HistoryIndex] = NullJoint.Position;
				
				for(int a = 0;a < History.Length;++a)
				{
					vec3? position = History[a];
					if(position.HasValue)
					{
						int index = a+1;
						if(index >= History.Length)
							index = 0;
						// Skips the segment from the newest slot to the one after it, which holds
						// the oldest sample, so the trail does not close into a loop. Empty slots
						// also break the line.
						if(a != HistoryIndex)
						{
							vec3? next = History[index];
							if(next.HasValue)
								drawLine3DPrim(position.Value,next.Value,HistoryColor);
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(LockObj);
			}
		}
		
		[ActionAttribute]
		public void setup()
		{
			Monitor.Enter(LockObj);
			try
			{
				IsSuccessSetup = false;
				// A HistoryFrameNum of 0 leaves IsSuccessSetup false, so nothing is recorded or
				// drawn.
				if(0 == HistoryFrameNum)
					return;
				History = new vec3?[HistoryFrameNum];
				for(int a = 0;a < History.Length;++a)
					History[a] = new vec3?();
				
				ObjTarget = ObjRefTarget.Target;
				if(null == ObjTarget)
					return;
				NullJoint = ObjTarget.Transform.getJointByName("Null_Offset");
				if(null == NullJoint)
					return;

				HistoryIndex = 0;
				IsSuccessSetup = true;
			}
			finally
			{
				Monitor.Exit(LockObj);
			}
		}
	}
}
