/*
 * Holds game-flow state in one singleton: flow controllers keyed by flow hash, gimmick controllers
 * grouped by progressive-number variable hash, and lists of handles whose battle or event has
 * ended. On awake it collects the global user-variable sets whose names contain
 * "ProgressiveNumber" and opens an empty gimmick list for each of their variables.
 * requestStartGameFlow arms a wait that doUpdate polls each frame until the load manager reports
 * the named scene active; then every registered flow is set to update. setProgressiveNo and
 * jumpProgressiveNo write a flow's number and switch its gimmicks on or off from it.
 */
using System;
using System.Collections.Generic;

namespace app
{
	public class GameFlowFsmManager : SingletonBehavior<GameFlowFsmManager>
	{
		public GameFlowKindEnum CurrentMainGameFlow { get; set; }
		/// <summary>
		/// Main flow saved while a flow at or past FF000_Main is current; None means nothing is
		/// saved, and setCurrentFlow restores from it.
		/// </summary>
		public GameFlowKindEnum TempMainGameFlow { get; set; } = GameFlowKindEnum.None;
		[via.attribute.Hide]
		public string[] GameFlowName = {
			"c00_Main", "c01_Main", "c03_1_Main", "c03_2_Main", "c03_3_Main", "c03_4_Main", "c03_5_Main",
			"c04_1_Main", "c04_2_Main", "c04_3_Main", "ff000_Main", "ff030_Main", "ff040_Main", "ff050_Main",
			"c07_1_Main", "c07_2_Main", "c07_3_Main", "c07_4_Main", "c08_Main", "", ""
		};
		/// <summary>
		/// A second controller with a hash already present is ignored, so the first one registered
		/// stays.
		/// </summary>
		private Dictionary<uint, GameFlowActiveControl> Flows = new Dictionary<uint, GameFlowActiveControl>();
		/// <summary>
		/// Keys are created only in setupProgressiveNumber; addGimmickList drops a gimmick whose
		/// hash has no list here.
		/// </summary>
		private Dictionary<uint, List<GimmickActiveControl>> Gimmicks = new Dictionary<uint, List<GimmickActiveControl>>();
		private List<via.userdata.UserVariables> ProgressiveNoList = new List<via.userdata.UserVariables>();
		private List<uint> BattleEnd = new List<uint>();
		private List<uint> EventEnd = new List<uint>();

		private bool waitActiveFolder;
		private string waitActiveFolderName;
		private bool FirstSet;

		protected override void doAwake()
		{
			base.doAwake();
			// Must run before gimmicks register, because their lists are opened here.
			setupProgressiveNumber();
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			if (waitActiveFolder)
			{
				startWaitActiveGameFlow();
			}
		}

		public void addFlowList(GameFlowActiveControl acb)
		{
			lock (SingletonBehavior<GameFlowFsmManager>.Instance)
			{
				if (!Flows.ContainsKey(acb.FlowHash))
				{
					Flows.Add(acb.FlowHash, acb);
				}
			}
		}

		public void removeFlowList(GameFlowActiveControl acb)
		{
			lock (SingletonBehavior<GameFlowFsmManager>.Instance)
			{
				if (Flows.ContainsKey(acb.FlowHash))
				{
					Flows.Remove(acb.FlowHash);
				}
			}
		}

		public void addGimmickList(GimmickActiveControl acb)
		{
			lock (SingletonBehavior<GameFlowFsmManager>.Instance)
			{
				if (!Gimmicks.ContainsKey(acb.FlowHash))
				{
					return;
				}
				// Keeps each gimmick at most once per list.
				if (!Gimmicks[acb.FlowHash].Contains(acb))
				{
					Gimmicks[acb.FlowHash].Add(acb);
				}
			}
		}

		public void removeGimmickList(GimmickActiveControl acb)
		{
			lock (SingletonBehavior<GameFlowFsmManager>.Instance)
			{
				if (!Gimmicks.ContainsKey(acb.FlowHash))
				{
					return;
				}
				if (Gimmicks[acb.FlowHash].Contains(acb))
				{
					Gimmicks[acb.FlowHash].Remove(acb);
				}
			}
		}

