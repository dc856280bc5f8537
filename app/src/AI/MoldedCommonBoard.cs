/*
 * Shared board of attack pacing state for the Molded enemies. Three cooldowns (threat, grapple and
 * slash) are started by the trial methods from the current rank parameters. The update method
 * counts them down while a player exists and is neither grappled nor in an event action. Rotating
 * queues pick wall attack, backstep and dodge directions: the first entry allowed by the caller's
 * wall checks is taken and moved to the back. Small counters alternate animation variations.
 * initialize must run first to fill the queues, and most state is read and written under one lock.
 */
using System.Collections.Generic;
using System.Threading;
using via;
using via.attribute;

namespace app.AI
{
    using WallAttackQueType = Em4100ActionController.WallAttackQueType;
    using BackstepQueType = Em4100ActionController.BackstepQueType;
    using DodgeQueType = Em4100ActionController.DodgeQueType;

    public class MoldedCommonBoard
    {
        /// <summary>
        /// Guards the cooldowns, variation counters, queues and cached player. The properties lock
        /// it again inside already locked methods, which the C# lock allows on the same thread.
        /// </summary>
        private object lockTarget = new object();

        /// <summary>
        /// Counters handed out through Interlocked by the countUpRenderTargetIndexOf methods,
        /// without taking the lock.
        /// </summary>
        private int RenderTargetIndexOfSlow;

        private int RenderTargetIndexOfQuick;

        private int RenderTargetIndexOfFat;

        [Description("ランク別パラメータ")]
        [DataMember]
        private MoldedCommonRankParameterHolder RankParameterHolder;

        [Description("おまけのランク別パラメータ")]
        [DataMember]
        private MoldedCommonRankParameterHolder ExtraRankParameterHolder;

        /// <summary>
        /// Order in which the kinds are tried. initialize fills these lists and the matching trial
        /// method rotates them.
        /// </summary>
        private List<WallAttackQueType> WallAttackQue = new List<WallAttackQueType>();

        private List<BackstepQueType> BackstepQue = new List<BackstepQueType>();

        private List<DodgeQueType> DodgeQue = new List<DodgeQueType>();

        /// <summary>
        /// Cached player and its PlayerStatus, so update looks the component up again only when the
        /// player object changes.
        /// </summary>
        private GameObject LatestPlayer;

        private PlayerStatus LatestPlayerStatus;

        public int CountOfFoundMolded;

        /// <summary>
        /// Seconds left before the next threat may be allowed. IntervalOfMoldedGrapple and
        /// IntervalOfMoldedSlash work the same way: trial methods set them and update counts them
        /// down to 0.
        /// </summary>
        public float IntervalOfMoldedThreat;

        public int VariationOfSlowDodge;

        public int VariationOfQuickThreat;

        public int VariationOfQuickScratch;

        public int VariationOfSlowThreat;

        public float IntervalOfMoldedGrapple;

        public float IntervalOfMoldedSlash;

        public bool IsHorizontalBreathAtLast;

        // プロパティ
        public MoldedCommonRankParameter currentRankParameter
        {
            // The extra holder is used only while BirthdayGameMaster.PlayBirthday is set and that
            // holder exists. Otherwise the regular holder's current entry is returned, or null
            // when no regular holder is assigned.
            get
            {
                if (BirthdayGameMaster.PlayBirthday && ExtraRankParameterHolder != null)
                {
                    return ExtraRankParameterHolder.current;
                }

                return (RankParameterHolder != null) ? RankParameterHolder.current : null;
            }
        }

        private List<WallAttackQueType> wallAttackQue
        {
            get
            {
                return this.WallAttackQue;
            }
        }

        private List<BackstepQueType> backstepQue
        {
            get
            {
                return this.BackstepQue;
            }
        }

        private List<DodgeQueType> dodgeQue
        {
            get
            {
                return this.DodgeQue;
            }
        }

