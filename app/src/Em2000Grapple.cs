/*
 * Runs the enemy side of scripted grapple motions. doAwake caches this enemy's components and
 * registers process methods, and each method attaches Enter, Run, Exit or fade callbacks to one or
 * more motion tags. While a tagged state is active, its callbacks read player input, player and
 * enemy status and the grapple sequence track. They then set jack FSM variables that the state
 * machine reads to choose where to go next. Fields shared across handlers, such as the latched
 * resist flags and the attack and stab counters, carry a choice made in one state's Enter into
 * another state's Run. startProcess fetches the player status that several Run callbacks read, and
 * endProcess drops isAutoConst and clears the position lerp.
 */
using System;
using app.Em2000;
using app.Em2000.Action;
using via;
using via.motion;
using via.navigation;
using static app.MotionDelegate;

namespace app
{
    /// <summary>
    /// This is the grapple behaviour for Em2000. It registers one tag handler per motion tag and
    /// drives the grapple FSM through flags, using player resist input and sequence track values.
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em2000/")]
    public class Em2000Grapple : EnemyGrappleBase
    {
        /// <summary>
        /// Damage can interrupt the grapple while the move-target delay timer runs, or for a frame
        /// in which a Run handler set IsAllowDamageMotion. preProcess clears that flag every frame,
        /// so a handler must set it again on each frame it should hold.
        /// </summary>
        public bool isDamageCancelable { get { return this.isMoveTargetDelayTimer() || this.IsAllowDamageMotion; } }
        /// <summary>
        /// Reads IsGrappleEnableDie. The knife-rush finish raises it in Enter and lowers it in
        /// Exit, and the fourth-battle rush finish raises it in its own Enter.
        /// </summary>
        public bool isGrappleEnableDie { get { return this.IsGrappleEnableDie; } }

        /// <summary>
        /// These controllers are taken from this enemy's own GameObject in doAwake. The handlers
        /// below use MyThink, MyAction and MyStatus directly, without checking them for null, so
        /// doAwake must run before any tag handler fires.
        /// </summary>
        private Em2000Think MyThink;
        private Em2000ActionController MyAction;
        private Em2000DamageController MyDamageController;
        /// <summary>
        /// The new modifier hides the base class field of the same name. Code in the base class
        /// keeps reading its own field, while code here reads this Em2000-typed one, which doAwake
        /// fills through Util.getCharacterStatus.
        /// </summary>
        new private Em2000Status MyStatus;
        /// <summary>
        /// This is the status of the grappled player, taken from TargetObj in startProcess. Run
        /// callbacks in the rush loop, the guard break, the chainsaw stab start, the mount damage
        /// and the run slash read IsDead from it on every frame.
        /// </summary>
        private IPlayerStatus PlayerStatus;
        private EquipManager EquipManager;
        private Em2000FaceModeController FaceModeController;
        private bool IsAllowDamageMotion;
        /// <summary>
        /// Only the two finish handlers raise this flag. The isGrappleEnableDie property exposes
        /// it.
        /// </summary>
        private bool IsGrappleEnableDie;
        /// <summary>
        /// These are latched resist inputs. Once set, a flag stays true after the input frame until
        /// an Enter clears it or the opposite kind of input flips it. A single press can therefore
        /// steer the branches of every later Run frame in the same state.
        /// </summary>
        private bool PlayerResistFlag;
        private bool PlayerGuardResistFlag;
        private float GrappleStartHealth;
        /// <summary>
        /// The rush loop and the guard loop both add to this one field, so time spent in either
        /// state counts toward the same total that is sent to the FSM as fGuardBreakTimer.
        /// </summary>
        private float GuardBreakTimer;
        /// <summary>
        /// The plain and the guarded attack states both raise this count. For example, entering
        /// RushGuardAttack1 and then RushAttack2 leaves it at 2, the same value that two plain
        /// attacks give, and the next attack resist in a loop then calls setFinishFlag.
        /// </summary>
        private int KnifeRushAttackCount;
        /// <summary>
        /// This is the stab stage counter. After ChainsawStabResist1 and ChainsawStabResist2 have
        /// each been entered once, it is 2, so the next attack resist in either the stab loop or a
        /// resist state raises bStabResist3.
        /// </summary>
        private int ChainsawStabResistCount;

        /// <summary>
        /// These layer indices are passed to the FSM setters. Overwrite is used for the push-head
        /// flag.
        /// </summary>
        new public class Layer
        {
            public const uint Base = 0;
            public const uint Overwrite = 1;
        }