		public void requestStartGameFlow(GameFlowKindEnum Kind)
		{
			// Clearing FirstSet lets the next requestUnfreezeMenuOpen reach the menu manager
			// again.
			FirstSet = false;
			waitActiveFolder = true;
			waitActiveFolderName = GameFlowName[(int)Kind];
		}

		public void startGameFlow()
		{
			FirstSet = false;
			foreach (KeyValuePair<uint, GameFlowActiveControl> kv in Flows)
			{
				kv.Value.setUpdate(true);
			}
		}

		public void setProgressiveNo(uint flowHash, int targetNo)
		{
			// Nothing happens when no variable has this hash. Only an S32 variable is written and
			// its gimmicks started, but the end lists are cleared and tips notified whenever a
			// variable is found.
			via.userdata.Variable val = getProgressiveNo(flowHash);
			if (val != null)
			{
				if (val.TypeKind == via.userdata.TypeKind.S32)
				{
					val.S32 = targetNo;
					executeStartGimmick(flowHash, targetNo);
				}
				if (BattleEnd.Contains(flowHash))
				{
					BattleEnd.Remove(flowHash);
				}
				if (EventEnd.Contains(flowHash))
				{
					EventEnd.Remove(flowHash);
				}
				if (SingletonBehavior<TipsManager>.Instance != null)
				{
					SingletonBehavior<TipsManager>.Instance.setCurrentGameFlow(targetNo);
				}
			}
		}

		public void jumpProgressiveNo(uint flowHash, int targetNo)
		{
			via.userdata.Variable val = getProgressiveNo(flowHash);
			if (val != null && val.TypeKind == via.userdata.TypeKind.S32)
			{
				val.S32 = targetNo;
			}
			// Unlike setProgressiveNo, gimmick state is applied even when no variable is found,
			// and end lists and tips are left alone.
			setGimmmickAfterState(flowHash, targetNo);
		}

		public void sendBattleEnded(uint handle)
		{
			lock (SingletonBehavior<GameFlowFsmManager>._Instance)
			{
				if (!BattleEnd.Contains(handle))
				{
					BattleEnd.Add(handle);
				}
			}
		}

		public void sendEventEnded(uint handle)
		{
			lock (SingletonBehavior<GameFlowFsmManager>._Instance)
			{
				if (!EventEnd.Contains(handle))
				{
					EventEnd.Add(handle);
				}
			}
		}

		public bool isBattleEnded(uint handle)
		{
			return BattleEnd.Contains(handle);
		}
		public bool isEventEnded(uint handle)
		{
			return EventEnd.Contains(handle);
		}

		public void clearEndList()
		{
			BattleEnd.Clear();
			EventEnd.Clear();
		}

		public void resetFlowNo(GameFlowKindEnum targetFlow)
		{
			via.userdata.Variable val = getProgressiveNo(GameFlowName[(int)targetFlow]);
			if (val != null)
			{
				val.resetValue();
			}
		}


		public void clearFlowFlag(GameFlowKindEnum targetFlow)
		{
			// Example: "ff030_Main" splits to "ff030","Main", becomes "FF030", and builds
			// "FF030_", so FF030_Main_Flag, FF030_Flag and FF030_Objective_Flag are reset;
			// "c03_2_Main" gives c03_2_Main_Flag and so on. Sets that aren't found are skipped.
			string[] SepName = GameFlowName[(int)targetFlow].Split('_');
			string targetSepName = "";
			if (SepName[0].Contains("ff"))
			{
				SepName[0] = SepName[0].Replace("ff", "FF");
			}
			for (int k = 0; k < SepName.Length; k++)
			{
				if (SepName[k] == "Main")
				{
					break;
				}
				targetSepName = targetSepName + SepName[k] + "_";
			}
			string targetFlag = targetSepName + "Main_Flag";
			via.userdata.UserVariables userVariable = via.userdata.GlobalUserData.VariablesHub.findUserVariables(targetFlag);
			if (userVariable != null)
			{
				userVariable.reset();
			}
			targetFlag = targetSepName + "Flag";
			userVariable = via.userdata.GlobalUserData.VariablesHub.findUserVariables(targetFlag);
			if (userVariable != null)
			{
				userVariable.reset();
			}
			targetFlag = targetSepName + "Objective_Flag";
			userVariable = via.userdata.GlobalUserData.VariablesHub.findUserVariables(targetFlag);
			if (userVariable != null)
			{
				userVariable.reset();
			}
		}


