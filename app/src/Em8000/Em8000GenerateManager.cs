/*
 * Spawns molded through a corpsebag manager found in the scene, hands out generate messages, and
 * rolls which limbs a spawned one loses. doStart calls setup, which looks up the think, action
 * controller and hearing sensor on this object, then the corpsebag manager component on a named
 * Prop object, and finally loads the message tags. Any missing piece logs, returns early and
 * leaves IsSuccesSetup false. requestGenerate passes the running count to the manager as an index.
 * makeLostSet turns two three-entry weight tables into left and right arm and leg flags.
 */
using System;
using System.Collections.Generic;
using via;
using via.render;
using app;
using app.AI;
using app.Em8000.Message;

namespace app.Em8000
{
	using LostSet = EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet;

	public class Em8000GenerateManager : DoomsBehavior
	{
		private static readonly uint HashMolded = via.str.makeHash("MoldedWithFather");

		private Em3000Think MyThink = null;
		private Em3000.Em3000ActionController MyAction = null;
		private AIHearingSensor MyHearingSensor = null;

		private Em3000.Em8000CorpsebagManager MyCorpsebagManager = null;

		private uint MyMaxGenerateNum = 0;

		private bool MyIsSuccesSetup = false;
		/// <summary>
		/// Counts requestGenerate calls. The value is passed before it is incremented, so the first
		/// request sends 0, the second 1, and so on.
		/// </summary>
		private uint MyGenerateCount = 0;

		public uint MaxGenerateNum
		{
			get { return this.MyMaxGenerateNum; }
			set { MyMaxGenerateNum = value; }
		}

		public bool IsSuccesSetup
		{
			get { return MyIsSuccesSetup; }
			private set { MyIsSuccesSetup = value; }
		}

		public uint GenerateCount { get { return this.MyGenerateCount; } }

		public Em3000Think Think { get { return this.MyThink; } }

		protected override void doStart()
		{
			base.doStart();
			setup();
		}

		/// <summary>
		/// MyCorpsebagManager is used without a null check, so this needs setup to have finished
		/// with IsSuccesSetup true. num is forwarded unchanged, and the result is always true.
		/// </summary>
		public bool requestGenerate(uint num)
		{
			MyCorpsebagManager.requestGenerate(this, (int)this.GenerateCount, num);
			MyGenerateCount++;
			return true;
		}

		public void requestMessage(int taskID)
		{
			lock (MyLockObjMessage)
			{
				// Only a task ID above the last accepted one goes on, and equal or lower IDs
				// return without using a tag. The start value of -1 lets ID 0 through.
				if (MyMessageTaskID >= taskID) return;
				MyMessageTaskID = taskID;

				if (MyMessageTagList.Count > 0)
				{
					// Random index in [0, Count). For example, with 3 tags and a draw of 7, 7 % 3
					// = 1 picks the second tag. Each accepted call removes its tag, so once the
					// list is empty later calls do nothing.
					uint mesRandamNum = via.random.genU32() % (uint)MyMessageTagList.Count;
					Tag tmpTag = MyMessageTagList[(int)mesRandamNum];
					// A default tag starts no routine but is still removed on the next line.
					if (tmpTag != default(Tag)) MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetMessageFromTag, (uint)tmpTag);
					MyMessageTagList.Remove(tmpTag);
				}
			}
		}

		/// <summary>
		/// Until setup replaces it with the Generate group's list, this empty list makes
		/// requestMessage do nothing.
		/// </summary>
		private List<Tag> MyMessageTagList = new List<Tag>();
		private int MyMessageTaskID = -1;
		private object MyLockObjMessage = new object();

