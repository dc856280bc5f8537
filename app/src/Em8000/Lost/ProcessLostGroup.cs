/*
 * Tracks the health of one scar part through a cycle of loss and recovery, driven by timers that
 * advance each frame. giveDamage lowers HP, and when HP reaches zero the state becomes Lost. Each
 * update call then moves Lost to Recoverying, waits out RecoveryTime, refills HP, waits for
 * onScarRecoverCompletely, then grants InvincibleTime before returning to None. update must run
 * once per frame, since every timer advances by Application.ElapsedSecond only inside it, and
 * callers react to the Event it returns. In None, HP regenerates toward InitHP once
 * IgnoreRegenerateTime has passed without damage.
 */
using via;
using via.attribute;
using static app.Em8000ScarController;

namespace app.Em8000.Lost
{
    //このクラスはシリアライズ値でインスペクターダンプした
    //値をそのままドメインのパラメータとして登録したことに
    //する。するとちゃんとそれが反映されているか確認
    //したいので、
    //ゲッターで公開しているパラメータはSerializableではない
    //フィールドにする。
    public class
        ProcessLostGroup
    {
        #region public methods properties

        public bool
            IsPause
        {
            get { return MyIsPause; }
        }

        [IgnoreDataMemberAttribute]
        public PartType
            ScarPartType
        {
            get { return MyScarPartType; }
        }

        [IgnoreDataMemberAttribute]
        public State
            Stateus
        {
            get { return MyStateus; }
        }

        [IgnoreDataMemberAttribute]
        public bool
            IsLost
        {
            get { return MyIsLost; }
        }

        [IgnoreDataMemberAttribute]
        public float
            InitHP
        {
            get { return MyInitHP; }
        }

        [IgnoreDataMemberAttribute]
        public float
            HP
        {
            get { return MyHP; }
        }

        [IgnoreDataMemberAttribute]
        public bool
            IsRegeneratable
        {
            get { return MyIsRegeneratable; }
        }

        [IgnoreDataMemberAttribute]
        public float
            RegeneratePerSec
        {
            get { return MyRegeneratePerSec; }
        }

        [IgnoreDataMemberAttribute]
        public float
            IgnoreRegenerateTime
        {
            get { return MyIgnoreRegenerateTime; }
        }

        [IgnoreDataMemberAttribute]
        public float
            IgnoreRegenerateTimeCount
        {
            get { return MyIgnoreRegenerateTimeCount; }
        }

        [IgnoreDataMemberAttribute]
        public bool
            IsRecovering
        {
            // Recoverying keeps its spelling so it matches the enum.
            get { return MyStateus == State.Recoverying; }
        }

        [IgnoreDataMemberAttribute]
        public bool
            IsCompleteRecovery
        {
            get { return MyIsCompleteRecovery; }
        }

        [IgnoreDataMemberAttribute]
        public float
            RecoveryTime
        {
            get { return MyRecoveryTime; }
        }

        [IgnoreDataMemberAttribute]
        public float
            RecoveryTimeCount
        {
            get { return MyRecoveryTimeCount; }
        }

        public bool
            IsWaitRecoveryComplete
        {
            get { return MyStateus == State.WaitRecoveryComplete; }
        }

        [IgnoreDataMemberAttribute]
        public bool
            IsInvincible
        {
            get { return MyStateus == State.Invincible; }
        }

        [IgnoreDataMemberAttribute]
        public float
            InvincibleTime
        {
            get { return MyInvincibleTime; }
        }

        [IgnoreDataMemberAttribute]
        public float
            InvincibleTimeCount
        {
            get { return MyInvincibleTimeCount; }
        }

        [IgnoreDataMemberAttribute]
        public string
            DebugJointName
        {
            get { return MyDebugJointName; }
        }
        #endregion

        #region public enums

        /// <summary>
        /// MyStateus starts at None because None is the first member and the field has no
        /// initializer; giveDamage is the only way into Lost, and update moves the rest of the
        /// cycle forward.
        /// </summary>
        public enum
            State
        {
            None,
            Lost,
            Recoverying,
            WaitRecoveryComplete,
            Invincible,
        }

        /// <summary>
        /// Each update returns exactly one Event; None means no transition happened that frame, and
        /// Pause is returned on every paused frame, not just once.
        /// </summary>
        public enum
            Event
        {
            None,
            Lost,
            RecoveryStart,
            RecoveryComplete,
            InvincibleComplete,
            Pause,
        }
        #endregion

        /// <summary>
        /// Defaults are the left leg, 1000 HP, 20 seconds of recovery, 1 second of invincibility, 5
        /// HP per second of regeneration after 10 seconds without damage, and no debug joint name.
        /// </summary>
        public
            ProcessLostGroup()
            : this(PartType.LeftLeg, 1000.0f, 20.0f, 1.0f, 5.0f, 10.0f, "")
        {
        }

        /// <summary>
        /// Times are in seconds and are checked against sums of Application.ElapsedSecond; because
        /// the tests use &gt;=, a time of zero or less finishes on the first update that checks it.
        /// </summary>
        public
            ProcessLostGroup(PartType partType,
                             float initHP,
                             float recoveryTime,
                             float invincibleTime,
                             float regeneratePerSec,
                             float ignoreRegenerateTime,
                             string debugJointName = "")
        {
            MyScarPartType
                = partType;

            MyInitHP
                = initHP;

            MyRecoveryTime
                = recoveryTime;

            MyInvincibleTime
                = invincibleTime;

            MyRegeneratePerSec
                = regeneratePerSec;

            MyIgnoreRegenerateTime
                = ignoreRegenerateTime;

            MyDebugJointName
                = debugJointName;

            // HP starts full.
            MyHP
                = InitHP;
        }

        /// <summary>
        /// Makes at most one state change per call, so going from Lost to Invincible takes at least
        /// three calls: Lost to Recoverying, Recoverying to WaitRecoveryComplete, then
        /// WaitRecoveryComplete to Invincible.
        /// </summary>
        public Event
            update()
        {
            // While paused nothing runs, including the regenerate delay timer.
            if(IsPause)
                return Event.Pause;

            // The regenerate delay advances in every state, not only None, so time spent lost also
            // counts toward it.
            updateIgnoreRegenerateTime();

            switch (MyStateus)
            {
                case State.None:
                    doRegenerate();
                    break;
                // The Lost state lasts one frame: it reports Event.Lost once, then recovery
                // begins.
                case State.Lost:
                    MyIsLost
                        = true;
                    MyStateus
                        = State.Recoverying;
                    return Event.Lost;

                // With the default 20 seconds at 0.016 seconds per frame, the count passes 20
                // after about 1250 frames, and that frame returns RecoveryStart.
                case State.Recoverying:
                    MyRecoveryTimeCount
                        += Application.ElapsedSecond;
                    // When the timer runs out HP is refilled, but the part stays lost until
                    // onScarRecoverCompletely is called.
                    if (MyRecoveryTimeCount >= RecoveryTime)
                    {
                        MyHP
                            = MyInitHP;

                        // Clears any completion signal that came in early, so only a later call
                        // counts.
                        MyIsCompleteRecovery
                            = false;

                        MyRecoveryTimeCount
                            = 0.0f;

                        MyStateus
                            = State.WaitRecoveryComplete;

                        return Event.RecoveryStart;
                    }
                    break;

                case State.WaitRecoveryComplete:
                    // Waits here with no time limit.
                    if (MyIsCompleteRecovery)
                    {
                        MyIsLost
                            = false;

                        MyInvincibleTimeCount
                            = 0.0f;

                        MyStateus
                            = State.Invincible;
                        
                        return Event.RecoveryComplete;
                    }

                    break;
                case State.Invincible:
                    MyInvincibleTimeCount
                        += Application.ElapsedSecond;
                    // After invincibility the group is back in None and can regenerate and take
                    // damage.
                    if (MyInvincibleTimeCount >= MyInvincibleTime)
                    {
                        MyInvincibleTimeCount
                            = 0.0f;

                        MyStateus
                            = State.None;

                        return Event.InvincibleComplete;
                    }
                    break;
            }

            return Event.None;
        }

        /// <summary>
        /// Returns true when this call takes HP to zero or below, and the next update then reports
        /// Event.Lost. A refused hit returns false and leaves both HP and the regenerate delay
        /// untouched.
        /// </summary>
        public bool
            giveDamage(float damage)
        {
            if (IsPause)
                return false;
            
            // Damage is refused during invincibility and all the while the part is lost.
            if (MyStateus == State.Invincible)
                return false;

            if (MyIsLost)
                return false;

            bool
                lost
                    = false;

            // Negative damage raises HP above InitHP; regeneration only clamps when it runs.
            MyHP
                -= damage;

            // With 30 HP left, 50 damage gives -20, which is clamped to 0, so the recovery refill
            // later restores the full InitHP.
            if (MyHP <= 0.0f)
            {
                MyHP
                    = 0.0f;
                MyStateus
                    = State.Lost;

                lost = true;
            }

            // Any damage that is taken, even zero, restarts the no-regeneration delay.
            MyIsRegeneratable
                = false;

            MyIgnoreRegenerateTimeCount
                = 0.0f;

            return lost;
        }

        /// <summary>
        /// Only sets a flag, which update reads in WaitRecoveryComplete; the flag stays set after
        /// it is used and is cleared only when the next recovery timer runs out.
        /// </summary>
        public void
            onScarRecoverCompletely()
        {
            MyIsCompleteRecovery
                = true;
        }

        /// <summary>
        /// Skips the rest of the recovery wait but does not signal completion, so the group still
        /// stops in WaitRecoveryComplete until onScarRecoverCompletely is called.
        /// </summary>
        public void
            forceRecovery()
        {
            // Only loss and recovery states are affected; the other states ignore it.
            switch (MyStateus)
            {
                case State.None:
                    break;
                //ロストで復帰中の場合
                case State.Lost:
                case State.Recoverying:
                    MyStateus
                        = State.Recoverying;
                    // Sets the timer at its end, so the next update refills HP and starts waiting.
                    MyRecoveryTimeCount
                        = MyRecoveryTime;
                    break;
                case State.WaitRecoveryComplete:
                case State.Invincible:
                    break;
            }
        }

        /// <summary>
        /// Pausing blocks update and giveDamage only; onScarRecoverCompletely and forceRecovery
        /// still change state while paused.
        /// </summary>
        public void
            setPause(bool isPause)
        {
            MyIsPause
                = isPause;
        }
        #region private methods

        /// <summary>
        /// Counts the time since the last accepted damage; with the default 10 seconds,
        /// regeneration resumes 10 seconds after the last hit, and each new hit restarts the wait
        /// from zero.
        /// </summary>
        private void
            updateIgnoreRegenerateTime()
        {
            // The timer only runs after damage has stopped regeneration.
            if (MyIsRegeneratable)
                return;

            MyIgnoreRegenerateTimeCount
                += Application.ElapsedSecond;

            if (MyIgnoreRegenerateTimeCount >= MyIgnoreRegenerateTime)
            {
                MyIgnoreRegenerateTimeCount
                    = 0.0f;
                MyIsRegeneratable
                    = true;
            }
        }

        /// <summary>
        /// Called only from the None case, so HP does not regenerate while lost, waiting or
        /// invincible.
        /// </summary>
        private void
            doRegenerate()
        {
            if (!MyIsRegeneratable)
                return;

            // Exact equality works because HP is clamped to InitHP.
            if (MyHP == MyInitHP)
                return;

            // Time based: at 5 per second and 0.5 seconds elapsed, HP rises by 2.5.
            MyHP
                += MyRegeneratePerSec * Application.ElapsedSecond;

            if (MyHP > MyInitHP)
                MyHP
                    = MyInitHP;
        }

        #endregion

        #region private parameters

        //ここからパラメータ
        PartType
            MyScarPartType;

        bool
            MyIsPause;

        /// <summary>
        /// IsRecovering, IsWaitRecoveryComplete and IsInvincible read this field; no getter tests
        /// for Lost, because that state lasts only until the next update.
        /// </summary>
        State
            MyStateus;

        /// <summary>
        /// True from the update that reports Lost until the one that reports RecoveryComplete,
        /// which covers Recoverying and WaitRecoveryComplete; giveDamage refuses damage while it is
        /// set.
        /// </summary>
        bool
            MyIsLost;

        float
            MyHP
                = 1000.0f;

        float
            MyInitHP
                = 1000.0f;

        float
            MyRecoveryTime
                = 20.0f;

        /// <summary>
        /// Reset to zero when recovery ends, so each recovery starts its count from zero unless
        /// forceRecovery has set it to the end.
        /// </summary>
        float
            MyRecoveryTimeCount;

        float
            MyInvincibleTime
                = 1.0f;

        float
            MyInvincibleTimeCount;

        float
            MyRegeneratePerSec;

        /// <summary>
        /// Starts true, so a new group may regenerate at once, although HP already equals InitHP
        /// and doRegenerate returns early.
        /// </summary>
        bool
            MyIsRegeneratable
                = true;

        float
            MyIgnoreRegenerateTime;

        float
            MyIgnoreRegenerateTimeCount;

        string
            MyDebugJointName
                = "";

        bool
            MyIsCompleteRecovery;
        #endregion
    }
}