		public void setCurrentFlow(string flowName)
		{
			// count is the enum index of the first name containing flowName. Example: current
			// C04_1_Main, flowName "ff030" matches index 11, so C04_1_Main is saved and FF030_Main
			// becomes current; later "c01" matches index 1 and restores C04_1_Main. A low-index
			// match with nothing saved keeps the loop going over later names.
			int count = 0;
			foreach (string k in GameFlowName)
			{
				if (k.Contains(flowName))
				{
					// The index test also covers the c07 and c08 names, which come after
					// FF000_Main.
					if (count >= (int)GameFlowKindEnum.FF000_Main)
					{
						if ((int)CurrentMainGameFlow >= (int)GameFlowKindEnum.FF000_Main)
						{
							break;
						}
						TempMainGameFlow = CurrentMainGameFlow;
						CurrentMainGameFlow = (GameFlowKindEnum)count;
						return;
					}
					else
					{
						if (TempMainGameFlow != GameFlowKindEnum.None)
						{
							CurrentMainGameFlow = TempMainGameFlow;
							TempMainGameFlow = GameFlowKindEnum.None;
							return;
						}
					}
				}
				count = count + 1;
			}
		}

		public void requestUnfreezeMenuOpen()
		{
			lock (SingletonBehavior<GameFlowFsmManager>._Instance)
			{
				// Forwards the unfreeze at most once until a flow start clears FirstSet.
				if (FirstSet == false)
				{
					FirstSet = true;
					if (SingletonBehavior<MenuManager>.Instance != null)
					{
						SingletonBehavior<MenuManager>.Instance.requestUnfreezeMenuOpen_FromSceneTransition();
					}
				}
			}
		}

		public via.userdata.Variable getProgressiveNo(uint hash)
		{
			// Sets are searched in collection order and the first match wins; null if none has the
			// hash.
			foreach (via.userdata.UserVariables ui in ProgressiveNoList)
			{
				via.userdata.Variable val = ui.findVariable(hash);
				if (val != null)
				{
					return val;
				}
			}
			return null;
		}

		public via.userdata.Variable getProgressiveNo(string Name)
		{
			foreach (via.userdata.UserVariables ui in ProgressiveNoList)
			{
				via.userdata.Variable val = ui.findVariable(Name);
				if (val != null)
				{
					return val;
				}
			}
			return null;
		}

		public via.userdata.Variable getProgressiveNo(Guid guid)
		{
			foreach (via.userdata.UserVariables ui in ProgressiveNoList)
			{
				via.userdata.Variable val = ui.findVariable(guid);
				if (val != null)
				{
					return val;
				}
			}
			return null;
		}

		public List<int> getGameFlowFsmManagerData()
		{
			List<int> saveData = new List<int>();
			return saveData;
		}

		public void setGameFlowFsmManagerData(List<int> variablelist)
		{
		}

		private void setupProgressiveNumber()
		{
			foreach (via.userdata.UserVariables uiGlobal in via.userdata.GlobalUserData.VariablesHub.UserVariables)
			{
				// The Contains check keeps a set from being listed twice.
				if (uiGlobal.Name.Contains("ProgressiveNumber") && !ProgressiveNoList.Contains(uiGlobal))
				{
					ProgressiveNoList.Add(uiGlobal);
				}
			}
			foreach (via.userdata.UserVariables userVariable in ProgressiveNoList)
			{
				for (int k = 0; k < userVariable.getVariableCount(); k++)
				{
					// Dictionary.Add throws if two variables share a NameHash.
					Gimmicks.Add(userVariable.Variable[k].NameHash, new List<GimmickActiveControl>());
				}
			}
		}

