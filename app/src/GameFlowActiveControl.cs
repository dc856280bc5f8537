/*
 * Main game flow control. In awake it registers with GameFlowFsmManager, becomes the current flow
 * and collects sub-flows from SubFlowObject, passing each one its StartNo. sendNo reports a
 * progress number and wakes every sub-flow whose StartNo matches it. eventEndProc ends the flow by
 * requesting a chapter jump or title return by flow name, requesting activation of matching flow
 * kinds and setting progress to FlowEndNo.
 */
namespace app {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using via;
	using via.fsm;

	public class GameFlowActiveControl : ActiveControlBase {
		public class SubFlowDataClass {
			public GameObjectRef FlowObject;
			public int StartNo;
		}
		public List<SubFlowDataClass> SubFlowObject = new List<SubFlowDataClass>();

		public int FlowEndNo;

		List<GameSubFlowActiveControl> SubFlow = new List<GameSubFlowActiveControl>();

		public override void awake()
		{
			base.awake();
			if (SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.addFlowList(this);
				SingletonBehavior<GameFlowFsmManager>.Instance.setCurrentFlow(FlowTypeName);
			}
			setupSubFlow();
		}

		public override void onDestroy() {
			if (SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.removeFlowList(this);
			}
		}

		public void sendNo(int no) {
			if (SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.requestUnfreezeMenuOpen();
				SingletonBehavior<GameFlowFsmManager>.Instance.setProgressiveNo(FlowHash, no);
			}
			foreach (var sub in SubFlow) {
				if (sub.StartNo == no) {
					sub.setUpdate(true);
				}
			}
		}

		public void eventEndProc() {


			requestChapterJump();

			// A name in GameFlowName containing FlowTypeName requests kind index+1. A single match
			// at position 1 with no earlier match requests kind 2. Each earlier match adds one
			// more to later kinds, and matches are skipped once index reaches 10.
			int index = 0;
			foreach (var flow in SingletonBehavior<GameFlowFsmManager>.Instance.GameFlowName) {
				if (flow.Contains(FlowTypeName) && index < 10) {
					index++;
					SingletonBehavior<AsyncLoadManager>.Instance.requestGameFlowCtrlActive((GameFlowFsmManager.GameFlowKindEnum)(index));
					// Only flows whose name contains c03 also start that flow kind and call
					// requestActivate on their own name with false.
					if (isFsmFolderActiveControl()) {
						SingletonBehavior<GameFlowFsmManager>.Instance.requestStartGameFlow((GameFlowFsmManager.GameFlowKindEnum)(index));
						SingletonBehavior<AsyncLoadManager>.Instance.requestActivate(FlowTypeName, false);
					}
				}
				index++;
			}

			if (SingletonBehavior<GameFlowFsmManager>.Instance != null) {
				SingletonBehavior<GameFlowFsmManager>.Instance.setProgressiveNo(FlowHash, FlowEndNo);
			}
		}

		private void setupSubFlow() {
			foreach (var v in SubFlowObject) {
				if (v.FlowObject.Target != null) {
					var flow = v.FlowObject.Target.getComponent<GameSubFlowActiveControl>();
					if (flow != null) {
						flow.StartNo = v.StartNo;
						SubFlow.Add(flow);
					}
				}
			}
		}

		private void requestChapterJump() {
			if (SingletonBehavior<GameManager>.Instance == null) {
				return;
			}
			// c01_Main and c03_5_Main request their chapter start, c04_3_Main returns to the
			// title, and any other name does nothing.
			switch (FlowTypeName) {
				case "c01_Main": {
					SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Chapter123_Start");
					break;
				}
				case "c03_5_Main": {
					SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Chapter324_Start");
					break;
				}
				case "c04_3_Main": {
					SingletonBehavior<GameManager>.Instance.gameClearTitleReturn();
					break;
				}
			}
		}

		private bool isFsmFolderActiveControl() {
			if (FlowTypeName.Contains("c03")) {
				return true;
			}

			return false;
		}
	}
}
