/*
 * Defines two in-garage car states: one where the player is at the wheel but the car cannot move,
 * and a scripted sequence where an enemy drives the car. HijackedByEnemy runs a per-frame state
 * machine over Routine. It reverses into a wall, does a donut that breaks the shelf, and may drive
 * a chain of alternating forward and reverse legs chosen by the car's quadrant and heading. It
 * then does a donut onto a waiting point before the steel frame, waits on a timer, and makes a
 * final reverse. Each setup method writes Car.EnemyDestination and other Car fields and queues a
 * DriveAction, which updateDriveAction swaps in. Several legs end when movePosition reports a wall
 * crash.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using app.Command;
using via.attribute;
using via.gui;
using via;
using via.wwise;
using Debug = System.Diagnostics.Debug;

namespace app
{
    public partial class CarInGarage: DoomsBehavior
    {
        private partial class DrivedByPlayer : DrivedByPlayerBase
        {
            /// <summary>
            /// Holds a float value together with a seconds count, both given to the constructor.
            /// </summary>
            private class History
            {
                public float Value;
                public float ElapsedSec;

                public History(float value, float sec)
                {
                    Value = value;
                    ElapsedSec = sec;
                }
            }

            private TinyTimer TimerEnemyWearingThin = new TinyTimer();

            /// <summary>
            /// Resets the wall-hit camera shake only while the flag is set, so the None shake
            /// request is sent once per hit rather than on every call.
            /// </summary>
            private void clearShakeCameraFromWallHit()
            {
                if (IsShakeCameraFromWallHit)
                {
                    IsShakeCameraFromWallHit = false;
                    PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.None);
                }
            }
        }

        /// <summary>
        /// Player-driving state in which the car does not move: speed is zeroed on entry and no
        /// movement code runs, so drive input only produces a sound.
        /// </summary>
        private class NotWorkOnDrivedByPlayer : DrivedByPlayerBase
        {
            private bool IsCallSpinSound;

            protected override void onStart()
            {
                base.onStart();

                // Marks the player as driving for the whole state; onEnd clears the flag again.
                Car.IsPlayerDriving = true;
                Car.PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.Large);
                Car.DriveSpeed = 0.0f;
                // Clears the one-shot flag so the first drive request in this state triggers the
                // sound.
                IsCallSpinSound = false;
            }

            protected override void onUpdate()
            {
                base.onUpdate();
                // Steering input is still processed even though nothing moves the car here.
                updateSteering();

                // While either drive command is held, the sound is triggered once, on the first
                // frame of the press; releasing both stops it and clears the flag so the next
                // press triggers it again.
                if (Commander.isRequested(CarCommand.MoveFront) ||
                    Commander.isRequested(CarCommand.MoveReverse))
                {
                    if (!IsCallSpinSound)
                    {
                        Car.Wwise.trigger(596020634u);
                        IsCallSpinSound = true;
                    }
                }
                else
                {
                    Car.Wwise.stopTriggered(596020634u);
                    IsCallSpinSound = false;
                }
            }

            protected override void onEnd()
            {
                base.onEnd();

                Car.IsPlayerDriving = false;
            }
        }


        private partial class HijackedByEnemy : Action
        {
            /// <summary>
            /// Speed the car had when the hijack began, captured in onStart.
            /// </summary>
            private float StartDriveSpeed;
            private TinyTimer DecreaseSpeedTimer = new TinyTimer();

            /// <summary>
            /// Current stage of the hijack sequence; onUpdate switches on it every frame, and each
            /// stage sets the next one.
            /// </summary>
            private Routine CurrentRoutine;

            /// <summary>
            /// Drive action updated every frame; only updateDriveAction replaces it, and onEnd ends
            /// it.
            /// </summary>
            private DriveAction CurrentDriveAction;
            /// <summary>
            /// Action queued by the setup methods; updateDriveAction ends the current one, sets
            /// this one up and then clears this field, so each queued action is set up exactly
            /// once.
            /// </summary>
            private DriveAction NextDriveAction;

            /// <summary>
            /// Lookup from a quadrant-and-heading CoordGroup to a chain of wall destinations,
            /// filled once by the constructor with all 16 quadrant and heading pairs.
            /// </summary>
            private Dictionary<CoordGroup, DestinationChain> DestinationChainsOnBreakShelf =
                new Dictionary<CoordGroup, DestinationChain>();

            /// <summary>
            /// Same layout as the table above; setupAdjustCoord reads this one. It has an entry for
            /// every key classifyCurrentCoord can return, so its indexer does not throw.
            /// </summary>
            private Dictionary<CoordGroup, DestinationChain> DestinationChainsOnAdjustCoord =
                new Dictionary<CoordGroup, DestinationChain>();

            /// <summary>
            /// Chain walked during AdjustCoord: the chain itself, the index of the next destination
            /// to take, and whether the next leg drives forward. The direction flips after each
            /// leg.
            /// </summary>
            private DestinationChain CurrentDestinationChain;
            private int NextIndexDestinationChain;
            private bool IsNextMoveFrontForChain;

            /// <summary>
            /// One-shot flags so each message is drawn only once per hijack.
            /// </summary>
            private bool IsShowMessage;
            private bool IsShowSecondMessage;

            private TinyTimer TimerOnFrontSteelFrame = new TinyTimer();

            /// <summary>
            /// Gates the moving routines: FirstMove, BreakShelf, AdjustCoord and MoveToSteelFrame
            /// skip their step on any frame where checkUpdate returns false. It is re-armed after
            /// each leg.
            /// </summary>
            private TinyTimer IntervalTimer = new TinyTimer();

            /// <summary>
            /// Both destination tables are built here, once per instance, rather than on every
            /// start.
            /// </summary>
            public HijackedByEnemy()
            {
                initDestinationChains();
            }

            protected override void onStart()
            {
                base.onStart();

                // The setup below writes EnemyDestination and queues a reverse. CurrentRoutine is
                // not assigned here, so the stage comes from the field's existing value.
                StartDriveSpeed = Car.DriveSpeed;
                setupFirstMoveDestination();
                // Narrows or widens steering to the hijack-specific limit for the whole sequence.
                Car.MaxSteeringAngle = Car.MaxSteeringAngleOnHijack;
                Car.IsEnemyHijack = true;
            }

            protected override void onUpdate()
            {
                switch (CurrentRoutine)
                {
                    case Routine.FirstMove:
                        {
                            if (!IntervalTimer.checkUpdate()) break;

                            updateDriveAction();
                            updateDrift();

                            // Speed is read before movePosition because a crash zeroes DriveSpeed.
                            // A positive value means the car hit something while still moving
                            // forward, so the reverse to the nearest wall is set up again.
                            float beforeSpeed = Car.DriveSpeed;
                            if (movePosition())
                            {
                                if (beforeSpeed > 0.0f)
                                {
                                    // 投げられて、まだ後進できていない
                                    setupFirstMoveDestination();
                                }
                                else
                                {
                                    // A reverse that ended in a crash moves on to the donut toward
                                    // the shelf.
                                    setupBreakShelf();
                                    CurrentRoutine = Routine.BreakShelf;
                                }
                                // Re-arms the pause before the next leg, whichever branch was
                                // taken.
                                IntervalTimer.set(Car.SecNormalIntervalOnHijack, false, TinyTimer.Mode.Up);
                            }
                        }
                        break;

                    case Routine.BreakShelf:
                        {
                            if (!IntervalTimer.checkUpdate()) break;

                            updateDriveAction();
                            updateDrift();

                            // The crash that ends the donut leg is treated as hitting the shelf,
                            // so the break flag is raised right away.
                            if (movePosition())
                            {
                                breakShelf();
                                // setupAdjustCoord returns false when the chain for the car's
                                // current quadrant and heading is empty. For example, PosSouthEast
                                // with DirEast has no destinations, so the car goes straight to
                                // the steel-frame donut.
                                if (setupAdjustCoord())
                                {
                                    CurrentRoutine = Routine.AdjustCoord;
                                }
                                else
                                {
                                    // 移動座標が定まらない場合はMoveToSteelFrameに移行させる
                                    DrawMessageParam param = new DrawMessageParam(CarObj);
                                    SingletonBehavior<MessageSystem>.Instance.drawMessage(MsgID.c31_em3050_6160, param, true);
                                    setupMoveToSteelFrame();
                                    CurrentRoutine = Routine.MoveToSteelFrame;
                                }

                                // Overrides the interval that setupAdjustCoord just set, so the
                                // pause after breaking the shelf uses its own length.
                                IntervalTimer.set(Car.SecIntervalOnBreakShelf, false, TinyTimer.Mode.Up);
                            }
                        }
                        break;

                    case Routine.AdjustCoord:
                        {
                            if (!IntervalTimer.checkUpdate()) break;

                            // This shows the same message as the failure branch above, so the
                            // message appears once on both paths.
                            if (!IsShowMessage)
                            {
                                DrawMessageParam param = new DrawMessageParam(CarObj);
                                SingletonBehavior<MessageSystem>.Instance.drawMessage(MsgID.c31_em3050_6160, param, true);
                                IsShowMessage = true;
                            }
                            // No drift update here, unlike the donut stages; these legs are plain
                            // forward or reverse moves.
                            updateDriveAction();

                            if (movePosition())
                            {
                                // Each crash ends one leg and takes the next chain entry. When the
                                // chain runs out, the sequence moves on to the steel-frame donut.
                                if (!setNextDestinationFromCurrentChain())
                                {
                                    setupMoveToSteelFrame();
                                    CurrentRoutine = Routine.MoveToSteelFrame;
                                }
                            }
                        }
                        break;

                    case Routine.MoveToSteelFrame:
                        {
                            if (!IntervalTimer.checkUpdate()) break;

                            updateDriveAction();

                            // Crashes are checked only while a donut is running. A crash mid-donut
                            // queues a forward move that also adjusts the car's coordinates.
                            if (Car.IsDoDonut)
                            {
                                updateDrift();
                                if (movePosition())
                                {
                                    NextDriveAction = new MoveFrontAndAdjustCoord();
                                }
                            }

                            // The stage ends when the current drive action finishes, not on a
                            // crash. updateDriveAction has just run, so CurrentDriveAction is set.
                            if (CurrentDriveAction.isFinished)
                            {
                                setupWaitOnFrontSteelFrame();
                                CurrentRoutine = Routine.WaitOnFrontSteelFrame;
                            }
                        }
                        break;

                    // No IntervalTimer gate and no drive action update here; the car just waits
                    // until the timer reports isOver.
                    case Routine.WaitOnFrontSteelFrame:
                        TimerOnFrontSteelFrame.update();
                       
                        // 1秒間保たせて表示するには時間が足りないのでハードコードで条件を変える
                        if (!IsShowSecondMessage && TimerOnFrontSteelFrame.timerSec > 0.5f)
                        {
                            DrawMessageParam param = new DrawMessageParam(CarObj);
                            SingletonBehavior<MessageSystem>.Instance.drawMessage(MsgID.c32_em3050_1395, param, true);
                            IsShowSecondMessage = true;
                        }

                        if (TimerOnFrontSteelFrame.isOver)
                        {
                            setupReverseForCrash();
                            CurrentRoutine = Routine.ReverseForCrash;
                        }
                        break;

                    case Routine.ReverseForCrash:
                        // When the final reverse finishes, IK is turned off, the accident flag is
                        // raised, and a sound is triggered once before switching to End. End has
                        // no case, so later updates do nothing.
                        updateDriveAction();

                        if (CurrentDriveAction.isFinished)
                        {
                            Car.IsEnableIKOnHijack = false;
                            GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_StartAccidentInGarage, true);

                            Car.Wwise.trigger(692907542u);
                            CurrentRoutine = Routine.End;
                        }
                        break;
                }
            }

            /// <summary>
            /// Ends whatever drive action is still running so it does not outlive the hijack.
            /// </summary>
            protected override void onEnd()
            {
                base.onEnd();

                if (CurrentDriveAction != null)
                {
                    CurrentDriveAction.end();
                }
            }

            /// <summary>
            /// Each entry maps a quadrant-and-heading key to a first-leg direction and an ordered
            /// list of wall targets. The DG, DC and DN aliases pick how a point on that wall is
            /// chosen.
            /// </summary>
            private void initDestinationChains()
            {
                const DestinationGroup DG = DestinationGroup.Farest;
                const DestinationGroup DC = DestinationGroup.Center;
                const DestinationGroup DN = DestinationGroup.Nearest;

                // Example: PosSouthEast facing DirSouth starts forward to the nearest point on the
                // south wall. It then reverses to the center of the west wall, then goes forward
                // to the farthest point on the north wall.
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthEast | CoordGroup.DirNorth, true
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthEast | CoordGroup.DirEast, false
                    , DN | DestinationGroup.WallWest
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthEast | CoordGroup.DirSouth, true
                    , DN | DestinationGroup.WallSouth
                    , DC | DestinationGroup.WallWest
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthEast | CoordGroup.DirWest, false
                    , DN | DestinationGroup.WallEast
                    , DG | DestinationGroup.WallNorth);

                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthWest | CoordGroup.DirNorth, true
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthWest | CoordGroup.DirEast, false
                    , DN | DestinationGroup.WallWest
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthWest | CoordGroup.DirSouth, true
                    , DN | DestinationGroup.WallSouth
                    , DC | DestinationGroup.WallEast
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosSouthWest | CoordGroup.DirWest, false
                    , DN | DestinationGroup.WallEast
                    , DG | DestinationGroup.WallNorth);

                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthEast | CoordGroup.DirNorth, false
                    , DN | DestinationGroup.WallSouth
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthEast | CoordGroup.DirEast, false
                    , DN | DestinationGroup.WallWest
                    , DN | DestinationGroup.WallEast);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthEast | CoordGroup.DirSouth, true
                    , DN | DestinationGroup.WallSouth
                    , DC | DestinationGroup.WallWest
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthEast | CoordGroup.DirWest, true
                    , DN | DestinationGroup.WallWest);

                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthWest | CoordGroup.DirNorth, false
                    , DN | DestinationGroup.WallSouth
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthWest | CoordGroup.DirEast, true
                    , DN | DestinationGroup.WallEast);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthWest | CoordGroup.DirSouth, true
                    , DN | DestinationGroup.WallSouth
                    , DC | DestinationGroup.WallEast
                    , DG | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnBreakShelf, CoordGroup.PosNorthWest | CoordGroup.DirWest, false
                    , DN | DestinationGroup.WallEast
                    , DN | DestinationGroup.WallWest);

                // Chains with only a direction and no destinations make setupAdjustCoord return
                // false at once.
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthEast | CoordGroup.DirNorth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthEast | CoordGroup.DirEast, true
                );
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthEast | CoordGroup.DirSouth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthEast | CoordGroup.DirWest, true
                );

                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthWest | CoordGroup.DirNorth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthWest | CoordGroup.DirEast, true
                );
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthWest | CoordGroup.DirSouth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosSouthWest | CoordGroup.DirWest, true
                );

                // Example: PosNorthEast facing DirNorth gives one reverse leg to the center of the
                // west wall. After that crash the chain is spent and the sequence moves to the
                // steel frame.
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthEast | CoordGroup.DirNorth, false
                    , DC | DestinationGroup.WallWest);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthEast | CoordGroup.DirEast, false
                    , DC | DestinationGroup.WallWest);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthEast | CoordGroup.DirSouth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthEast | CoordGroup.DirWest, true
                );

                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthWest | CoordGroup.DirNorth, false
                    , DC | DestinationGroup.WallEast);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthWest | CoordGroup.DirEast, true
                );
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthWest | CoordGroup.DirSouth, false
                    , DN | DestinationGroup.WallNorth);
                addDestinationChain(DestinationChainsOnAdjustCoord, CoordGroup.PosNorthWest | CoordGroup.DirWest, false
                    , DC | DestinationGroup.WallEast);
            }

            /// <summary>
            /// Dictionary.Add throws on a duplicate key, so each CoordGroup may appear once per
            /// table.
            /// </summary>
            private void addDestinationChain(Dictionary<CoordGroup, DestinationChain> dictionary,
                                             CoordGroup coord,
                                             bool isFirstMoveForward,
                                             params DestinationGroup[] destinations)
            {
                DestinationChain chain = new DestinationChain();
                chain.IsFirstMoveForward = isFirstMoveForward;
                chain.Destinations.AddRange(destinations);
                dictionary.Add(coord, chain);
            }

            /// <summary>
            /// Sets the target to the wall behind the car and queues a reverse. It is called again
            /// whenever a crash happens while the car still has forward speed.
            /// </summary>
            private void setupFirstMoveDestination()
            {
                CoordGroup coord = classifyCurrentCoord();
                Car.EnemyDestination = selectNearestWallPos(coord, false);

                NextDriveAction = new MoveReverse();
            }

            private void setupBreakShelf()
            {
                // The donut must make at least the hijack lap count before it ends.
                Car.MinNumLapsOnDonut = Car.MinNumLapsOnHijackDonut;
                NextDriveAction = new DonutToMoveFront();
                Car.EnemyDestination = Car.DestinationForBreakShelf;
            }

            private void breakShelf()
            {
                GameManager.setFsmGlobalBoolValue(GlobalVariables.c03_1_BreakShelfInGarage, true);
            }

            /// <summary>
            /// Picks the chain for the car's position and heading at the moment the shelf broke,
            /// starts at its first entry, and sets the first leg's direction from the chain.
            /// </summary>
            private bool setupAdjustCoord()
            {
                CoordGroup coord = classifyCurrentCoord();
                CurrentDestinationChain = DestinationChainsOnAdjustCoord[coord];
                NextIndexDestinationChain = 0;
                IsNextMoveFrontForChain = CurrentDestinationChain.IsFirstMoveForward;

                return setNextDestinationFromCurrentChain();
            }

            private bool setNextDestinationFromCurrentChain()
            {
                // The interval is re-armed even when the chain is exhausted and false is returned.
                IntervalTimer.set(Car.SecNormalIntervalOnHijack, false, TinyTimer.Mode.Up);

                // Returns false once every destination has been used. This also happens on the
                // first call for an empty chain.
                if (NextIndexDestinationChain >= CurrentDestinationChain.Destinations.Count)
                {
                    return false;
                }

                DestinationGroup destination = CurrentDestinationChain.Destinations[NextIndexDestinationChain];
                // Farest is tested before Nearest; any destination that matches neither goes to
                // the center-of-wall position.
                if (isMatch(destination, DestinationGroup.Farest))
                {
                    Car.EnemyDestination = selectFarestWallPos(destination);
                }
                else if (isMatch(destination, DestinationGroup.Nearest))
                {
                    Car.EnemyDestination = selectNearestWallPos(destination);
                }
                else
                {
                    Car.EnemyDestination = selectCenterWallPos(destination);
                }

                if (IsNextMoveFrontForChain)
                {
                    NextDriveAction = new MoveFront();
                }
                else
                {
                    NextDriveAction = new MoveReverse();
                }

                // Advances the chain and flips the direction, so legs alternate forward and
                // reverse starting from IsFirstMoveForward.
                ++NextIndexDestinationChain;
                IsNextMoveFrontForChain = !IsNextMoveFrontForChain;

                return true;
            }

            /// <summary>
            /// Sets the waiting point, the target angle, the adjust time and the preferred donut
            /// center, and queues a donut that ends by adjusting coordinates.
            /// </summary>
            private void setupMoveToSteelFrame()
            {
                Car.EnemyDestination = Car.WaitPosOnFrontSteelFrame;
                Car.TargetAngleForAdjustCoord = Car.AngleOnFrontSteelFrame;
                Car.SecAdjustCoord = Car.SecAdjustCoordToSteelFrame;
                Car.HighPriorityDonutCenter = Car.DonutSet.NorthCenter;
                Car.MinNumLapsOnDonut = Car.MinNumLapsOnHijackDonut;

                NextDriveAction = new DonutToAdjustCoord();
            }

            private void setupWaitOnFrontSteelFrame()
            {
                TimerOnFrontSteelFrame.set(Car.SecWaitOnFrontSteelFrame, false, TinyTimer.Mode.Up);
            }

            /// <summary>
            /// Last leg: a reverse to the accident start position and angle, finished by a
            /// coordinate adjustment over its own duration.
            /// </summary>
            private void setupReverseForCrash()
            {
                Car.EnemyDestination = Car.PosStartAccidentEvent;
                Car.TargetAngleForAdjustCoord = Car.AngleStartAccidentEvent;
                Car.SecAdjustCoord = Car.SecAdjustCoordToAccidentEvent;

                NextDriveAction = new MoveReverseAndAdjustCoord();
            }

            /// <summary>
            /// The queued action is swapped in before updating, so a setup method's action takes
            /// effect on the same call.
            /// </summary>
            private void updateDriveAction()
            {
                if (NextDriveAction != null)
                {
                    if (CurrentDriveAction != null)
                    {
                        CurrentDriveAction.end();
                    }

                    CurrentDriveAction = NextDriveAction;
                    CurrentDriveAction.setup(CarObj, Car);
                    NextDriveAction = null;
                }

                if (CurrentDriveAction != null)
                {
                    CurrentDriveAction.update();
                }
            }

            /// <summary>
            /// Returns true only on a Crash status. Destinations lie on walls, so a leg usually
            /// ends with this crash.
            /// </summary>
            private bool movePosition()
            {
                WallHitStatus status = updatePosition();
                if (status == WallHitStatus.Crash)
                {
                    // 振動、カメラシェイク、座標リセット
                    if (SingletonBehavior<VibrationManager>.Instance != null)
                    {
                        SingletonBehavior<VibrationManager>.Instance.requestVibrationL(Car.SecVibrationOnCrash);
                    }
                    Car.PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.Large);

                    generateWallHitEffect(true);

                    // Clears speed and all rotation state so the next drive action starts from
                    // rest.
                    Car.DriveSpeed = 0.0f;
                    Car.MaxAddAngle = 0.0f;
                    Car.RotationSpeed = 0.0f;
                    Car.RotationOffset = vec3.Zero;
                    Car.DriftRotationSpeed = 0.0f;
                }

                return status == WallHitStatus.Crash;
            }

            /// <summary>
            /// Splits the room into four quadrants and four 90-degree heading bands. The default
            /// PosNorthEast is overwritten in every branch.
            /// </summary>
            private CoordGroup classifyCurrentCoord()
            {
                vec3 pos = CarObj.Transform.Position;
                float angle = math.rad2deg(CarObj.Transform.EulerAngle.y);
                angle = MathEx.normalizeDeg(angle);

                CoordGroup coord = CoordGroup.PosNorthEast;
                // z below NorthSouthCenter counts as south, and x below EastWestCenter counts as
                // east.
                if (pos.z < NorthSouthCenter)
                {
                    if (pos.x < EastWestCenter)
                    {
                        coord = CoordGroup.PosSouthEast;
                    }
                    else
                    {
                        coord = CoordGroup.PosSouthWest;
                    }
                }
                else
                {
                    if (pos.x < EastWestCenter)
                    {
                        coord = CoordGroup.PosNorthEast;
                    }
                    else
                    {
                        coord = CoordGroup.PosNorthWest;
                    }
                }

                // The angle is read in degrees after normalizeDeg. For example, 30 gives DirNorth,
                // 150 or -150 gives DirSouth, 90 gives DirWest and -90 gives DirEast; exactly 45
                // counts as north and exactly 135 as south.
                if (math.abs(angle) <= 45.0f)
                {
                    coord |= CoordGroup.DirNorth;
                }
                else if (math.abs(angle) >= 135.0f)
                {
                    coord |= CoordGroup.DirSouth;
                }
                else if (angle > 0.0f)
                {
                    coord |= CoordGroup.DirWest;
                }
                else
                {
                    coord |= CoordGroup.DirEast;
                }

                return coord;
            }

            /// <summary>
            /// Picks the wall the car is facing when isMoveFront is true, and the wall behind it
            /// otherwise. For example, facing DirEast while reversing targets WallWest. Heading
            /// north needs no change when moving front, since WallNorth is the default.
            /// </summary>
            private vec3 selectNearestWallPos(CoordGroup group, bool isMoveFront)
            {
                DestinationGroup desGroup = DestinationGroup.WallNorth;
                if (isMatch(group, CoordGroup.DirEast))
                {
                    if (isMoveFront)
                    {
                        desGroup = DestinationGroup.WallEast;
                    }
                    else
                    {
                        desGroup = DestinationGroup.WallWest;
                    }
                }
                else if (isMatch(group, CoordGroup.DirSouth))
                {
                    if (isMoveFront)
                    {
                        desGroup = DestinationGroup.WallSouth;
                    }
                    else
                    {
                        desGroup = DestinationGroup.WallNorth;
                    }
                }
                else if (isMatch(group, CoordGroup.DirWest))
                {
                    if (isMoveFront)
                    {
                        desGroup = DestinationGroup.WallWest;
                    }
                    else
                    {
                        desGroup = DestinationGroup.WallEast;
                    }
                }
                else
                {
                    if (!isMoveFront)
                    {
                        desGroup = DestinationGroup.WallSouth;
                    }
                }

                return selectNearestWallPos(desGroup);
            }
            
            /// <summary>
            /// Keeps the car's current position and height, places one axis on the chosen wall's
            /// line, and clamps the other axis into that wall's span. For WallNorth with
            /// StartNorthSouthWall 2 and EndNorthSouthWall -3, x = 5 becomes 2.
            /// </summary>
            private vec3 selectNearestWallPos(DestinationGroup dest)
            {
                vec3 position = CarObj.Transform.Position;
                // Only the wall bits are compared, so the Nearest, Center or Farest bits in a
                // chain entry do not affect which case runs. With no wall bit set, the car's own
                // position is returned.
                switch (dest & DestinationGroup.Wall)
                {
                    case DestinationGroup.WallNorth:
                        position.z = NorthWallPos;
                        position.x = math.clamp(position.x
                                              , math.min(Car.StartNorthSouthWall, Car.EndNorthSouthWall)
                                              , math.max(Car.StartNorthSouthWall, Car.EndNorthSouthWall));
                        break;

                    case DestinationGroup.WallEast:
                        position.x = EastWallPos;
                        position.z = math.clamp(position.z
                                              , math.min(Car.StartEastWestWall, Car.EndEastWestWall)
                                              , math.max(Car.StartEastWestWall, Car.EndEastWestWall));
                        break;

                    case DestinationGroup.WallSouth:
                        position.z = SouthWallPos;
                        position.x = math.clamp(position.x
                                              , math.min(Car.StartNorthSouthWall, Car.EndNorthSouthWall)
                                              , math.max(Car.StartNorthSouthWall, Car.EndNorthSouthWall));
                        break;

                    case DestinationGroup.WallWest:
                        position.x = WestWallPos;
                        position.z = math.clamp(position.z
                                              , math.min(Car.StartEastWestWall, Car.EndEastWestWall)
                                              , math.max(Car.StartEastWestWall, Car.EndEastWestWall));
                        break;
                }
                return position;
            }
        }
    }
}
