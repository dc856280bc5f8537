/*
 * Connects the player to the genome codex GUI through state queries and request calls. doAwake
 * gathers the player status, the equip manager and the GUI, which is searched for through the
 * child hierarchy, and doOnDestroy clears them. Every query and request checks the GUI first, so
 * without one each query returns false and each request does nothing. notifyOperation chooses the
 * next communication step from the GUI's current state. HasGenomeCodex is a serialized flag that
 * can only be read at run time.
 */
using via;
using via.attribute;

using app.Command;

namespace app
{
    /// <summary>
    /// プレイヤーのゲノムコデックスを管理するスクリプト
    /// </summary>
    [MenuCategory("Behavior/Player/")]
    [UpdateOrder(20)] // StateマシンよりもCommandUpdaterよりも後に更新する
    public class PlayerGenomeCodexController : DoomsBehavior
    {
        /// <summary>
        /// == static ==
        /// </summary>
        [DataMember, Description("ゲノムコデックスを持っているか")]
        bool HasGenomeCodex = false;    // 初期値は持っていない

        /// <summary>
        /// == run-time ==
        /// </summary>
        IPlayerStatus PlayerStatus = null;
        EquipManager EquipManager = null;
        GenomeCodexGUI GenomeCodexGUI = null;

        /// <summary>
        /// プロパティ
        /// </summary>
        public bool hasGenomeCodex { get { return this.HasGenomeCodex; } }
        /// <summary>
        /// True while an approach scan target is active or the radar shows a signal.
        /// </summary>
        public bool isDetected { get { return this.GenomeCodexGUI != null && (this.GenomeCodexGUI.isEnableApproachScanTarget() || this.GenomeCodexGUI.isRadarEnableSignal()); } }
        public bool isReceived { get { return this.GenomeCodexGUI != null && this.GenomeCodexGUI.isEnableCommunication(); } }
        /// <summary>
        /// Covers the two states in which notifyOperation moves an existing call forward rather
        /// than starting a new one.
        /// </summary>
        public bool isOperationActionRequested { get { return this.GenomeCodexGUI != null && (this.GenomeCodexGUI.isCommunicationIncoming() || this.GenomeCodexGUI.isCommunicationEndTalking()); } }

        protected override void doAwake()
        {
            base.doAwake();
            this.gatherComponents();
        }

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
            this.releaseComponents();
        }

        /// <summary>
        /// レシピセンサー探知エリアに入ったときに呼ぶ
        /// </summary>
        public void notifyEnterRecipeDetectionArea()
        {
            if (this.GenomeCodexGUI != null)
            {
                this.GenomeCodexGUI.requestApproachScanTargetStart();
            }
        }

        /// <summary>
        /// レシピセンサー探知エリアから出たときに呼ぶ
        /// </summary>
        public void notifyExitRecipeDetectionArea()
        {
            if (this.GenomeCodexGUI != null)
            {
                this.GenomeCodexGUI.requestApproachScanTargetEnd();
            }
        }

        /// <summary>
        /// インストールアクション時に呼ぶ
        /// </summary>
        public void notifyInstall()
        {
            if (this.GenomeCodexGUI != null)
            {
                this.GenomeCodexGUI.requestInstallStart();
            }
        }

        /// <summary>
        /// 操作したときに呼ぶ
        /// </summary>
        public void notifyOperation()
        {
            if (this.GenomeCodexGUI != null)
            {
                // The order of checks sets the progression. While a call is incoming, an operation
                // moves it to talking. After talking ends, an operation closes the call. In any
                // other state it starts a call.
                if (this.GenomeCodexGUI.isCommunicationIncoming())
                {
                    this.GenomeCodexGUI.requestCommuTalking();
                }
                else if (this.GenomeCodexGUI.isCommunicationEndTalking())
                {
                    this.GenomeCodexGUI.requestCommuEnd();
                }
                else
                {
                    this.GenomeCodexGUI.requestCommuCall();
                }
            }
        }

        /// <summary>
        /// 必要なコンポーネントを集めてくる
        /// </summary>
        void gatherComponents()
        {
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
            this.EquipManager = this.GameObject.getComponent< EquipManager >();
            // The search covers the children recursively, not only this object, and gives null if
            // no GUI is found.
            this.GenomeCodexGUI = Util.getComponentInChildrenRecursively< GenomeCodexGUI >(this.GameObject);
        }

        void releaseComponents()
        {
            // Once these are cleared, the properties report false and the requests are ignored.
            this.PlayerStatus = null;
            this.EquipManager = null;
            this.GenomeCodexGUI = null;
        }

        /// <summary>
        /// 呼び出しモードの開始要求
        /// </summary>
        public void requestStartCallMode()
        {
            if( this.GenomeCodexGUI != null )
            {
                // This puts the GUI into the incoming state, which the next notifyOperation turns
                // into talking.
                this.GenomeCodexGUI.requestCommuIncoming();
            }
        }

        /// <summary>
        /// 呼び出し終了要求
        /// </summary>
        public void requestFinishCallMode()
        {
            if( this.GenomeCodexGUI != null )
            {
                // This leads to the end-talking state, after which notifyOperation sends the end
                // request.
                this.GenomeCodexGUI.requestCommuEndTalking();
            }
        }

        /// <summary>
        /// 呼び出し途中で切断要求
        /// </summary>
        public void requestCutOffCallMode()
        {
            if( this.GenomeCodexGUI != null )
            {
                // This is a separate GUI request from requestFinishCallMode, for ending a call
                // that is still in progress.
                this.GenomeCodexGUI.requestCommuEndTalkingCutOff();
            }
        }
    }
}