		private void setup()
		{
			this.IsSuccesSetup = false;

			if (null == SingletonBehavior<ObjectManager>.Instance) return;


			this.MyThink = this.GameObject.getComponent<Em3000Think>();
			if (null == this.MyThink)
			{
				via.debug.errorLine("[Em8000GenerateManager][setup]Don't find MyThink !!");
				return;
			}

			this.MyAction = this.GameObject.getComponent<Em3000.Em3000ActionController>();
			if (MyAction == null)
			{
				via.debug.infoLine("[Em8000GenerateManager][setup]Don't find MyAction !!");
				return;
			}

			this.MyHearingSensor = this.GameObject.getComponent<AIHearingSensor>();
			if (null == this.MyHearingSensor)
			{
				via.debug.errorLine("[Em8000GenerateManager][setup]Don't find MyHearingSensor !!");
				return;
			}

			// The corpsebag manager is found by name in the Prop group through the ObjectManager
			// singleton checked above.
			GameObject objCorpsebagManager = SingletonBehavior<ObjectManager>.Instance.findObject
				(new ObjectID(Group.Prop, "Em8000CorpsebagManager"));
			if (objCorpsebagManager == null)
			{
				via.debug.errorLine("[Em8000GenerateManager][setup]Don't find objCorpsebagManager !!");
				return;
			}
			this.MyCorpsebagManager = objCorpsebagManager.getComponent<Em3000.Em8000CorpsebagManager>();

			if (this.MyCorpsebagManager == null)
			{
				via.debug.errorLine("[Em8000GenerateManager][setup]Don't find MyCorpsebagManager !!");
				return;
			}

			this.MyMessageTagList = Em8000MessageData.getTagListFromRandomGroup(TagRandomGroup.Generate);

			this.IsSuccesSetup = true;
		}

		/// <summary>
		/// Each array holds weights for losing 0, 1 or 2 limbs. Any length other than 3 in either
		/// array logs an error and returns LostSet_NoLost.
		/// </summary>
		public LostSet makeLostSet(uint[] armRatio, uint[] legRatio)
		{
			if (3 != armRatio.Length || 3 != legRatio.Length)
			{
				via.debug.errorLine("[Em8000GenerateManager][makeLostSet]wrong Array.Length input !!");
				return EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet_NoLost;
			}

			bool isArmLostLeft = false;
			bool isArmLostRight = false;
			bool isLegLostLeft = false;
			bool isLegLostRight = false;

			//make lostNumArm
			uint totalArmRate = 0;
			uint totalLegRate = 0;
			for (int i = 0; i < armRatio.Length; i++)
			{
				totalArmRate += +armRatio[i];
				totalLegRate += legRatio[i];
			}

			// The weights must not sum to zero, because the total is used as a modulus. The loop
			// then subtracts weights in order until the remainder falls below one of them. For
			// example, with weights {50,30,20} and a remainder of 65: 65 ≥ 50 leaves 15, and 15 <
			// 30 gives one lost arm.
			uint armRandamNum = via.random.genU32() % totalArmRate;
			uint lostNumArm = 0;

			for (lostNumArm = 0; lostNumArm < armRatio.Length; lostNumArm++)
			{
				if (armRandamNum < armRatio[lostNumArm])
				{
					break;
				}
				else
				{
					armRandamNum -= armRatio[lostNumArm];
				}
			}

			// With one limb lost, the side is picked with even odds. Two means both sides are
			// lost, and zero means none.
			switch (lostNumArm)
			{
				case 1:
					if ((via.random.genU32() % 100) < 50)
						isArmLostLeft = true;
					else
						isArmLostRight = true;
					break;

				case 2:
					isArmLostLeft = true;
					isArmLostRight = true;
					break;

				case 0:
					//nothing
					break;
				default:
					via.debug.errorLine("[Em8000GenerateManager][makeLostSet]wrong case input in switch( lostNumArm)");
					break;
			}


			//make lostNumLeg
			uint legRandamNum = via.random.genU32() % totalLegRate;
			uint lostNumLeg = 0;

			for (lostNumLeg = 0; lostNumLeg < legRatio.Length; lostNumLeg++)
			{
				if (legRandamNum < legRatio[lostNumLeg])
				{
					break;
				}
				else
				{
					legRandamNum -= legRatio[lostNumLeg];
				}
			}

			switch (lostNumLeg)
			{
				case 1:
					if ((via.random.genU32() % 100) < 50)
						isLegLostLeft = true;
					else
						isLegLostRight = true;
					break;

				case 2:
					isLegLostLeft = true;
					isLegLostRight = true;
					break;

				case 0:
					//nothing
					break;
				default:
					via.debug.errorLine("[Em8000GenerateManager][makeLostSet]wrong case input in switch( lostNumLeg)");
					break;
			}

			if (lostNumArm == 1 && lostNumLeg == 1 && isArmLostLeft == isArmLostRight)
			{
				if ((via.random.genU32() % 100) < 70)
				{
					isArmLostLeft = !isArmLostLeft;
				}
			}

			return new LostSet(isArmLostLeft, isArmLostRight, isLegLostLeft, isLegLostRight);
		}
	}
}
