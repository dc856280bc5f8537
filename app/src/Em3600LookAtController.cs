/*
 * Extends the look-at controller with eye-only tracking of a chosen joint on a target object.
 * Callers write the target into the working memory through the set and clear methods. An interrupt
 * goal starts when the parameter is set, turns on eye-only mode, aims at the joint each frame, and
 * ends once the parameter is cleared, which turns eye-only mode off again. While the parameter is
 * set, the base forbid check is bypassed.
 */
using System;
using app.AI;
using via;

namespace app
{
	public class Em3600LookAtController : LookAtController
	{
		public class Em3600WorkingMemory : LookAtController.WorkingMemory
		{
			public TargetLookAtEyeOnly.Param TargetEyeOnlyParam = new TargetLookAtEyeOnly.Param();

		}

		public class LookAtBase : AIGoal<Em3600LookAtController, Em3600WorkingMemory>
		{
		}

		public class TargetLookAtEyeOnly : LookAtBase
		{
			public class Param
			{
				/// <summary>
				/// IsSet is the switch the goal and isForbidden read; Target and TargetJointHash
				/// are used only while it is true.
				/// </summary>
				public bool IsSet;
				public GameObject Target;
				public uint TargetJointHash;

				public void clear()
				{
					IsSet = false;
					Target = null;
					TargetJointHash = 0;
				}
			}

			public override bool precondition()
			{
				// The !isActive check keeps the goal from being chosen again while it is already
				// running.
				return Memory.TargetEyeOnlyParam.IsSet && !isActive;
			}

			protected override void activateOwn()
			{
				base.activateOwn();
				Context.LookAt.IsEyeOnly = true;
			}

			protected override bool processOwn()
			{
				// Clearing the parameter from outside is the only way this goal finishes.
				if (!Memory.TargetEyeOnlyParam.IsSet)
				{
					sendSuccessEvent();
					return true;
				}
				var param = Memory.TargetEyeOnlyParam;
				var lookAtPos = Context.getLookAtPosition(param.Target, param.TargetJointHash);
				Context.LookAt.setTargetPosition(lookAtPos);
				return false;
			}

			protected override void terminateOwn()
			{
				base.terminateOwn();
				Context.LookAt.IsEyeOnly = false;
			}
		}

		private Em3600WorkingMemory MyMemory;


		public void setLookAtTargetEyeOnly(GameObject target, uint jointHash)
		{
			// The cast works because createMemory supplies this subclass. If the memory is of
			// another type, the call does nothing.
			var memory = LookAtMemory as Em3600WorkingMemory;
			if (memory != null)
			{
				memory.TargetEyeOnlyParam.IsSet = true;
				memory.TargetEyeOnlyParam.Target = target;
				memory.TargetEyeOnlyParam.TargetJointHash = jointHash;
			}
		}

		public void clearTargetEyeOnly()
		{
			var memory = LookAtMemory as Em3600WorkingMemory;
			if (memory != null)
			{
				memory.TargetEyeOnlyParam.clear();
			}
		}


		protected override void doAwake()
		{
			base.doAwake();
			MyMemory = LookAtMemory as Em3600WorkingMemory;
		}

		protected override void createGoal()
		{
			base.createGoal();

			LookAtUpdater.addInterruptGoal(new TargetLookAtEyeOnly());

		}

		protected override LookAtController.WorkingMemory createMemory()
		{
			return new Em3600WorkingMemory();
		}

		/// <summary>
		/// While eye-only tracking is set, look-at is never forbidden; otherwise the base rule
		/// applies.
		/// </summary>
		protected override bool isForbidden()
		{
			if (MyMemory.TargetEyeOnlyParam.IsSet)
			{
				return false;
			}
			return base.isForbidden();
		}
	}
}