        /// <summary>
        /// Tags and FSM variables are matched by the hash of their name string. Changing a string
        /// here therefore stops it matching any motion data that still uses the old name.
        /// </summary>
        new public class Hash : GrappleBase.Hash
        {
            /// <summary>
            /// A process method adds one or more of these hashes to param.Hashes. Its callbacks
            /// receive the active tag in arg.TagHash, which lets one method serve several variants
            /// and branch between them.
            /// </summary>
            new public class Tag : GrappleBase.Hash.Tag
            {
                public static readonly uint CheckDamage = makeHash("CheckDamage");
                public static readonly uint CommonDamage = makeHash("CommonDamage");
                public static readonly uint ThrowStairsStandup = makeHash("ThrowStairsStandup");
                public static readonly uint ThrowStairsStart = makeHash("ThrowStairsStart");
                public static readonly uint ThrowStairsLoop = makeHash("ThrowStairsLoop");
                public static readonly uint ThrowStairsLoopUpper = makeHash("ThrowStairsLoop_Upper");
                public static readonly uint ThrowStairsLoopEnd = makeHash("ThrowStairsLoopEnd");
                public static readonly uint ThrowStairsHitWall = makeHash("ThrowStairsHitWall");
                public static readonly uint ThrowStairsHitGround = makeHash("ThrowStairsHitGround");
                public static readonly uint MountStart = makeHash("MountStart");
                public static readonly uint MountLoop = makeHash("MountLoop");
                public static readonly uint MountEnd = makeHash("MountEnd");
                public static readonly uint HandAction = makeHash("HandAction");
                public static readonly uint Mount_v1 = makeHash("Mount_v1");
                public static readonly uint Mount_v2 = makeHash("Mount_v2");
                public static readonly uint Mount_v3 = makeHash("Mount_v3");
                public static readonly uint Kickout = makeHash("Kickout");
                public static readonly uint KickoutHitWall = makeHash("KickoutHitWall");
                public static readonly uint KickoutStairs = makeHash("KickoutStairs");
                public static readonly uint KickoutStandup = makeHash("KickoutStandup");
                public static readonly uint PushedHead = makeHash("PushedHead");
                public static readonly uint FinishBlow = makeHash("FinishBlow");
                public static readonly uint CatchKnife = makeHash("CatchKnife");
                public static readonly uint FinishRush = makeHash("FinishRush");
                public static readonly uint FinishRushResist = makeHash("FinishRushResist");
                public static readonly uint FinishRushCatchKnife = makeHash("FinishRushCatchKnife");
                public static readonly uint CatchLoop = makeHash("CatchLoop");
                public static readonly uint FinishSuccess = makeHash("FinishSuccess");
                public static readonly uint Battle2Start = makeHash("Battle2Start");
                public static readonly uint GlassPickLoop = makeHash("GlassPickLoop");
                public static readonly uint PickAxe = makeHash("PickAxe");
                public static readonly uint ThrowingToLeft = makeHash("ThrowingToLeft");
                public static readonly uint ThrowingToRight = makeHash("ThrowingToRight");
                public static readonly uint KnifeStab = makeHash("KnifeStab");
                /// <summary>
                /// The field names end in 2nd but the hashed strings do not, so the motion data
                /// must use names such as RushStart and RushLoop, while the fourth-battle strings
                /// carry the 4th suffix.
                /// </summary>
                public static readonly uint RushStart2nd = makeHash("RushStart");
                public static readonly uint RushLoop2nd = makeHash("RushLoop");
                public static readonly uint RushDead2nd = makeHash("RushDead");
                public static readonly uint RushGuardStart2nd = makeHash("RushGuardStart");
                public static readonly uint RushGuardLoop2nd = makeHash("RushGuardLoop");
                public static readonly uint RushAttack12nd = makeHash("RushAttack1");
                public static readonly uint RushAttack22nd = makeHash("RushAttack2");
                public static readonly uint RushAttack32nd = makeHash("RushAttack3");
                public static readonly uint RushGuardAttack12nd = makeHash("RushGuardAttack1");
                public static readonly uint RushGuardAttack22nd = makeHash("RushGuardAttack2");
                public static readonly uint RushGuardAttack32nd = makeHash("RushGuardAttack3");
                public static readonly uint RushGuardBreak2nd = makeHash("RushGuardBreak");
                public static readonly uint RushFinishAxe = makeHash("RushFinishAxe");
                public static readonly uint RushFinishBar = makeHash("RushFinishBar");
                public static readonly uint TakeShotgun = makeHash("TakeShotgun");
                public static readonly uint Surprise = makeHash("Surprise");
                public static readonly uint ChainsawSlashStart = makeHash("ChainsawSlashStart");
                public static readonly uint ChainsawStabStart = makeHash("ChainsawStabStart");
                public static readonly uint ChainsawStabLoop = makeHash("ChainsawStabLoop");
                public static readonly uint ChainsawStabDead = makeHash("ChainsawStabDead");
                public static readonly uint ChainsawStabEnd = makeHash("ChainsawStabEnd");
                public static readonly uint ChainsawStabResist1 = makeHash("ChainsawStabResist1");
                public static readonly uint ChainsawStabResist2 = makeHash("ChainsawStabResist2");
                public static readonly uint ChainsawGuardStart = makeHash("ChainsawGuardStart");
                public static readonly uint ChainsawGuardLoop = makeHash("ChainsawGuardLoop");
                public static readonly uint ChainsawGuardEnd = makeHash("ChainsawGuardEnd");
                public static readonly uint ChainsawGuardRunSlash = makeHash("ChainsawGuardRunSlash");
                public static readonly uint ChainsawRunSlashHit = makeHash("ChainsawRunSlashHit");
                public static readonly uint ChainsawRunSlashGuard = makeHash("ChainsawRunSlashGuard");
                public static readonly uint ChainsawRunSlashDead = makeHash("ChainsawRunSlashDead");
                public static readonly uint ChainsawBackAttack = makeHash("ChainsawBackAttack");
                public static readonly uint ChainsawCloseRangeStart = makeHash("ChainsawCloseRangeStart");
                public static readonly uint ChainsawCloseRangeResist = makeHash("ChainsawCloseRangeResist");
                public static readonly uint ChainsawCloseRangeResistL = makeHash("ChainsawCloseRangeResistL");
                public static readonly uint ChainsawCloseRangeResistR = makeHash("ChainsawCloseRangeResistR");
                public static readonly uint NearestStart = makeHash("NearestStart");
                public static readonly uint NearestLoop = makeHash("NearestLoop");
                public static readonly uint NearestResist = makeHash("NearestResist");
                public static readonly uint NearestResistL = makeHash("NearestResistL");
                public static readonly uint NearestResistR = makeHash("NearestResistR");
                public static readonly uint NearestPierce = makeHash("NearestPierce");
                public static readonly uint NearestDead = makeHash("NearestDead");
                public static readonly uint ChainsawMountStart = makeHash("ChainsawMountStart");
                public static readonly uint ChainsawMountLoop = makeHash("ChainsawMountLoop");
                public static readonly uint ChainsawMountDamage = makeHash("ChainsawMountDamage");
                public static readonly uint ChainsawMountShoot = makeHash("ChainsawMountShoot");
                public static readonly uint ChainsawMountDead = makeHash("ChainsawMountDead");
                public static readonly uint RushStart4th = makeHash("RushStart4th");
                public static readonly uint RushPierce4th = makeHash("RushPierce4th");
                public static readonly uint RushDead4th = makeHash("RushDead4th");
                public static readonly uint RushFinish4th = makeHash("RushFinish4th");
            }

            /// <summary>
            /// Entries starting with b are written as bools through setBoolToJackFsmBoth.
            /// fGuardBreakTimer is written as a float through setFloatToJackFsmBoth.
            /// </summary>
            new public class Fsm : GrappleBase.Hash.Fsm
            {
                public static readonly uint bStairsEnd = makeHash("bStairsEnd");
                public static readonly uint bToThrowStairsLoop = makeHash("bToThrowStairsLoop");
                public static readonly uint bResistAtMountLoop = makeHash("bResistAtMountLoop");
                public static readonly uint bAttackAtMount = makeHash("bAttackAtMount");
                public static readonly uint bAttackAtMount_v2 = makeHash("bAttackAtMount_v2");
                public static readonly uint bKickout = makeHash("bKickout");
                public static readonly uint bStandupFromMount = makeHash("bStandupFromMount");
                public static readonly uint bKickoutHitWall = makeHash("bKickoutHitWall");
                public static readonly uint bKickoutStairs = makeHash("bKickoutStairs");
                public static readonly uint bPlayerMountKick = makeHash("bPlayerMountKick");
                public static readonly uint bResistAtCatchAndRush = makeHash("bResistAtCatchAndRush");
                public static readonly uint bHitGround = makeHash("bHitGround");
                public static readonly uint bThrowingToRightStart = makeHash("bThrowingToRightStart");
                public static readonly uint bCatchLoopSuccess = makeHash("bCatchLoopSuccess");
                public static readonly uint bPushHead = makeHash("bPushHead");
                public static readonly uint bDamageFromRight = makeHash("bDamageFromRight");
                public static readonly uint bDamageFromLeft = makeHash("bDamageFromLeft");
                public static readonly uint bRushAttack1 = makeHash("bRushAttack1");
                public static readonly uint bRushAttack2 = makeHash("bRushAttack2");
                public static readonly uint bRushDead = makeHash("bRushDead");
                public static readonly uint bRushGuard = makeHash("bRushGuard");
                public static readonly uint fGuardBreakTimer = makeHash("fGuardBreakTimer");
                public static readonly uint bRushFinishAxe = makeHash("bRushFinishAxe");
                public static readonly uint bRushFinishBar = makeHash("bRushFinishBar");
                public static readonly uint bStabDead = makeHash("bStabDead");
                public static readonly uint bStabResist1 = makeHash("bStabResist1");
                public static readonly uint bStabResist2 = makeHash("bStabResist2");
                public static readonly uint bStabResist3 = makeHash("bStabResist3");
                public static readonly uint bGuardLoopEnd = makeHash("bGuardLoopEnd");
                public static readonly uint bMountDamage = makeHash("bMountDamage");
                public static readonly uint bResist = makeHash("bResist");
                public static readonly uint bResistL = makeHash("bResistL");
                public static readonly uint bResistR = makeHash("bResistR");
                public static readonly uint bDead = makeHash("bDead");
            }

            new public class Sequence
            {
                public static readonly uint seqHandsOff = makeHash("seqHandsOff");
                public static readonly uint seqFaceChange = makeHash("seqFaceChange");
            }

            new public class MotionVar
            {
                public static readonly uint fCatchLR = makeHash("fCatchLR");
                public static readonly uint fResistLR = makeHash("fResistLR");
                public static readonly uint bRushGuard = makeHash("bRushGuard");
            }
        }

        /// <summary>
        /// base.doAwake runs first, then the components are cached. Each method passed to
        /// addProcess fills an AddTagHandlerParam with the tags it handles and with its callbacks.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // These lookups all go to this enemy's GameObject. Player-side components, such as the
            // player's EquipManager and Inventory, are fetched later from TargetObj inside the
            // relevant Enter callbacks.
            this.MyThink = this.GameObject.getComponent<Em2000Think>();
            this.MyAction = this.GameObject.getComponent<Em2000ActionController>();
            this.MyDamageController = this.GameObject.getComponent<Em2000DamageController>();
            this.MyStatus = Util.getCharacterStatus<Em2000Status>(this.GameObject);
            this.EquipManager = this.GameObject.getComponent<EquipManager>();
            this.FaceModeController = this.GameObject.getComponent<Em2000FaceModeController>();

            // The handler groups are registered in the order listed. Each one owns the tags it
            // adds to param.Hashes and any closure variables it declares.
            this.addProcess(processPushedHead);
            this.addProcess(processThrowStairsStandup);
            this.addProcess(processThrowStairsStart);
            this.addProcess(processThrowStairsLoop);
            this.addProcess(processMountStart);
            this.addProcess(processMountLoop);
            this.addProcess(processResistAtMount);
            this.addProcess(processMountEnd);
            this.addProcess(processKickout);
            this.addProcess(processKickoutHitWall);
            this.addProcess(processKickoutStandup);
            this.addProcess(processThrowingToLeft);
            this.addProcess(processFinishBlow);
            this.addProcess(processCatchKnife);
            this.addProcess(processFinishRush);
            this.addProcess(processFinishRushResist);
            this.addProcess(processFinishRushCatchKnife);
            this.addProcess(processCatchLoop);
            this.addProcess(processFinishSuccess);
            this.addProcess(processBattle2Start);
            this.addProcess(processBattle2KnifeStab);
            this.addProcess(processKnifeRush2ndStart);
            this.addProcess(processKnifeRush2ndLoop);
            this.addProcess(processKnifeRush2ndDead);
            this.addProcess(processKnifeRush2ndAttack1);
            this.addProcess(processKnifeRush2ndAttack2);
            this.addProcess(processKnifeRush2ndGuardStart);
            this.addProcess(processKnifeRush2ndGuardLoop);
            this.addProcess(processKnifeRush2ndGuardAttack1);
            this.addProcess(processKnifeRush2ndGuardAttack2);
            this.addProcess(processKnifeRush2ndGuardBreak);
            this.addProcess(processKnifeRush2ndFinish);

            // The second block covers the fourth-battle chainsaw, nearest, mount and rush groups,
            // plus Surprise.
            this.addProcess(processBattle4Surprise);
            this.addProcess(processChainsawSlashStart);
            this.addProcess(processChainsawStabStart);
            this.addProcess(processChainsawStabLoop);
            this.addProcess(processChainsawStabDead);
            this.addProcess(processChainsawStabResist);
            this.addProcess(processChainsawStabEnd);
            this.addProcess(processChainsawGuardStart);
            this.addProcess(processChainsawGuardLoop);
            this.addProcess(processChainsawGuardEnd);
            this.addProcess(processChainsawGuardRunSlash);
            this.addProcess(processChainsawRunSlash);
            this.addProcess(processChainsawBackAttack);
            this.addProcess(processChainsawCloseRangeStart);
            this.addProcess(processChainsawCloseRangeResist);
            this.addProcess(processBattle4NearestStart);
            this.addProcess(processBattle4NearestLoop);
            this.addProcess(processBattle4NearestResist);
            this.addProcess(processBattle4NearestPierce);
            this.addProcess(processBattle4NearestDead);
            this.addProcess(processChainsawMountStart);
            this.addProcess(processChainsawMountLoop);
            this.addProcess(processChainsawMountShoot);
            this.addProcess(processChainsawMountDamage);
            this.addProcess(processChainsawMountDead);
            this.addProcess(processBattle4RushStart);
            this.addProcess(processBattle4RushPierce);
            this.addProcess(processBattle4RushDead);
            this.addProcess(processBattle4RushFinish);
        }

        protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
        {
            base.setupMotionTaskCore(task);

            // The two knife-stab grapples start their motion partway in, from their own start
            // frames, instead of at frame 0.
            if (this.grappleParam.name == GrappleName.Chapter1Battle2_KnifeStabWalk)
            {
                // Only StartFrame is changed. The rest of the jack motion param keeps whatever
                // base.setupMotionTaskCore left in it, because the base call runs first.
                MotionManager.MotionParam param = task.getJackMotionParam();
                param.StartFrame = Chapter1Battle2KnifeStab.KnifeStabWalkStartFrame;
                task.setJackMotionParam(param);
            }
            else if (this.grappleParam.name == GrappleName.Chapter1Battle2_KnifeStabRun)
            {
                MotionManager.MotionParam param = task.getJackMotionParam();
                param.StartFrame = Chapter1Battle2KnifeStab.KnifeStabRunStartFrame;
                task.setJackMotionParam(param);
            }
        }

        protected override void preProcess()
        {
            base.preProcess();

            // Cleared before the handlers run so that IsAllowDamageMotion only lasts while a
            // handler keeps setting it. Today only the KnifeStab Run does, and only once
            // isAutoConst is false.
            this.IsAllowDamageMotion = false;
        }

        protected override void startProcess()
        {
            base.startProcess();

            // The status is fetched again at the start of every grapple, so it follows whichever
            // TargetObj this grapple has. Run callbacks that read PlayerStatus rely on this having
            // run first.
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.TargetObj);
            // Health is recorded when the grapple starts.
            this.GrappleStartHealth = this.MyStatus.health;
        }

        protected override void endProcess()
        {
            base.endProcess();

            // isAutoConst is dropped here as well as in the Exit callbacks. The flag is therefore
            // false once a grapple ends, whichever state it ended in.
            this.isAutoConst = false;
            // Clears any lerp still running, so the next grapple does not start one that is still
            // moving.
            this.PosLerp.clear();
        }

        /// <summary>
        /// Pairs this behaviour with the player-side PlayerGrappleEm2000 type. Battle2Start reads
        /// that class's bPickAxe hash from the motion FSM.
        /// </summary>
        protected override Type getTargetBhvType()
        {
            return typeof(PlayerGrappleEm2000);
        }

        /// <summary>
        /// An attack resist clears the guard resist. Whichever input is detected last wins, so the
        /// two flags are never both true.
        /// </summary>
        private void updateAttackResist(MotionDelegate.HandlerArg arg)
        {
            // When no attack resist is detected on this frame, both flags keep their earlier
            // values. An input from a previous frame stays latched.
            if (this.checkPlayerResistAttack(arg.LayerIndex))
            {
                this.PlayerResistFlag = true;
                this.PlayerGuardResistFlag = false;
            }
        }

        /// <summary>
        /// This mirrors updateAttackResist. A guard resist clears the attack resist.
        /// </summary>
        private void updateGuardResist(MotionDelegate.HandlerArg arg)
        {
            if (this.checkPlayerResistGuard(arg.LayerIndex))
            {
                this.PlayerGuardResistFlag = true;
                this.PlayerResistFlag = false;
            }
        }

        /// <summary>
        /// Movement adjustment is turned on only after auto-constraint is released, so the scripted
        /// constraint and the adjustment never run together.
        /// </summary>
        private void updateMovementAdjust()
        {
            // This helper only ever turns IsAdjust on. Nothing in this class sets it back to
            // false, so the adjustment stays enabled once a handler has turned it on.
            if (this.isAutoConst == false)
            {
                if (this.MovementController.IsAdjust == false)
                    this.MovementController.IsAdjust = true;
            }
        }

        protected void processThrowingToLeft(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ThrowingToLeft);
            param.Hashes.Add(Hash.Tag.ThrowingToRight);

            // Both throw tags share this one closure variable, and only Enter resets it. Moving
            // from the left tag to the right tag without a new Enter therefore does not start a
            // second lerp.
            bool didThrowPosLerp = false;

            param.Enter = (arg) =>
            {
                // The constraint is held for the whole throw. Exit drops it together with the
                // sub-adjust offset.
                this.isAutoConst = true;
                didThrowPosLerp = false;
                // Shifts the adjustment point 0.8 forward for the throw. Exit resets it.
                this.MyAction.setupSubAdjust(new vec3(0.0f, 0.0f, 0.8f));
            };

            param.Run = (arg) =>
            {
                // The position lerp starts once per entry, on the first frame no other lerp is
                // active. The left throw uses a fixed 0.1 s. The right throw uses PosLerpInitTime.
                if (didThrowPosLerp == false)
                {
                    if (!this.PosLerp.IsActive)
                    {
                        // The target rotation is ThrowTargetDeg degrees about the world Y axis,
                        // converted to radians. For example, 90 degrees gives a quarter turn, π/2.
                        var quat = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(this.MyAction.ThrowTargetDeg));
                        didThrowPosLerp = true;

                        if (arg.TagHash == Hash.Tag.ThrowingToLeft)
                        {
                            this.PosLerp.set(this.GameObject.Transform, quat, 0.1f);
                        }
                        else
                        {
                            this.PosLerp.set(this.GameObject.Transform, quat, PosLerpInitTime);
                        }
                    }
                }
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
                this.MyAction.resetSubAdjust();
            };
        }

        /// <summary>
        /// This is the only process method declared virtual, so a derived class can override how
        /// PushedHead is handled.
        /// </summary>
        public virtual void processPushedHead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.PushedHead);

            param.Run = (arg) =>
            {
                // bPushHead is cleared every frame here. FinishRushResist raises it again on a
                // guard resist.
                this.setBoolToJackFsmBoth(Hash.Fsm.bPushHead, false, Layer.Overwrite);
                // While running, the layer blend follows the interpolation progress, and the
                // fade-out runs it in reverse. EndFadeout leaves the layer at 0 so it does not
                // stay partly blended.
                this.MotionManager.setLayerBlendRate(arg.LayerIndex, this.MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex));
            };

            param.Fadeout = (arg) =>
            {
                this.setBoolToJackFsmBoth(Hash.Fsm.bPushHead, false, Layer.Overwrite);
                // Worked example: at a normalized interpolation time of 0.25 during the fade-out,
                // the blend rate is 1 − 0.25 = 0.75, and at 1 it reaches 0.
                this.MotionManager.setLayerBlendRate(arg.LayerIndex, 1.0f - this.MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex));
            };

            param.EndFadeout = (arg) =>
            {
                this.MotionManager.setLayerBlendRate(arg.LayerIndex, 0);
            };
        }

        public void processFinishRush(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FinishRush);

            param.Enter = (arg) =>
            {
                // The constraint raised here is not dropped by this group's Exit. It stays on
                // until a later state's Exit or endProcess lowers it.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processFinishRushResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FinishRushResist);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // The flag is written on Layer.Overwrite, the same layer on which PushedHead
                // clears it each frame.
                if (this.checkPlayerResistGuard(arg.LayerIndex))
                    this.setBoolToJackFsmBoth(Hash.Fsm.bPushHead, true, Layer.Overwrite);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processFinishRushCatchKnife(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FinishRushCatchKnife);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processFinishBlow(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FinishBlow);

            param.Enter = (arg) =>
            {
                // As with FinishRush, this group's Exit leaves isAutoConst raised. FinishSuccess's
                // Exit or endProcess lowers it later.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processCatchKnife(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CatchKnife);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processCatchLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.CatchLoop);

            // The values live in the closure for as long as the handler is registered. The speed
            // is 0.8 per second of full stick input, and the limit is 0.4 either side of centre.
            float catchLR = 0.0f;
            float catchLRSpeed = 0.8f;
            float catchLRLimit = 0.4f;
            float catchLoopTimer = 0.0f;

            param.Enter = (arg) =>
            {
                // Starts each entry centred and untimed, with the success flag cleared, because
                // these closure values outlive the state.
                catchLR = 0.0f;
                catchLoopTimer = 0.0f;
                this.setBoolToJackFsmBoth(Hash.Fsm.bCatchLoopSuccess, false, arg.LayerIndexUnsigned);
            };

            param.Run = (arg) =>
            {
                // Scaling by ElapsedSecond makes the drift a rate per second, so the blend moves
                // at the same speed whatever the frame time.
                float keyHorizontal = this.getPlayerLStickHorizontal();
                float changeRate = keyHorizontal * catchLRSpeed * Application.ElapsedSecond;
                catchLR += changeRate;
                catchLR = via.math.clamp(catchLR, -catchLRLimit, catchLRLimit);
                // catchLR is clamped to ±0.4, so the blend rate stays within 0.3 to 0.7, with 0.5
                // at centre. For example, holding the stick fully right for 0.25 s adds 1 × 0.8 ×
                // 0.25 = 0.2, which gives a rate of 0.6. About 0.5 s of full input reaches the
                // limit.
                float rate = 0.5f + (catchLR / 2);
                this.setFloatToJackFsmBoth(Hash.MotionVar.fCatchLR, rate, arg.LayerIndexUnsigned);

                // The timer counts from Enter. Once it reaches KnifeCatchLoopTime, the success
                // flag is set again on every following frame while the state runs.
                catchLoopTimer += Application.ElapsedSecond;
                // Success depends only on the time spent in the loop. Stick input changes the
                // blend but not the outcome.
                if (catchLoopTimer >= this.MyThink.battleDirective.chapter1Battle1.KnifeCatchLoopTime)
                    this.setBoolToJackFsmBoth(Hash.Fsm.bCatchLoopSuccess, true, arg.LayerIndexUnsigned);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processFinishSuccess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.FinishSuccess);

            // Enter resets this latch. Once a track reports the knife off, the track is not read
            // again during this entry.
            bool battle1KnifeOff = false;

            param.Enter = (arg) =>
            {
                battle1KnifeOff = false;
                // Sets the timeline state for the finish event before the sequence runs.
                this.MyAction.timeLineStateNo = this.MyThink.battleDirective.timeLineStateNo.Chapter1Battle1FinishEventStart;
            };

            param.Run = (arg) =>
            {
                if (!battle1KnifeOff)
                {
                    // foreachTrackObj may visit more than one track object. The value from the
                    // last one visited decides the latch for this frame.
                    this.SequenceController.foreachTrackObj<SequenceTrackObject.Em2000GrappleTrack>(arg.LayerIndex, this._Em2000GrappleTrack, (SequenceTrackObject.Em2000GrappleTrack obj) =>
                    {
                        battle1KnifeOff = obj.Battle1KnifeOff;
                    });
                    if (battle1KnifeOff)
                    {
                        // Drops the weapon once, on the frame the track first reports the knife
                        // off, because the flag latches true.
                        this.EquipManager.dropWeapon();
                    }
                }
            };

            param.Exit = (arg) =>
            {
                // This Exit drops isAutoConst even though this group's Enter never raises it. That
                // lowers the constraint raised by an earlier finish state.
                this.isAutoConst = false;
            };
        }

        public void processMountStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountStart);

            bool isTutorialDisplayed = false;

            param.Enter = (arg) =>
            {
                // All mount flags start false so that a resist from an earlier mount cannot skip
                // ahead.
                this.setBoolToJackFsmBoth(Hash.Fsm.bResistAtMountLoop, false, arg.LayerIndexUnsigned);
                this.setBoolToJackFsmBoth(Hash.Fsm.bAttackAtMount, false, arg.LayerIndexUnsigned);
                this.setBoolToJackFsmBoth(Hash.Fsm.bAttackAtMount_v2, false, arg.LayerIndexUnsigned);
                // The constraint is raised at the mount start. Kickout's Exit or endProcess lowers
                // it, because the mount states do not.
                this.isAutoConst = true;
                this.MyAction.timeLineStateNo = this.MyThink.battleDirective.timeLineStateNo.Chapter1Battle1MountStart;
                isTutorialDisplayed = false;
            };

            param.Run = (arg) =>
            {
                // The resist tutorial opens once per entry, after frame 270 of layer 0. MountEnd
                // closes it.
                if (!isTutorialDisplayed && this.MotionManager.getMotionFrame(0) > 270.0f)
                {
                    MenuManager.Instance.openTutorial_OneLine(via.gui.MsgID.Tutorial_Resist, 0.0f);
                    isTutorialDisplayed = true;
                }

            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processMountLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountLoop);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // A guard resist raises bResistAtMountLoop. It stays raised until the next
                // MountStart Enter clears it.
                if (this.checkPlayerResistGuard(arg.LayerIndex))
                    this.setBoolToJackFsmBoth(Hash.Fsm.bResistAtMountLoop, true, arg.LayerIndexUnsigned);
            };
        }

        public void processResistAtMount(MotionDelegate.AddTagHandlerParam param)
        {
            // One group serves all three mount variants. Run uses arg.TagHash to tell them apart.
            param.Hashes.Add(Hash.Tag.Mount_v1);
            param.Hashes.Add(Hash.Tag.Mount_v2);
            param.Hashes.Add(Hash.Tag.Mount_v3);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                if (this.checkPlayerResistGuard(arg.LayerIndex))
                {
                    // Only the v1 and v2 tags raise an attack flag. A resist during v3 sets
                    // nothing here.
                    if (arg.TagHash == Hash.Tag.Mount_v1)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bAttackAtMount, true, arg.LayerIndexUnsigned);
                    }
                    else if (arg.TagHash == Hash.Tag.Mount_v2)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bAttackAtMount_v2, true, arg.LayerIndexUnsigned);
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processMountEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.MountEnd);

            param.Enter = (arg) =>
            {
                // The close call is made on every MountEnd entry, including when MountStart never
                // reached frame 270 and so never opened the tutorial.
                MenuManager.Instance.closeTutorial_OneLine(via.gui.MsgID.Tutorial_Resist);
            };

            param.Run = (arg) =>
            {

            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKickout(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.Kickout);

            param.Enter = (arg) =>
            {
                // Shifts the adjustment by −0.25 on x and −0.4 on z for the kickout. Exit restores
                // it with resetSubAdjust.
                this.MyAction.setupSubAdjust(new vec3(-0.25f, 0.0f, -0.4f));
            };

            param.Run = (arg) =>
            {
                // A wall hit at the hip changes the kickout outcome. Reaching the motion end
                // instead moves on to stand-up.
                if (this.checkHitWall(arg.LayerIndex, HumanJoint.Hash.Hip))
                    this.MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bKickoutHitWall, true, arg.LayerIndexUnsigned, true);

                if (this.MotionManager.isMotionEnd(arg.LayerIndex))
                    this.MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bStandupFromMount, true, arg.LayerIndexUnsigned, true);

            };

            param.Exit = (arg) =>
            {
                // This drops the constraint that MountStart raised, since the mount states leave
                // it on.
                this.isAutoConst = false;
                this.MyAction.resetSubAdjust();
            };
        }

        public void processKickoutStandup(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.KickoutStandup);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // The stand-up ends the grapple when the motion ends, or as soon as the status
                // allows a cancel into movement or action.
                if (this.MotionManager.isMotionEnd(arg.LayerIndex) || MyStatus.IsCancelToMove || MyStatus.IsCancelToAction)
                    this.endGrapple();
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKickoutHitWall(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.KickoutHitWall);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processThrowStairsStandup(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ThrowStairsStandup);

            param.Enter = (arg) =>
            {
                // The stand-up from the stairs throw holds the constraint. This group's Exit does
                // not drop it, and ThrowStairsStart's EndFadein does.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processThrowStairsStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ThrowStairsStart);

            param.Enter = (arg) =>
            {
            };

            param.EndFadein = (arg) =>
            {
                // The constraint is dropped in EndFadein, not in Exit, so it covers only the
                // fade-in and not the rest of the motion.
                this.isAutoConst = false;
            };

            param.Run = (arg) =>
            {
                // The grapple ends as soon as this layer's motion finishes.
                if (this.MotionManager.isMotionEnd(arg.LayerIndex))
                    this.endGrapple();
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processThrowStairsLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ThrowStairsLoop);

            param.Enter = (arg) =>
            {
            };

            // The grapple ends on the first Run of the stairs loop.
            param.Run = (arg) =>
            {
                this.endGrapple();
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKnifeRush2ndStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushStart2nd);

            param.Enter = (arg) =>
            {
                // Enter resets all shared rush state: the attack count, both resist flags and the
                // guard-break timer field. resetKnifeRushFlag later zeroes the FSM copy of the
                // timer in Exit.
                this.isAutoConst = true;
                this.KnifeRushAttackCount = 0;
                this.PlayerResistFlag = false;
                this.PlayerGuardResistFlag = false;
                this.GuardBreakTimer = 0.0f;
            };

            param.Run = (arg) =>
            {
                // Guard is checked before attack. If both inputs register on the same frame,
                // PlayerResistFlag wins.
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);
            };

            // Clearing the rush flags on the way out of Start means that flags from an earlier
            // rush cannot trigger attacks.
            param.Exit = (arg) =>
            {
                this.resetKnifeRushFlag();
            };
        }

        public void processKnifeRush2ndLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushLoop2nd);

            // This is cached in Enter from the player object and passed to setFinishFlag, which
            // reads the player's right-hand weapon id from it.
            EquipManager playerEquipManager = null;

            param.Enter = (arg) =>
            {
                var player = this.TargetObj;
                playerEquipManager = player.getComponent<EquipManager>();
            };

            param.Run = (arg) =>
            {
                // This timer keeps counting across loop entries. Only RushStart resets it, and the
                // FSM reads it as fGuardBreakTimer.
                this.GuardBreakTimer += Application.ElapsedSecond;
                this.setFloatToJackFsmBoth(Hash.Fsm.fGuardBreakTimer, this.GuardBreakTimer);

                this.updateGuardResist(arg);
                this.updateAttackResist(arg);

                // Player death takes priority over any resist input on the same frame.
                if (this.PlayerStatus.IsDead)
                {
                    // The setters in this loop use their overload without a layer index. The
                    // attack states clear the same flags with arg.LayerIndexUnsigned.
                    setBoolToJackFsmBoth(Hash.Fsm.bRushDead, true);
                }
                else
                {
                    // KnifeRushAttackCount picks the reaction. 0 gives attack 1, 1 gives attack 2,
                    // and 2 tries the finish. Values above 2 do nothing. The count is raised in
                    // the Enter of each attack state and reset at RushStart.
                    if (this.PlayerResistFlag)
                    {
                        // Worked example: after RushAttack1 and RushAttack2 have each been entered
                        // once, the count is 2. An attack resist here then calls setFinishFlag,
                        // and if that raises no flag the loop simply carries on.
                        if (this.KnifeRushAttackCount == 0)
                        {
                            setBoolToJackFsmBoth(Hash.Fsm.bRushAttack1, true);
                        }
                        else if (this.KnifeRushAttackCount == 1)
                        {
                            setBoolToJackFsmBoth(Hash.Fsm.bRushAttack2, true);
                        }
                        else if (this.KnifeRushAttackCount == 2)
                        {
                            this.setFinishFlag(playerEquipManager);
                        }
                    }
                    else if (this.PlayerGuardResistFlag)
                    {
                        // In the pinch state a guard resist goes straight to the finish instead of
                        // to the guard branch.
                        if (this.MyStatus.isChapter1Battle2Pinch)
                        {
                            this.setFinishFlag(playerEquipManager);
                        }
                        else
                        {
                            // bRushGuard is cleared by resetKnifeRushFlag. Nothing else in this
                            // class lowers it.
                            setBoolToJackFsmBoth(Hash.Fsm.bRushGuard, true);
                        }
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKnifeRush2ndDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushDead2nd);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };

        }

        public void processKnifeRush2ndAttack1(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushAttack12nd);

            param.Enter = (arg) =>
            {
                // The count is raised on entry, so the loop's next attack resist picks the next
                // stage. Both resist flags are then cleared, so the input that led here does not
                // trigger the same branch again.
                this.KnifeRushAttackCount++;
                this.PlayerResistFlag = false;
                this.PlayerGuardResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);
            };

            param.Exit = (arg) =>
            {
                // Lowering bRushAttack1 on exit keeps a return to the loop from reading the old
                // flag and going straight back into the first attack.
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack1, false, arg.LayerIndexUnsigned);
            };
        }

        public void processKnifeRush2ndAttack2(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushAttack22nd);

            param.Enter = (arg) =>
            {
                this.KnifeRushAttackCount++;
                this.PlayerResistFlag = false;
                this.PlayerGuardResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);
            };

            param.Exit = (arg) =>
            {
                // If no finish is permitted yet, the timer is set to 100 so that the FSM sees a
                // long guard time after the second attack.
                if (this.MyThink.memory.chapter1Battle2.permitFinishMove == false)
                {
                    this.GuardBreakTimer = 100.0f;
                    this.setFloatToJackFsmBoth(Hash.Fsm.fGuardBreakTimer, this.GuardBreakTimer);
                }
                // bRushAttack2 is lowered after the timer check, so the 100-second value reaches
                // the FSM before the attack flag drops.
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack2, false, arg.LayerIndexUnsigned);
            };
        }

        public void processKnifeRush2ndGuardStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushGuardStart2nd);

            param.Enter = (arg) =>
            {
                // Only the attack flag is cleared. The guard states never check guard input, so
                // PlayerGuardResistFlag keeps its value until an attack resist clears it in
                // updateAttackResist.
                this.PlayerResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateAttackResist(arg);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKnifeRush2ndGuardLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushGuardLoop2nd);
            EquipManager playerEquipManager = null;

            param.Enter = (arg) =>
            {
                var player = this.TargetObj;
                playerEquipManager = player.getComponent<EquipManager>();
            };

            param.Run = (arg) =>
            {
                // This adds to the same GuardBreakTimer as RushLoop, so the time spent guarding
                // keeps raising fGuardBreakTimer.
                this.GuardBreakTimer += Application.ElapsedSecond;
                this.setFloatToJackFsmBoth(Hash.Fsm.fGuardBreakTimer, this.GuardBreakTimer);

                // Only attack resist matters in the guard loop. There is no guard branch, no pinch
                // shortcut and no player death check here.
                this.updateAttackResist(arg);

                // The count-to-flag mapping is the same as in RushLoop: 0 gives attack 1, 1 gives
                // attack 2, and 2 tries the finish.
                if (this.PlayerResistFlag)
                {
                    if (this.KnifeRushAttackCount == 0)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack1, true);
                    }
                    else if (this.KnifeRushAttackCount == 1)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack2, true);
                    }
                    else if (this.KnifeRushAttackCount == 2)
                    {
                        this.setFinishFlag(playerEquipManager);
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processKnifeRush2ndGuardAttack1(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushGuardAttack12nd);

            param.Enter = (arg) =>
            {
                // This shares KnifeRushAttackCount with the plain attack states, so guarded and
                // plain attacks advance the same count.
                this.KnifeRushAttackCount++;
                this.PlayerResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateAttackResist(arg);
            };

            param.Exit = (arg) =>
            {
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack1, false, arg.LayerIndexUnsigned);
            };
        }

        public void processKnifeRush2ndGuardAttack2(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushGuardAttack22nd);

            param.Enter = (arg) =>
            {
                this.KnifeRushAttackCount++;
                this.PlayerResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateAttackResist(arg);
            };

            param.Exit = (arg) =>
            {
                if (this.MyThink.memory.chapter1Battle2.permitFinishMove == false)
                {
                    // Same rule as the unguarded second attack. A large timer is pushed when
                    // permitFinishMove is still false.
                    this.GuardBreakTimer = 100.0f;
                    this.setFloatToJackFsmBoth(Hash.Fsm.fGuardBreakTimer, this.GuardBreakTimer);
                }
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack2, false, arg.LayerIndexUnsigned);
            };
        }

        public void processKnifeRush2ndGuardBreak(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushGuardBreak2nd);

            param.Enter = (arg) =>
            {
                // This stays in think memory after the grapple ends, so later rushes in this
                // battle can finish without the pinch state.
                this.MyThink.memory.chapter1Battle2.permitFinishMove = true;
            };

            param.Run = (arg) =>
            {
                // The player's death is checked on every frame of the guard break, while resist
                // input is not read here.
                if (this.PlayerStatus.IsDead)
                {
                    setBoolToJackFsmBoth(Hash.Fsm.bRushDead, true);
                }

                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }

        public void processKnifeRush2ndFinish(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushFinishAxe);
            param.Hashes.Add(Hash.Tag.RushFinishBar);

            // These hold the state of one finish. Enter fetches the player components again and
            // resets didDropPlayerWeapon, didChangeHandAxePos and didKickDeadTimeline.
            EquipManager playerEquipManager = null;
            PlayerWeaponChange playerWeaponChange = null;
            Inventory playerInventory = null;

            Weapon playerWeapon = null;
            GameObject handAxeGet = null;
            Havok.RagdollCharacter RagdollCharacter = null;

            bool didDropPlayerWeapon = false;
            bool didChangeHandAxePos = false;
            bool didKickDeadTimeline = false;
            bool didChangeDeadBody = false;

            // Moves the player's right-hand weapon onto this enemy's damaged joint. It returns
            // false and leaves didDropPlayerWeapon unset when the equip manager is missing, so Run
            // tries again on the next frame.
            Func<MotionDelegate.HandlerArg, bool> stickPlayerWeapon = (arg) =>
            {
                if (playerEquipManager == null)
                    return false;

                // The weapon must be read before equipping Hand, because that call replaces
                // equipWeaponRight.
                playerWeapon = playerEquipManager.equipWeaponRight;
                playerEquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
                // The weapon object is removed from the player's inventory list before it is
                // reparented onto this enemy.
                playerInventory.RemoveList(playerWeapon.GameObject);

                // This is the weapon's pose relative to the damaged joint. Writing it back as a
                // local transform under that joint keeps the weapon where it was in the world when
                // it gets reparented.
                mat4 trasMat = playerWeapon.GameObject.Transform.WorldMatrix * this.MyAction.damagedJoint.WorldMatrix.inverse();
                // Which object is attached defaults to the held weapon. The axe branch below may
                // swap it.
                GameObject stickObject = playerWeapon.GameObject;
                // For the axe finish, an existing HandAxe object takes the place of the held
                // weapon. The held weapon is destroyed and the found object is attached instead.
                if (arg.TagHash == Hash.Tag.RushFinishAxe)
                {
                    if (handAxeGet != null)
                    {
                        // trasMat was computed from the held weapon before it is destroyed, so the
                        // HandAxe object takes that same pose relative to the damaged joint.
                        GameObject.destroy(playerWeapon.GameObject);
                        stickObject = handAxeGet;
                    }
                }

                // connectParent makes the object a child of this enemy, and ParentJoint then binds
                // it to the damaged joint by name. The local pose from trasMat is applied after
                // that.
                Util.connectParent(this.GameObject, stickObject, false);
                stickObject.Transform.ParentJoint = this.MyAction.damagedJoint.Name;
                stickObject.Transform.LocalPosition = trasMat.getPosition();
                stickObject.Transform.LocalRotation = trasMat.getRotation();
                // UpdateSelf and DrawSelf are turned on so that the attached object is updated and
                // drawn in its new place.
                stickObject.UpdateSelf = true;
                stickObject.DrawSelf = true;
                // Set only after a successful attach, so the attach runs at most once per entry.
                didDropPlayerWeapon = true;
                return true;
            };

            param.Enter = (arg) =>
            {
                // Allows death during the finish. Exit clears it again.
                this.IsGrappleEnableDie = true;
                // Damage reactions are allowed during either finish.
                this.MyAction.isForbidDamageReaction = false;

                var player = this.TargetObj;
                playerEquipManager = player.getComponent<EquipManager>();
                playerWeaponChange = player.getComponent<PlayerWeaponChange>();
                playerInventory = player.getComponent<Inventory>();

                RagdollCharacter = this.GameObject.getComponent<Havok.RagdollCharacter>();

                // playerWeapon is cleared so that a weapon from an earlier finish is not reused
                // before stickPlayerWeapon reads the current one.
                playerWeapon = null;
                // The HandAxe lookup is done on entry. A null result keeps the player's own weapon
                // for the axe finish.
                handAxeGet = ObjectManager.Instance.findObject(new ObjectID(WeaponID.HandAxe));

                didDropPlayerWeapon = false;
                didChangeHandAxePos = false;
                didKickDeadTimeline = false;

                // Shifts the adjustment by 0.2 on x and −0.2 on z during either finish. Exit
                // restores it.
                this.MyAction.setupSubAdjust(new vec3(0.2f, 0.0f, -0.2f));

                // The bar finish looks for a safe spot 4 units behind, with the ray turned by π.
                // Other finishes look 3.5 forward and 0.5 to the side, with the ray turned by π/2.
                if (arg.TagHash == Hash.Tag.RushFinishBar)
                {
                    this.setupSafeSpaceParam(
                        SafeSpaceParam.FindType.DirectionAndPosition,
                        rayCenterOffsetDistance: 3.0f,
                        castCircleRadius: 0.5f,
                        safePosOffset: vec3.AxisZ * 4.0f,
                        safePosOffsetAdjust: vec3.Zero,
                        rayDirectionDegOffset: math.PI
                    );
                }
                else
                {
                    this.setupSafeSpaceParam(
                        SafeSpaceParam.FindType.DirectionAndPosition,
                        rayCenterOffsetDistance: 0.5f,
                        castCircleRadius: 0.5f,
                        safePosOffset: new vec3(-0.5f, 0.0f, 3.5f),
                        safePosOffsetAdjust: vec3.Zero,
                        rayDirectionDegOffset: math.halfPI
                    );
                }
            };

            param.Run = (arg) =>
            {
                // Until the attach succeeds, every frame on which the track's drop flag is raised
                // tries stickPlayerWeapon again.
                if (didDropPlayerWeapon == false)
                {
                    if (this.isDropPlayerWeapon(arg.LayerIndex))
                    {
                        stickPlayerWeapon.Invoke(arg);
                    }
                }
                else
                {
                    // The chest placement happens only after the attach is done, and once per
                    // entry. It needs the track flag to still be raised on a later frame.
                    if (arg.TagHash == Hash.Tag.RushFinishAxe && didChangeHandAxePos == false && handAxeGet != null)
                    {
                        if (this.isDropPlayerWeapon(arg.LayerIndex))
                        {
                            // The HandAxe is rebound to the Chest joint with a fixed local offset
                            // and a rotation built from roll, pitch and yaw given in degrees and
                            // converted to radians.
                            handAxeGet.Transform.ParentJoint = "Chest";
                            handAxeGet.Transform.LocalPosition = new vec3(0.0776f, 0.2057f, 0.0685f);
                            handAxeGet.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(
                                new vec3(
                                    math.deg2rad(-39.606f),
                                    math.deg2rad(170.387f),
                                    math.deg2rad(6.323f)
                                )
                            );
                            didChangeHandAxePos = true;
                        }
                    }
                }

                // The bar finish takes two steps, on separate frames. The first frame with the
                // track flag kicks the dead timeline. A later frame with the flag still raised
                // switches to the dead body.
                if (arg.TagHash == Hash.Tag.RushFinishBar)
                {
                    if (didKickDeadTimeline == false)
                    {
                        if (this.isStartDeadTimeline(arg.LayerIndex))
                        {
                            this.MyAction.deadTimelineKicker.requestKick();
                            didKickDeadTimeline = true;
                        }
                    }
                    else
                    {
                        if (didChangeDeadBody == false)
                        {
                            if (this.isStartDeadTimeline(arg.LayerIndex))
                            {
                                // finishDead is called here with true. Exit calls it again with
                                // false, after the battle-ended notice.
                                this.MyAction.finishDead(true);
                                didChangeDeadBody = true;
                            }
                        }
                    }
                }

                // Drops this enemy's weapon on every frame that the status asks for it.
                if(this.MyStatus.isDropWeapon)
                {
                    this.EquipManager.dropWeapon();
                }
                
                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
                this.MyAction.resetSubAdjust();
                // IsGrappleEnableDie is lowered before the alive check, so the death window closes
                // whether or not selfDie is needed.
                this.IsGrappleEnableDie = false;
                // A finish should have killed this enemy. If it is still alive on exit, selfDie is
                // called before the battle-ended notice, so listeners always see a dead enemy.
                if (this.MyStatus.IsDead == false)
                {// ここ通った場合不具合なので出力
                    via.debug.warningLine("Em2000:　死んだはずだが、死んでいない。自殺処理を呼ぶ（これが出たらヤマダに連絡してください）");
                    this.MyAction.selfDie(EnemyActionController.SelfDieReasonType.GrappleDead);
                }

                via.debug.infoLine("sendBattleEnded");
                this.MyAction.sendBattleEnded();
                // finishDead(false) runs on every exit from a finish, after sendBattleEnded.
                this.MyAction.finishDead(false);
                // Turns the quick slot back on through the global FSM once the finish is over.
                GameManager.setFsmGlobalBoolValue("EnableQuickSlot", true);
            };

        }

        /// <summary>
        /// The finish is allowed only when the enemy is in the pinch state or a guard break has
        /// already granted permitFinishMove. Only Bar and HandAxe in the player's right hand raise
        /// a finish flag. Any other weapon raises none, and the rush goes on.
        /// </summary>
        private void setFinishFlag(EquipManager playerEquipManager)
        {
            // Both conditions being false is the common case before a guard break, so nothing is
            // set.
            if (!this.MyStatus.isChapter1Battle2Pinch && !this.MyThink.memory.chapter1Battle2.permitFinishMove)
            {
                return;
            }

            // The right-hand weapon id decides the finish, so Bar takes precedence only because it
            // is tested first. An id that matches neither weapon raises no flag.
            if (playerEquipManager.equipWeaponIdRight == WeaponID.Bar)
            {
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushFinishBar, true);
            }
            else if (playerEquipManager.equipWeaponIdRight == WeaponID.HandAxe)
            {
                this.setBoolToJackFsmBoth(Hash.Fsm.bRushFinishAxe, true);
            }
        }

        /// <summary>
        /// Lowers every knife-rush outcome flag and zeroes the FSM copy of the guard-break timer.
        /// The GuardBreakTimer field itself is left alone, because RushStart's Enter already zeroed
        /// it.
        /// </summary>
        private void resetKnifeRushFlag()
        {
            this.setBoolToJackFsmBoth(Hash.Fsm.bRushGuard, false);
            this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack1, false);
            this.setBoolToJackFsmBoth(Hash.Fsm.bRushAttack2, false);
            this.setBoolToJackFsmBoth(Hash.Fsm.bRushFinishAxe, false);
            this.setBoolToJackFsmBoth(Hash.Fsm.bRushFinishBar, false);
            this.setFloatToJackFsmBoth(Hash.Fsm.fGuardBreakTimer, 0.0f);
        }

        private bool isDropPlayerWeapon(int layerIndex)
        {
            bool dropPlayerWeapon = false;
            // The last track object that foreachTrackObj visits decides the result. No track
            // object means false.
            this.SequenceController.foreachTrackObj<SequenceTrackObject.Em2000GrappleTrack>(layerIndex, this._Em2000GrappleTrack, (SequenceTrackObject.Em2000GrappleTrack obj) =>
            {
                dropPlayerWeapon = obj.Battle2DropPlayerWeapon;
            });
            return dropPlayerWeapon;
        }

        /// <summary>
        /// Reads Chapter4StartDeadTimeline in the same way as isDropPlayerWeapon. The last track
        /// object visited wins, and no track object gives false.
        /// </summary>
        private bool isStartDeadTimeline(int layerIndex)
        {
            bool start = false;
            this.SequenceController.foreachTrackObj<SequenceTrackObject.Em2000GrappleTrack>(layerIndex, this._Em2000GrappleTrack, (SequenceTrackObject.Em2000GrappleTrack obj) =>
            {
                start = obj.Chapter4StartDeadTimeline;
            });
            return start;
        }

        // 2戦目ナイフ被弾
        public void processBattle2KnifeStab(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.KnifeStab);

            IPlayerStatus PlayerStatus = null;

            param.Enter = (arg) =>
            {
                this.isAutoConst = true;
                PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.TargetObj);
            };

            param.Run = (arg) =>
            {
                // This reads the player status fetched in Enter, not the one from startProcess.
                if (PlayerStatus.IsDead)
                    setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                // The damage window opens only once something has turned auto-constraint off
                // during the stab.
                if (this.isAutoConst == false)
                    this.IsAllowDamageMotion = true;
                // Movement adjustment waits for the same drop of isAutoConst that opens the damage
                // window.
                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }

        public void processBattle2Start(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.Battle2Start);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // The FSM variable may be missing. A null result means the grapple keeps going.
                var pickFlag = this.MotionManager.getBoolFromMotionFsmVariable(PlayerGrappleEm2000.Hash.Param.bPickAxe, arg.LayerIndexUnsigned);
                if (pickFlag != null && pickFlag.Value == true)
                    this.endGrapple();
            };

            param.Exit = (arg) =>
            {
            };
        }

        // チェーンソー背後
        public void processChainsawBackAttack(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawBackAttack);

            param.Enter = (arg) =>
            {
                // The constraint is held for the whole back attack. Enter raises it and Exit drops
                // it.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }

        // チェーンソー至近距離
        public void processChainsawCloseRangeStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawCloseRangeStart);

            param.Enter = (arg) =>
            {
                // All three flags are cleared at the start, because Run only ever sets them.
                this.isAutoConst = true;
                this.setBoolToJackFsmBoth(Hash.Fsm.bResist, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bResistL, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bResistR, false);
            };

            // The checks are tested in order: up or guard first, then left, then right. At most
            // one flag is raised per frame, and once raised, a flag stays set until the next
            // CloseRangeStart Enter.
            param.Run = (arg) =>
            {
                // A stick held up or a guard resist gives a plain resist. Sideways input gives a
                // left or right resist unless a wall is on the side noted in the branch, in which
                // case it falls back to a plain resist. The stick tests use a magnitude of 0.5 and
                // 45.
                if (this.isPlayerStickResistUp(0.5f, 45) || this.checkPlayerResistGuard(arg.LayerIndex))
                {
                    this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
                }
                else if (this.isPlayerStickResistLeft(0.5f, 45))
                {
                    // Example: a stick pushed left while MyAction reports isRightWall raises
                    // bResist instead of bResistL.
                    if (this.MyAction.isRightWall)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
                    }
                    else
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResistL, true);
                    }
                }
                else if (this.isPlayerStickResistRight(0.5f, 45))
                {
                    if (this.MyAction.isLeftWall)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
                    }
                    else
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResistR, true);
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processChainsawCloseRangeResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawCloseRangeResist);
            param.Hashes.Add(Hash.Tag.ChainsawCloseRangeResistL);
            param.Hashes.Add(Hash.Tag.ChainsawCloseRangeResistR);

            param.Enter = (arg) =>
            {
                if (arg.TagHash == Hash.Tag.ChainsawCloseRangeResistL)
                {
                    // Each side resist uses its own adjustment offset. The plain resist keeps the
                    // current one.
                    this.MyAction.setupSubAdjust(new vec3(-0.5f, 0.0f, 0.0f));
                }
                else if (arg.TagHash == Hash.Tag.ChainsawCloseRangeResistR)
                {
                    this.MyAction.setupSubAdjust(new vec3(0.0f, 0.0f, -0.5f));
                }
            };

            param.Run = (arg) =>
            {
                // The adjustment is enabled only after something has lowered isAutoConst, which
                // CloseRangeStart raised.
                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                // Exit drops the constraint CloseRangeStart raised. It resets the sub-adjust
                // offset even for the plain resist, which set none.
                this.isAutoConst = false;
                this.MyAction.resetSubAdjust();
            };
        }

        // 4戦目BARラッシュ
        public void processBattle4RushStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushStart4th);

            param.Enter = (arg) =>
            {
                // The fourth-battle rush holds the constraint from its start. RushDead's or
                // RushFinish4th's Exit lowers it.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processBattle4RushPierce(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushPierce4th);

            param.Enter = (arg) =>
            {
                // bResist is shared with the close-range, nearest and chainsaw-mount groups. Each
                // of those groups clears it at its own start, and here it starts false for the
                // pierce.
                this.setBoolToJackFsmBoth(Hash.Fsm.bResist, false);
            };

            param.Run = (arg) =>
            {
                if (this.checkPlayerResistGuard(arg.LayerIndex))
                    this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processBattle4RushDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushDead4th);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                // The dead outcome drops the constraint that the rush start raised.
                this.isAutoConst = false;
            };
        }

        public void processBattle4RushFinish(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.RushFinish4th);

            param.Enter = (arg) =>
            {
                // This allows death during the fourth-battle finish.
                this.IsGrappleEnableDie = true;
            };

            param.Run = (arg) =>
            {
                if (this.isChainsawOff(arg.LayerIndex))
                {
                    // Each frame on which the track reports Battle4ChainsawOff re-enters this
                    // block. The two null checks below decide whether anything happens on that
                    // frame.
                    var weapon = this.EquipManager.equipWeaponRight;
                    // There are two null checks here. The weapon is reattached only while it has
                    // an owner.
                    if (weapon != null)
                    {
                        if (weapon.equipOwner != null)
                        {
                            // The enemy's right hand is switched to Hand first. onStick is then
                            // called on the weapon reference taken before the switch.
                            this.EquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
                            weapon.onStick();

                            // Keeps the weapon's yaw but forces pitch to π/2 and roll to 0, so the
                            // dropped weapon lies flat.
                            var euler = matrix.eulerAngleZXY(matrix.makeRotateQuaternion(weapon.GameObject.Transform.Rotation));
                            euler.x = math.halfPI;
                            euler.z = 0.0f;

                            app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
                            vec3 castBasePos = weapon.GameObject.Transform.Position;
                            // The terrain probe reaches 10 units straight down from the weapon.
                            vec3 castTargetPos = castBasePos + (vec3.AxisY * -10.0f);
                            // The weapon is detached and placed only when the probe hits terrain.
                            if (app.Collision.CollisionSystem.Instance.castRay(castBasePos, castTargetPos, ref hitResult, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false))
                            {
                                // Clearing the parent detaches the weapon from the enemy, so the
                                // world position and rotation set next are not relative to the
                                // enemy.
                                weapon.GameObject.Transform.Parent = null;
                                weapon.GameObject.Transform.Position = hitResult.Position + hitResult.Normal * PosLerpInitTime;
                                // The rotation is rebuilt from the euler angles with pitch and
                                // roll replaced, so only the yaw of the original orientation
                                // remains.
                                weapon.GameObject.Transform.Rotation = quaternion.makeRotationRollPitchYaw(euler);
                            }
                        }
                    }
                }
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }

        private bool isChainsawOff(int layerIndex)
        {
            // With no sequence controller there is no track to read, so the chainsaw is treated as
            // still on.
            if (this.SequenceController == null)
                return false;
            bool isChainsawOff = false;
            this.SequenceController.foreachTrackObj<SequenceTrackObject.Em2000GrappleTrack>(layerIndex, this._Em2000GrappleTrack, (SequenceTrackObject.Em2000GrappleTrack track) =>
            {
                isChainsawOff = track.Battle4ChainsawOff;
            });
            return isChainsawOff;
        }

        // BARガードの中で息が続かずチェーンソーオフ
        public void processChainsawGuardStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawGuardStart);

            param.Enter = (arg) =>
            {
                // Guard start raises the constraint, and ChainsawGuardEnd's Exit drops it.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {

            };

            param.Exit = (arg) =>
            {

            };
        }
        public void processChainsawGuardLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawGuardLoop);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // Ends the guard loop once layer 0 reaches 80% of its motion.
                if (this.MotionManager.getMotionNormalizedTime(0) >= 0.8f)
                    this.setBoolToJackFsmBoth(Hash.Fsm.bGuardLoopEnd, true);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processChainsawGuardEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawGuardEnd);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                // This drops the constraint that ChainsawGuardStart raised.
                this.isAutoConst = false;
            };
        }

        // BARガード状態からチェーンソーオフ
        public void processChainsawGuardRunSlash(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawGuardRunSlash);

            param.Enter = (arg) =>
            {
                // The run slash from guard holds the constraint for its whole span.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }

        // チェーンソー被弾
        public void processChainsawMountStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawMountStart);

            bool isTutorialDisplayed = false;

            param.Enter = (arg) =>
            {
                this.isAutoConst = true;
                // Both flags start false on each entry, because the mount loop's timer and
                // onGrapplePullAhead only ever raise them.
                this.setBoolToJackFsmBoth(Hash.Fsm.bResist, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bMountDamage, false);
                isTutorialDisplayed = false;
            };

            param.Run = (arg) =>
            {
                // The tutorial opens once per entry, after frame 100 of layer 0.
                if (!isTutorialDisplayed && this.MotionManager.getMotionFrame(0) > 100.0f)
                {
                    // This handler does not close the tutorial. ChainsawMountLoop's Exit closes
                    // it.
                    MenuManager.Instance.openTutorial_OneLine(via.gui.MsgID.Tutorial_Weapon_Attack, 0.0f);
                    isTutorialDisplayed = true;
                }
            };

            param.Exit = (arg) =>
            {

            };
        }

        public void processChainsawMountLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawMountLoop);

            // The timer and the component reference live in the closure and are reused across
            // entries. Enter re-arms the timer and fetches the component again.
            TinyTimer mountLoopTimer = new TinyTimer();
            app.Em2000.Em2000OverrideActionController Em2000OverrideActionController = null;

            param.Enter = (arg) =>
            {
                // If the player does not pull ahead within MountLoopTime, the timer raises
                // bMountDamage.
                mountLoopTimer.set(this.MyThink.battleDirective.chapter1Battle4.MountLoopTime, false, TinyTimer.Mode.Up);
                // This subscription is paired with the removal in Exit. Subscribing twice without
                // leaving would raise bResist once for each subscription.
                this.MyAction.OnGrapplePullAheadHandler += this.onGrapplePullAhead;

                Em2000OverrideActionController = this.GameObject.getComponent<app.Em2000.Em2000OverrideActionController>();
                // The override component is optional. Without it, the animation override flag is
                // left alone.
                if (Em2000OverrideActionController != null)
                    Em2000OverrideActionController.canOverrideAnimation = true;
            };

            param.Run = (arg) =>
            {
                // When checkUpdate reports the timer done, bMountDamage is raised. A pull-ahead
                // before then raises bResist instead.
                if (mountLoopTimer.checkUpdate())
                    setBoolToJackFsmBoth(Hash.Fsm.bMountDamage, true);
            };

            param.Exit = (arg) =>
            {
                this.MyAction.OnGrapplePullAheadHandler -= this.onGrapplePullAhead;

                if (Em2000OverrideActionController != null)
                    Em2000OverrideActionController.canOverrideAnimation = false;

                // Closes the tutorial that ChainsawMountStart opens, whatever state follows.
                MenuManager.Instance.closeTutorial_OneLine(via.gui.MsgID.Tutorial_Weapon_Attack);
            };
        }

        public void processChainsawMountShoot(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawMountShoot);

            param.Enter = (arg) =>
            {
                // Shifts the adjustment by −0.2 on x and 0.2 on z while shooting. Exit restores
                // it.
                this.MyAction.setupSubAdjust(new vec3(-0.2f, 0.0f, 0.2f));
            };

            param.Run = (arg) =>
            {
                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                this.MyAction.resetSubAdjust();
            };
        }

        public void processChainsawMountDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawMountDamage);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
                // This check uses the PlayerStatus fetched in startProcess, not a status fetched
                // in this handler's Enter.
                if (this.PlayerStatus.IsDead)
                    setBoolToJackFsmBoth(Hash.Fsm.bDead, true);

                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processChainsawMountDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawMountDead);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        /// <summary>
        /// ChainsawMountLoop subscribes this in Enter and unsubscribes it in Exit. The result set
        /// is not read, so any pull-ahead raises bResist.
        /// </summary>
        private void onGrapplePullAhead(EnemyActionController.ResistResultSet resultSet)
        {
            this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
        }

        // チェーンソー最接近

        public void processBattle4NearestStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.NearestStart);

            param.Enter = (arg) =>
            {
                // The nearest sequence raises the constraint here. NearestResist's Exit drops it.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processBattle4NearestLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.NearestLoop);

            param.Enter = (arg) =>
            {

            };

            param.Run = (arg) =>
            {
                // Without a guard resist the stick is not read at all. Example: a guard resist
                // with the stick at 0.7 raises bResistR, and with the stick at −0.3 it raises
                // bResist.
                if (this.checkPlayerResistGuard(arg.LayerIndex))
                {
                    float keyHorizontal = this.getPlayerLStickHorizontal();
                    // A guard resist with the stick past ±0.5 sideways picks the matching side.
                    // Anything inside that range is a plain resist.
                    if (keyHorizontal > 0.5f)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResistR, true);
                    }
                    else if (keyHorizontal < -0.5f)
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResistL, true);
                    }
                    else
                    {
                        this.setBoolToJackFsmBoth(Hash.Fsm.bResist, true);
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processBattle4NearestResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.NearestResist);
            param.Hashes.Add(Hash.Tag.NearestResistL);
            param.Hashes.Add(Hash.Tag.NearestResistR);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            // Every outcome flag is cleared on exit so that the next Nearest sequence starts from
            // false.
            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
                // bDead is also raised by KnifeStab, ChainsawMountDamage and the run-slash hit.
                // This Exit is the only place in the class that lowers it.
                this.setBoolToJackFsmBoth(Hash.Fsm.bDead, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bResistR, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bResistL, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bResist, false);
            };
        }

        public void processBattle4NearestPierce(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.NearestPierce);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processBattle4NearestDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.NearestDead);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
            };
        }

        // チェーンソー両断：走っていたバー刑事ごとチェーンソーで両断される
        public void processChainsawRunSlash(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawRunSlashHit);
            param.Hashes.Add(Hash.Tag.ChainsawRunSlashGuard);

            param.Enter = (arg) =>
            {
                // Both the hit and the guard variants raise the constraint. Exit leaves it raised,
                // so endProcess or a later Exit lowers it.
                this.isAutoConst = true;

                if (arg.TagHash == Hash.Tag.ChainsawRunSlashHit)
                {
                    // The hit variant adjusts with a zero offset. The guard variant shifts 0.5 on
                    // x.
                    this.MyAction.setupSubAdjust(new vec3(0.0f, 0.0f, 0.0f));
                }
                else
                {
                    this.MyAction.setupSubAdjust(new vec3(-0.5f, 0.0f, 0.0f));
                }
            };

            param.Run = (arg) =>
            {
                if (arg.TagHash == Hash.Tag.ChainsawRunSlashHit)
                {
                    // PlayerStatus is null-checked here, unlike in the other death checks.
                    if (this.PlayerStatus != null && this.PlayerStatus.IsDead)
                        setBoolToJackFsmBoth(Hash.Fsm.bDead, true);
                }

                this.updateMovementAdjust();
            };

            param.Exit = (arg) =>
            {
                // Exit undoes only the sub-adjust offset set in Enter.
                this.MyAction.resetSubAdjust();
            };
        }

        // チェーンソースラッシュ最初の切り上げ
        public void processChainsawSlashStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawSlashStart);

            param.Enter = (arg) =>
            {
                // The constraint raised by the slash start stays on after this group's Exit.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {

            };

            param.Exit = (arg) =>
            {
            };
        }

        // チェーンソースタブ
        private TinyTimer ChainsawStabTimer = new TinyTimer();

        /// <summary>
        /// ChainsawStabTimer is a field, unlike the mount loop's closure timer, and only
        /// ChainsawStabLoop's Enter re-arms it. The start state resets the shared resist flags and
        /// the stab counter for a fresh attempt.
        /// </summary>
        public void processChainsawStabStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawStabStart);

            param.Enter = (arg) =>
            {
                this.isAutoConst = true;
                this.PlayerResistFlag = false;
                this.PlayerGuardResistFlag = false;
                this.ChainsawStabResistCount = 0;
                // Cleared at the start so that a dead flag left over from an earlier attempt
                // cannot end this one at once.
                this.setBoolToJackFsmBoth(Hash.Fsm.bStabDead, false);
            };

            param.Run = (arg) =>
            {
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);

                // The player's death is checked on every frame, whatever the resist input, and it
                // raises bStabDead.
                if (this.PlayerStatus.IsDead)
                    setBoolToJackFsmBoth(Hash.Fsm.bStabDead, true);
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processChainsawStabLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawStabLoop);

            param.Enter = (arg) =>
            {
                // The player has 3 s in the stab loop. When the timer runs out, bStabDead is
                // raised whatever resists came before.
                this.ChainsawStabTimer.set(3.0f, false, TinyTimer.Mode.Up);
                // All three stage flags start false on each loop entry, so a stage raised in an
                // earlier loop does not carry over.
                this.setBoolToJackFsmBoth(Hash.Fsm.bStabResist1, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bStabResist2, false);
                this.setBoolToJackFsmBoth(Hash.Fsm.bStabResist3, false);
            };

            param.Run = (arg) =>
            {
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);

                // ChainsawStabResistCount chooses the next resist stage: 0 goes to 1, 1 goes to 2,
                // and 2 goes to 3. The count is raised in the Enter of each resist state.
                if (this.PlayerResistFlag)
                {
                    // Worked example: on a first entry the count is 0, so an attack resist raises
                    // bStabResist1. After ChainsawStabResist1's Enter the count is 1, and the next
                    // attack resist raises bStabResist2.
                    if (this.ChainsawStabResistCount == 0)
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bStabResist1, true);
                    }
                    else if (this.ChainsawStabResistCount == 1)
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bStabResist2, true);
                    }
                    else if (this.ChainsawStabResistCount == 2)
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bStabResist3, true);
                    }
                }

                if (ChainsawStabTimer.checkUpdate())
                    setBoolToJackFsmBoth(Hash.Fsm.bStabDead, true);
            };

            param.Exit = (arg) =>
            {
            };
        }

        /// <summary>
        /// Only the Resist1 and Resist2 tags are handled here, so the count seen in Run is 1 or 2.
        /// Each of these leads to the next stage.
        /// </summary>
        public void processChainsawStabResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawStabResist1);
            param.Hashes.Add(Hash.Tag.ChainsawStabResist2);

            param.Enter = (arg) =>
            {
                this.ChainsawStabResistCount++;
                this.PlayerResistFlag = false;
                this.PlayerGuardResistFlag = false;
            };

            param.Run = (arg) =>
            {
                this.updateGuardResist(arg);
                this.updateAttackResist(arg);

                // A guard press clears the attack flag through updateGuardResist. A later guard
                // input therefore cancels a pending attack resist, but on a frame with both inputs
                // the attack still wins, since it is checked second.
                if (this.PlayerResistFlag)
                {
                    if (this.ChainsawStabResistCount == 1)
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bStabResist2, true);
                    }
                    else if (this.ChainsawStabResistCount == 2)
                    {
                        setBoolToJackFsmBoth(Hash.Fsm.bStabResist3, true);
                    }
                }
            };

            param.Exit = (arg) =>
            {
            };
        }

        public void processChainsawStabEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawStabEnd);

            param.Enter = (arg) =>
            {
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                // Stab end drops the constraint that the stab start raised.
                this.isAutoConst = false;
            };
        }

        public void processChainsawStabDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.ChainsawStabDead);

            param.Enter = (arg) =>
            {
                // The constraint is held while the stab death plays. Exit drops it and clears
                // bStabDead.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
                // Cleared on exit so the next stab sequence does not start already dead.
                this.setBoolToJackFsmBoth(Hash.Fsm.bStabDead, false);
            };
        }

        /// <summary>
        /// This single instance is passed to every foreachTrackObj call in the class, together with
        /// the layer index.
        /// </summary>
        private SequenceTrackObject.Em2000GrappleTrack _Em2000GrappleTrack = new SequenceTrackObject.Em2000GrappleTrack();

        public void processBattle4Surprise(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.Surprise);

            param.Enter = (arg) =>
            {
                // The surprise holds the constraint from Enter until its own Exit.
                this.isAutoConst = true;
            };

            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                this.isAutoConst = false;
            };
        }
    }
}