        public int countOfFoundMolded
        {
            get
            {
                // Each accessor takes the lock for a single read or write. A compound update such
                // as ^= through these properties takes the lock twice, once to read and once to
                // write.
                lock(lockTarget)
                {
                    return CountOfFoundMolded;
                }
            }
            set
            {
                lock(lockTarget)
                {
                    CountOfFoundMolded = value;
                }
            }
        }

        public float intervalOfMoldedThreat
        {
            get
            {
                lock(lockTarget)
                {
                    return IntervalOfMoldedThreat;
                }
            }
            set
            {
                lock(lockTarget)
                {
                    IntervalOfMoldedThreat = value;
                }
            }
        }

        public int variationOfSlowDodge
        {
            get
            {
                lock(lockTarget)
                {
                    return VariationOfSlowDodge;
                }
            }
            private set
            {
                lock(lockTarget)
                {
                    VariationOfSlowDodge = value;
                }
            }
        }

        public int variationOfQuickThreat
        {
            get
            {
                lock(lockTarget)
                {
                    return VariationOfQuickThreat;
                }
            }
            private set
            {
                lock(lockTarget)
                {
                    VariationOfQuickThreat = value;
                }
            }
        }

        public int variationOfQuickScratch
        {
            get
            {
                lock(lockTarget)
                {
                    return VariationOfQuickScratch;
                }
            }
            private set
            {
                lock(lockTarget)
                {
                    VariationOfQuickScratch = value;
                }
            }
        }

        public int variationOfSlowThreat
        {
            get
            {
                lock(lockTarget)
                {
                    return VariationOfSlowThreat;
                }
            }
            private set
            {
                lock(lockTarget)
                {
                    VariationOfSlowThreat = value;
                }
            }
        }

        public float intervalOfMoldedGrapple
        {
            get
            {
                lock(lockTarget)
                {
                    return IntervalOfMoldedGrapple;
                }
            }
            set
            {
                lock(lockTarget)
                {
                    IntervalOfMoldedGrapple = value;
                }
            }
        }

        public float intervalOfMoldedSlash
        {
            get
            {
                lock(lockTarget)
                {
                    return IntervalOfMoldedSlash;
                }
            }
            set
            {
                lock(lockTarget)
                {
                    IntervalOfMoldedSlash = value;
                }
            }
        }

        public bool isHorizontalBreathAtLast
        {
            get
            {
                lock(lockTarget)
                {
                    return IsHorizontalBreathAtLast;
                }
            }
            set
            {
                lock(lockTarget)
                {
                    IsHorizontalBreathAtLast = value;
                }
            }
        }

        // メソッド
        public bool trialMoldedThreat()
        {
            lock(lockTarget)
            {
                // Both branches restart the cooldown, so asking while it is still running pushes
                // the next allowed threat further out. Example: with 1.2 seconds left, the call
                // returns false and resets the interval to ThreatIntervalTime. Only a call made
                // after update has brought the interval to 0 returns true.
                if (intervalOfMoldedThreat > 0f)
                {
                    intervalOfMoldedThreat = currentRankParameter.ThreatIntervalTime;
                    return false;
                }

                intervalOfMoldedThreat = currentRankParameter.ThreatIntervalTime;
                return true;
            }
        }

        public int countUpSlowDodge()
        {
            // XOR with 1 flips the lowest bit, so starting from 0 the calls return 1, 0, 1, 0 and
            // so on.
            variationOfSlowDodge ^= 1;
            return variationOfSlowDodge;
        }

        public int countUpQuickThreat()
        {
            // Same toggle as countUpSlowDodge.
            variationOfQuickThreat ^= 1;
            return variationOfQuickThreat;
        }

        public int countUpQuickScratch()
        {
            variationOfQuickScratch += 1;

            // Cycles through 0, 1 and 2: starting from 0, successive calls return 1, 2, 0, 1.
            if (variationOfQuickScratch >= 3)
            {
                variationOfQuickScratch = 0;
            }

            return variationOfQuickScratch;
        }

        public int countUpSlowThreat()
        {
            variationOfSlowThreat ^= 1;
            return variationOfSlowThreat;
        }

