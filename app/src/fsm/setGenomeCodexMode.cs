/*
 * Finds the GenomeCodexGUI under a player object and sends it the one request chosen by _SetMode.
 * The action ends on start whether or not the GUI was found. The player is either the active
 * player from GameManager or the object in _TargetGameObj. The editor shows _TargetGameObj only
 * when _IsTargetActivePlayer is false. The two public static helpers do the lookup and can be
 * called on their own.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.setGenomeCodexMode")]
	public class setGenomeCodexMode : via.fsm.Action
	{
		/// <summary>
		/// Each value maps to one request method in setMode. A value added without a matching case
		/// there sends nothing.
		/// </summary>
		private enum Mode
		{
			Scan,
			Install,
			TraceScan,
			CommunicationCall,
			CommunicationIncoming,
			CommunicationTalking,
			CommunicationEndTalking,
			CommunicationEndTalkingCutOff,
			RadarCautionNone,
			RadarCautionNear,
			RadarCautionReached,
		};
		[DataMember]
		[Description("アクティブなプレイヤーをターゲットにする？しない場合は、プレイヤーのGameObjectをTargetGameObjに指定して下さい。")]
		private bool _IsTargetActivePlayer = true;
		[DataMember]
		[Description("プレイヤーのGameObjectを指定して下さい。(ゲノムコデックスのGameObjectではありません)")]
		[DynamicBrowsable("_IsTargetActivePlayer", false)]
		private via.GameObjectRef _TargetGameObj;

		[DataMember]
		[Description("設定するモード")]
		private Mode _SetMode;

		public override void start(via.fsm.ActionArg arg)
		{
			setMode(_SetMode);
			arg.notifyActionEnd();
		}

		/// <summary>
		/// When isTargetActivePlayer is true, the given object is ignored.
		/// </summary>
		public static via.GameObject getTargetGameObj(bool isTargetActivePlayer, via.GameObject specifyPlayerGameObj)
		{
			if(isTargetActivePlayer) {
				return GameManager.getPlayer();
			}

			return specifyPlayerGameObj;
		}

		public static GenomeCodexGUI getGenomeCodexGUI(via.GameObject targetGameObj)
		{
			// A null target returns null before the child search is called.
			if(targetGameObj == null) {
				return (null);
			}

			return (Util.getComponentInChildrenRecursively<GenomeCodexGUI>(targetGameObj));
		}

		/// <summary>
		/// The switch reads this._SetMode, not the mode parameter. start passes _SetMode, so the
		/// two agree.
		/// </summary>
		private void setMode(Mode mode)
		{
			// _TargetGameObj.Target is read even when the active player is chosen; it is then
			// ignored.
			var targetGameObj = getTargetGameObj(this._IsTargetActivePlayer, this._TargetGameObj.Target);
			var genomeCodexGUI = getGenomeCodexGUI(targetGameObj);
			// When no GUI is found, an error is logged with the target, which may be null, and no
			// request is sent.
			if(genomeCodexGUI == null) {
				via.debug.errorLine("setGenomeCodexMode:プレイヤーのGameObjectからGenomeCodexGUIビヘイビアが見つかりませんでした。コデックスの表示切り替えがされませんでした。", targetGameObj);
				return;
			}

			switch(this._SetMode) {
				case Mode.Scan:
				genomeCodexGUI.requestScanStart();
				break;
				case Mode.Install:
				genomeCodexGUI.requestInstallStart();
				break;
				case Mode.TraceScan:
				genomeCodexGUI.requestTraceScanStart();
				break;
				case Mode.CommunicationCall:
				genomeCodexGUI.requestCommuCall();
				break;
				case Mode.CommunicationIncoming:
				genomeCodexGUI.requestCommuIncoming();
				break;
				case Mode.CommunicationTalking:
				genomeCodexGUI.requestCommuTalking();
				break;
				case Mode.CommunicationEndTalking:
				genomeCodexGUI.requestCommuEndTalking();
				break;
				case Mode.CommunicationEndTalkingCutOff:
				genomeCodexGUI.requestCommuEndTalkingCutOff();
				break;
				case Mode.RadarCautionNone:
				genomeCodexGUI.requestRadarCautionNone();
				break;
				case Mode.RadarCautionNear:
				genomeCodexGUI.requestRadarCautionNear();
				break;
				case Mode.RadarCautionReached:
				genomeCodexGUI.requestRadarCautionReached();
				break;
			}
		}
	}
}
