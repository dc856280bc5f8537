/*
 * Tests whether the player's genome codex GUI is in the chosen mode: scan, install, trace scan or
 * communication talking. The GUI is resolved once in start through the setGenomeCodexMode helpers,
 * from the active player or from the assigned object. In non-block mode the verdict is given at
 * once as end or failed. In block mode the state is polled on each update and the action ends when
 * it becomes true; it never fails in that mode.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.CheckGenomeCodexState")]
	public class CheckGenomeCodexState : Action
	{
		private enum Mode
		{
			Scan,
			Install,
			TraceScan,
			CommunicationTalking
		}

		[DataMember]
		[Description("ブロックモード？チェック入っていると指定のステートになるとActionEndさせる。チェックが無い場合は、即時で判定（ActionEnd/Failed）。")]
		private bool _IsBlockMode = true;

		[DataMember]
		[Description("アクティブなプレイヤーをターゲットにする？しない場合は、プレイヤーのGameObjectをTargetGameObjに指定して下さい。")]
		private bool _IsTargetActivePlayer = true;

		[DataMember]
		[Description("チェックするモード")]
		private Mode _CheckMode;

		[DataMember]
		[Description("プレイヤーのGameObjectを指定して下さい。(ゲノムコデックスのGameObjectではありません)")]
		[DynamicBrowsable("_IsTargetActivePlayer", false)]
		private GameObjectRef _TargetGameObj = new GameObjectRef();

		private GameObject _OwnerGameObj;

		private GenomeCodexGUI _GenomeCodexGui;

		/// <summary>
		/// Limits each error message to once per start, because checkState may run every frame in
		/// block mode.
		/// </summary>
		private bool _IsOutputErrorMsg;

		private bool _IsChecking;

		private List<int> _LockObj = new List<int>();

		public override void start(ActionArg arg)
		{
			_IsOutputErrorMsg = false;
			_OwnerGameObj = arg.OwnerGameObject;
			GameObject targetGameObj = setGenomeCodexMode.getTargetGameObj(_IsTargetActivePlayer, _TargetGameObj.Target);
			_GenomeCodexGui = setGenomeCodexMode.getGenomeCodexGUI(targetGameObj);
			if (!_IsBlockMode)
			{
				if (checkState())
				{
					arg.notifyActionEnd();
				}
				else
				{
					arg.notifyActionFailed();
				}
				// Cleared only in non-block mode, because block mode still needs the owner for
				// error logging in later checks.
				_OwnerGameObj = null;
			}
			else
			{
				_IsChecking = true;
			}
		}

		public override void update(ActionArg arg)
		{
			if (_IsChecking && _IsBlockMode && checkState())
			{
				arg.notifyActionEnd();
				_IsChecking = false;
			}
		}

		private bool checkState()
		{
			// Locking the private list makes calls to checkState run one at a time.
			lock (_LockObj)
			{
				if (_GenomeCodexGui == null)
				{
					if (!_IsOutputErrorMsg)
					{
						debug.errorLine(_OwnerGameObj, "CheckGenomeCodexState:対象のGameObjectにGenomeCodexGUIが無いため、正常に判定できませんでした。");
						_IsOutputErrorMsg = true;
					}
					return false;
				}
				switch (_CheckMode)
				{
				case Mode.Scan:
					return _GenomeCodexGui.isScan();
				case Mode.TraceScan:
					return _GenomeCodexGui.isTraceScan();
				case Mode.Install:
					return _GenomeCodexGui.isInstall();
				case Mode.CommunicationTalking:
					return _GenomeCodexGui.isCommunicationTalking();
				// Reached only when _CheckMode holds a value outside the enum.
				default:
				{
					if (!_IsOutputErrorMsg)
					{
						debug.errorLine(_OwnerGameObj, "CheckGenomeCodexState:対応していないチェック条件です。正常に判定できませんでした。");
						_IsOutputErrorMsg = true;
					}
					return false;
				}
				}
			}
		}
	}
}