		private void startWaitActiveGameFlow()
		{
			// With no load manager the wait stays armed and is retried next frame.
			if (SingletonBehavior<AsyncLoadManager>.Instance != null && SingletonBehavior<AsyncLoadManager>.Instance.isActiveControlScene(waitActiveFolderName))
			{
				waitActiveFolder = false;
				waitActiveFolderName = "";
				startGameFlow();
			}
		}

		private void executeStartGimmick(uint flowHash, int FlowNo)
		{
			if (!Gimmicks.ContainsKey(flowHash))
			{
				return;
			}
			if (Gimmicks[flowHash] != null)
			{
				bool IsEnd;
				foreach (GimmickActiveControl acb in Gimmicks[flowHash])
				{
					// A gimmick whose ActivateNo equals the new number starts. Example: ActivateNo
					// 3, EndNo 5 with SetNo starts at 3 and stops at 5; if both are equal it
					// starts and stops in the same pass.
					if (acb.ActivateNo == FlowNo)
					{
						acb.setUpdate(true);
					}
					// 終了条件を満たしていたら終了
					IsEnd = false;
					// Auto ends only once the number has passed ActivateNo and the object is
					// updating itself; None is never ended here.
					if (acb.EndType == GimmickActiveControl.EndTypeEnum.Auto)
					{
						if (acb.ActivateNo < FlowNo && app.GameManager.getUpdateSelf(acb.GameObject))
						{
							IsEnd = true;
						}
					}
					else if (acb.EndType == GimmickActiveControl.EndTypeEnum.SetNo)
					{
						if (acb.EndNo == FlowNo)
						{
							IsEnd = true;
						}
					}
					if (IsEnd)
					{
						acb.setUpdate(false);
					}
				}
			}
		}


		private void setGimmmickAfterState(uint flowHash, int FlowNo)
		{
			if (Gimmicks.ContainsKey(flowHash) == false || Gimmicks[flowHash] == null)
			{
				return;
			}
			bool IsFlagUpdate;
			foreach (GimmickActiveControl acb in Gimmicks[flowHash])
			{
				// Recomputes every gimmick for a jump: SetNo is on when ActivateNo <= n < EndNo,
				// None is on when ActivateNo < n, Auto is off.
				IsFlagUpdate = true;
				if (acb.EndType == GimmickActiveControl.EndTypeEnum.Auto)
				{
					IsFlagUpdate = false; // Autoはスキップ
				}
				else if (acb.EndType == GimmickActiveControl.EndTypeEnum.SetNo)
				{
					if (acb.ActivateNo <= FlowNo && acb.EndNo > FlowNo)
					{
						IsFlagUpdate = true;
					}
					else
					{
						IsFlagUpdate = false;
					}
				}
				else if (acb.EndType == GimmickActiveControl.EndTypeEnum.None)
				{
					if (acb.ActivateNo >= FlowNo)
					{
						IsFlagUpdate = false;
					}
				}

				// 最後に反映
				if (IsFlagUpdate)
				{
					acb.setUpdate(true);
				}
				else
				{
					acb.setUpdate(false);
				}
			}

			// This second pass starts gimmicks whose ActivateNo equals n, including None and Auto
			// ones that the first pass turned off. Example: None with ActivateNo 4 and a jump to 4
			// is off above, then on here.
			executeStartGimmick(flowHash, FlowNo);
		}


		/// <summary>
		/// Order matches GameFlowName; setCurrentFlow compares indices against FF000_Main.
		/// </summary>
		public enum GameFlowKindEnum
		{
			C00_Main, C01_Main, C03_1_Main, C03_2_Main, C03_3_Main, C03_4_Main, C03_5_Main,
			C04_1_Main, C04_2_Main, C04_3_Main, FF000_Main, FF030_Main, FF040_Main, FF050_Main,
			C07_1_Main, C07_2_Main, C07_3_Main, C07_4_Main, C08_Main, None, BonusGame
		}
	}
}