        public bool trialMoldedGrapple()
        {
            lock(lockTarget)
            {
                // Unlike the threat trial, a refused grapple leaves the running cooldown
                // untouched. Only a success starts a new GrappleIntervalTime.
                if (intervalOfMoldedGrapple > 0f)
                {
                    return false;
                }

                intervalOfMoldedGrapple = currentRankParameter.GrappleIntervalTime;
                return true;
            }
        }

        public bool trialMoldedSlash()
        {
            lock(lockTarget)
            {
                // Same rule as the grapple trial, using SlashIntervalTime.
                if (intervalOfMoldedSlash > 0f)
                {
                    return false;
                }

                intervalOfMoldedSlash = currentRankParameter.SlashIntervalTime;
                return true;
            }
        }

        public WallAttackQueType trialMoldedWallAttack(bool isFoundUpperCeil, bool isFoundLeftWall, bool isFoundRightWall, bool isFoundBackWall)
        {
            lock(lockTarget)
            {
                // Maps each wall attack kind to whether its surface was found. A queue entry is
                // usable only when its flag is true.
                Dictionary<WallAttackQueType, bool> dictionary = new Dictionary<WallAttackQueType, bool>
                {
                    { WallAttackQueType.Ceil, isFoundUpperCeil },
                    { WallAttackQueType.LeftWall, isFoundLeftWall },
                    { WallAttackQueType.RightWall, isFoundRightWall },
                    { WallAttackQueType.Back, isFoundBackWall }
                };
                // The first usable entry in queue order is moved to the end and returned, so the
                // kinds rotate. Example after initialize (Ceil, LeftWall, Ceil, RightWall, Ceil,
                // Back) with only the left wall found: index 0 fails, index 1 is taken, and the
                // queue becomes Ceil, Ceil, RightWall, Ceil, Back, LeftWall. The method returns
                // right after RemoveAt and Add, so the shifted indices are never read.
                for (int i = 0; i < wallAttackQue.Count; i++)
                {
                    WallAttackQueType wallAttackQueType = wallAttackQue[i];
                    if (dictionary.ContainsKey(wallAttackQueType) && dictionary[wallAttackQueType])
                    {
                        wallAttackQue.RemoveAt(i);
                        wallAttackQue.Add(wallAttackQueType);
                        return wallAttackQueType;
                    }
                }
            }

            // Reached when no entry is usable or the queue is empty, for example before
            // initialize. Back is returned even if no back wall was found, and the queue is left
            // unchanged.
            return WallAttackQueType.Back;
        }

        public BackstepQueType trialMoldedBackstep(bool isFoundLeftWall, bool isFoundRightWall, bool isFoundBackWall)
        {
            lock(lockTarget)
            {
                // Here the flags are inverted: a direction is usable only when no wall was found
                // on that side.
                Dictionary<BackstepQueType, bool> dictionary = new Dictionary<BackstepQueType, bool>
                {
                    {
                        BackstepQueType.Back,
                        !isFoundBackWall
                    },
                    {
                        BackstepQueType.Left,
                        !isFoundLeftWall
                    },
                    {
                        BackstepQueType.Right,
                        !isFoundRightWall
                    }
                };
                // Same take-first-and-rotate rule as the wall attack queue. With nothing blocked,
                // the calls after initialize return Back, Left, Right, Back and so on.
                for (int i = 0; i < backstepQue.Count; i++)
                {
                    BackstepQueType backstepQueType = backstepQue[i];
                    if (dictionary.ContainsKey(backstepQueType) && dictionary[backstepQueType])
                    {
                        backstepQue.RemoveAt(i);
                        backstepQue.Add(backstepQueType);
                        return backstepQueType;
                    }
                }
            }

            // Fallback when every side is blocked or the queue is empty.
            return BackstepQueType.Back;
        }

