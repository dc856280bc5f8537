/*
 * Exposes Em3100-specific status flags and derives the base EnemyStatus idle, walk, run, move and
 * damage state from the Em3100ActionController that doAwake caches. Most flags are plain settable
 * properties written elsewhere. IsBugHoleGenerateCancel is instead read from the sequence
 * controller's bug-hole tracks on each access.
 */
using via.attribute;
using via;

namespace app
{
    /// <summary>
    /// <para>Em3100のEnemyDerivedState用のStatus</para>
    /// </summary>
    [MenuCategoryAttribute("Behavior/Enemy/Em3100/")]
    public class Em3100Status : EnemyStatus, IEm3100Status
    {
        #region field
        /// <summary>
        /// Set in doAwake; the derived state properties read it, so they are only valid after
        /// doAwake has run.
        /// </summary>
        Em3100ActionController MyAction;
        /// <summary>
        /// Passed to the sequence controller's track lookup in IsBugHoleGenerateCancel.
        /// </summary>
        SequenceTrackObject.Em3100BugHoleTrack MyBugHoleTrack = new SequenceTrackObject.Em3100BugHoleTrack();
        #endregion

        #region property
        public bool IsLookTarget { get; set; }
        public bool IsBugHoleHightTension { get; set; } //  精神状況がよくない時に出す虫を多く出せるように、投虫数超過. 残りMaxにするわけじゃないよ
        public bool IsVanishAble { get; set; }
        public bool IsRunAwayEnd { get; set; }
        public bool IsCanPatrolDash { get; set; }
        public bool IsAlreadyPatrolDash { get; set; }
        /// <summary>
        /// Set by Em3100SetRouteFSMReference.
        /// </summary>
        public via.fsm.Fsm RouteFSM { get; set; }

        public bool HasDoorInPath { get; set; } // 必要な経路のドアがあるか

        public bool IsBugHoleGenerateCancel
        {
            get
            {
                bool isGenerateCancel = false;
                // If the callback runs more than once, the last track with IsSet decides; when no
                // track is set, the result stays false.
                this._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3100BugHoleTrack>(
                    this.MyBugHoleTrack, (SequenceTrackObject.Em3100BugHoleTrack obj) =>
                    {
                        if (obj.IsSet)
                            isGenerateCancel = obj.IsGenerateCancel;
                    });
                return isGenerateCancel;
            }
        }
        #endregion

        #region protected method
        protected override void doAwake()
        {
            base.doAwake();
            this.MyAction = GameObject.getComponent<Em3100ActionController>();
        }

        // フラグの読み取りのみ
        protected override bool IsIdleFromDerived { get { return this.MyAction.IsIdle; } }
        protected override bool IsMoveWalkFromDerived { get { return this.MyAction.IsWalk; } }
        protected override bool IsMoveRunFromDerived { get { return this.MyAction.IsRun; } }
        #endregion

        #region IEMStatusImplements
        public override bool isSpoutRisotto { get { return false; } }
        #endregion

        #region IEnemyStatusImplements
        /// <summary>
        /// Walking or running both count as moving.
        /// </summary>
        public override bool IsMove { get { return this.IsMoveWalk || this.IsMoveRun; } }
        public override bool IsDamage { get { return this.MyAction.IsDamage; } }
        #endregion

    }
}
