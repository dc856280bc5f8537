/*
 * Debug scenario-jump menu. At awake each manager freezes the GameObjects in its JumpObjectList by
 * clearing UpdateSelf. At start it takes TargetName from the GameFlowFsmManager progressive
 * variable for TargetFlow. The static requestOpenMenu overloads map a chapter or FF table index to
 * a name, then open the menu on the first manager in the current scene whose TargetName equals it.
 * While the menu is open, pad input picks an entry; confirming unfreezes that object, starts its
 * Fsm and closes the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.fsm;
using via.hid;
using via.userdata;

namespace app
{
	public class ScenarioJumpObjectManager : Behavior
	{
		public class JumpData
		{
			public GameObjectRef JumpObject;
			public String Coment;
		}

		public List<JumpData> JumpObjectList = new List<JumpData>();

		[Hide]
		public static string[] ChapterJumpTable = new string[] 
		{
			"c01_Main",
			"c03_1_Main",
			"c03_2_Main",
			"c03_3_Main",
			"c03_4_Main",
			"c03_5_Main",
			"c04_1_Main",
			"c04_2_Main",
			"c04_3_Main",
			"c00_Main",
		};

		[Hide]
		public static string[] FFJumpTable = new string[] 
		{
			"ff000_Main",
			"ff020_Main",
			"ff030_Main",
			"ff040_Main",
			"ff050_Main",
		};

		[GlobalUserDataId()]
		public Guid TargetFlow;

		[Hide]
		public String TargetName;

		bool DrawMenu = false;
		int CurrentIndex = 0;

		public override void awake()
		{
			foreach (JumpData info in JumpObjectList)
			{
				// Entries with no target are skipped here and stay skipped in requestExecuteFSM.
				if (info.JumpObject.Target != null)
				{
					info.JumpObject.Target.UpdateSelf = false;
				}
			}
		}

		public override void start()
		{
			if (SingletonBehavior<GameFlowFsmManager>.Instance != null)
			{
				// If the manager or the variable is missing, TargetName keeps its prior value, so
				// name lookups may not reach this manager.
				Variable TargetVariable = SingletonBehavior<GameFlowFsmManager>.Instance.getProgressiveNo(TargetFlow);
				if(TargetVariable != null)
				{
					TargetName = TargetVariable.Name;
				}
			}
		}

		public override void update()
		{
			if (DrawMenu)
			{
				inputProc();
				drawMenu();
			}
		}

		public static void requestOpenMenuChapter(int index)
		{
			// An index at or beyond the table length is ignored, and no menu opens
			// (requestOpenMenuFF likewise).
			if (ChapterJumpTable.Length <= index)
			{
				return;
			}
			requestOpenMenu(ChapterJumpTable[index]);
		}

		public static void requestOpenMenuFF(int index)
		{
			if (FFJumpTable.Length <= index)
			{
				return;
			}
			requestOpenMenu(FFJumpTable[index]);
		}

		public static void requestOpenMenu(string name)
		{
			ScenarioJumpObjectManager[] ScenarioJumpObjectManager = SceneManager.CurrentScene.findComponents<ScenarioJumpObjectManager>();
			foreach (ScenarioJumpObjectManager manager in ScenarioJumpObjectManager)
			{
				// Only the first matching manager opens, and a name that matches none does
				// nothing.
				if (manager.TargetName == name)
				{
					manager.requestOpenMenu();
					return;
				}
			}
		}

		public void requestOpenMenu()
		{
			DrawMenu = true;
		}

		public void requestCloseMenu()
		{
			DrawMenu = false;
		}

		public void requestExecuteFSM(int index)
		{
			// Index must lie inside JumpObjectList. The target is unfrozen before its Fsm, if it
			// has one, is set to execute.
			if (JumpObjectList[index] != null && JumpObjectList[index].JumpObject.Target != null)
			{
				JumpObjectList[index].JumpObject.Target.UpdateSelf = true;
				Fsm fms = JumpObjectList[index].JumpObject.Target.getComponent<Fsm>();
				if (fms != null) fms.setExecute(true);
			}
		}

		void inputProc()
		{
			// The else-if chain handles at most one button per frame, with L3 taking priority.
			if (MergeDevice.getButtonDown(GamePadButton.L3))
			{
				CurrentIndex--;
				// Index wraps at both ends. With three entries, L3 at 0 goes to 2 and R3 at 2 goes
				// to 0.
				if (CurrentIndex < 0) CurrentIndex = JumpObjectList.Count - 1;
			}
			else if (MergeDevice.getButtonDown(GamePadButton.R3))
			{
				CurrentIndex++;
				if (CurrentIndex >= JumpObjectList.Count) CurrentIndex = 0;
			}
			else if (MergeDevice.getButtonDown(GamePadButton.A))
			{
				requestExecuteFSM(CurrentIndex);
				requestCloseMenu();
			}
			else if (MergeDevice.getButtonDown(GamePadButton.Select))
			{
				requestCloseMenu();
			}
			else if (MergeDevice.getButtonDown(GamePadButton.Start))
			{
				requestCloseMenu();
			}
		}

		void drawMenu()
		{
		}
	}
}