        public DodgeQueType trialMoldedDodge(bool isFoundLeftWall, bool isFoundRightWall)
        {
            lock(lockTarget)
            {
                Dictionary<DodgeQueType, bool> dictionary = new Dictionary<DodgeQueType, bool>
                {
                    {
                        DodgeQueType.Left,
                        !isFoundLeftWall
                    },
                    {
                        DodgeQueType.Right,
                        !isFoundRightWall
                    }
                };
                // The queue holds each side twice, so with both sides clear the calls go Left,
                // Left, Right, Right, Left, Left. When the left wall is found, both Left entries
                // are skipped and a Right entry is rotated instead.
                for (int i = 0; i < dodgeQue.Count; i++)
                {
                    DodgeQueType dodgeQueType = dodgeQue[i];
                    if (dictionary.ContainsKey(dodgeQueType) && dictionary[dodgeQueType])
                    {
                        dodgeQue.RemoveAt(i);
                        dodgeQue.Add(dodgeQueType);
                        return dodgeQueType;
                    }
                }
            }

            // Fallback when both sides have walls or the queue is empty.
            return DodgeQueType.Left;
        }

        public int countUpRenderTargetIndexOfSlow()
        {
            // Interlocked.Increment returns the new value, so the first call gives 1. Each call
            // gets a distinct number even across threads, and the value wraps past int.MaxValue to
            // int.MinValue.
            return Interlocked.Increment(ref RenderTargetIndexOfSlow);
        }

        public int countUpRenderTargetIndexOfQuick()
        {
            return Interlocked.Increment(ref RenderTargetIndexOfQuick);
        }

        public int countUpRenderTargetIndexOfFat()
        {
            return Interlocked.Increment(ref RenderTargetIndexOfFat);
        }

        public void initialize()
        {
            // Resets the queues to their starting order and forgets the cached player. The
            // cooldowns and variation counters are not reset here.
            wallAttackQue.Clear();
            wallAttackQue.Add(WallAttackQueType.Ceil);
            wallAttackQue.Add(WallAttackQueType.LeftWall);
            wallAttackQue.Add(WallAttackQueType.Ceil);
            wallAttackQue.Add(WallAttackQueType.RightWall);
            wallAttackQue.Add(WallAttackQueType.Ceil);
            wallAttackQue.Add(WallAttackQueType.Back);

            backstepQue.Clear();
            backstepQue.Add(BackstepQueType.Back);
            backstepQue.Add(BackstepQueType.Left);
            backstepQue.Add(BackstepQueType.Right);

            dodgeQue.Clear();
            dodgeQue.Add(DodgeQueType.Left);
            dodgeQue.Add(DodgeQueType.Left);
            dodgeQue.Add(DodgeQueType.Right);
            dodgeQue.Add(DodgeQueType.Right);

            LatestPlayer = null;
            LatestPlayerStatus = null;
        }

        public void update()
        {
            lock(lockTarget)
            {
                GameObject player = GameManager.getPlayer();
                // Without a player, the cache is cleared and no cooldown runs down.
                if (player == null)
                {
                    LatestPlayerStatus = null;
                    LatestPlayer = null;
                    return;
                }

                if (player != LatestPlayer)
                {
                    LatestPlayer = player;
                    LatestPlayerStatus = LatestPlayer.getComponent<PlayerStatus>();
                }

                // Cooldowns run down only while the player is neither grappled nor in an event
                // action, so time spent in those states does not count toward the next attack.
                if (!(LatestPlayerStatus == null) && !(LatestPlayer == null) && !LatestPlayerStatus.IsGrapple && !LatestPlayerStatus.isEventActionActive)
                {
                    // Each interval drops by the frame time and is clamped at 0. Example: 0.3 left
                    // with 0.5 elapsed gives -0.2, which is stored as 0.
                    intervalOfMoldedThreat -= Application.ElapsedSecond;
                    if (intervalOfMoldedThreat <= 0f)
                    {
                        intervalOfMoldedThreat = 0f;
                    }

                    intervalOfMoldedGrapple -= Application.ElapsedSecond;
                    if (intervalOfMoldedGrapple <= 0f)
                    {
                        intervalOfMoldedGrapple = 0f;
                    }

                    intervalOfMoldedSlash -= Application.ElapsedSecond;
                    if (intervalOfMoldedSlash <= 0f)
                    {
                        intervalOfMoldedSlash = 0f;
                    }
                }
            }
        }
    }
}
