/*
 * Holds the lookup constants and the per-frame driving routines of CarInGarage. The constants are
 * hashed and plain string tags for states, motions, joints, events and global variables, plus
 * effect IDs and editor-tuned settings. WheelController turns distance travelled into wheel joint
 * rotation and can blend into and out of a forced spin. Technique gives each driving routine a
 * start/update/end lifecycle in which update and end start the routine lazily. Its subclasses read
 * and write shared CarInGarage state every frame, such as DriveSpeed, SteeringAngle,
 * RotationOffset and IsDamageReactionEnable. WheelSpinStart runs a rev-up, spin, accelerate and
 * decelerate sequence, NormalMove accelerates while steering toward EnemyDestination, and
 * SteerOnIdle only turns the steering toward it.
 */
using System;
namespace app {
    public partial class CarInGarage : DoomsBehavior {
        private partial class StateTag {
            /// <summary>
            /// Each state tag is the via.str.makeHash of its own name, so state checks compare
            /// these uint values rather than strings.
            /// </summary>
            public static readonly uint PlayerStartEngine = via.str.makeHash("PlayerStartEngine");
            public static readonly uint RestartPlayerDriving = via.str.makeHash("RestartPlayerDriving");
            public static readonly uint PlayerDrive = via.str.makeHash("PlayerDrive");
            public static readonly uint WaitEnemyGetPlayerOut = via.str.makeHash("WaitEnemyGetPlayerOut");
            public static readonly uint EnemyGetPlayerOut = via.str.makeHash("EnemyGetPlayerOut");
            public static readonly uint PlayerWaitInCar = via.str.makeHash("PlayerWaitInCar");
            public static readonly uint PlayerInOutCar = via.str.makeHash("PlayerInOutCar");
            public static readonly uint EnemyGetInto = via.str.makeHash("EnemyGetInto");
            public static readonly uint EnemyHit = via.str.makeHash("EnemyHit");
            public static readonly uint SignOfEnemyHijack = via.str.makeHash("SignOfEnemyHijack");
            public static readonly uint SoundFromRoof = via.str.makeHash("SoundFromRoof");
            public static readonly uint EnemyHijack = via.str.makeHash("EnemyHijack");
            public static readonly uint CrashOnEnemyDrive = via.str.makeHash("CrashOnEnemyDrive");
            public static readonly uint CrashOnHijack = via.str.makeHash("CrashOnHijack");
            public static readonly uint EnemyGetOutAfterHijack = via.str.makeHash("EnemyGetOutAfterHijack");
            public static readonly uint EnemyRideCar = via.str.makeHash("EnemyRideCar");
        }
        /// <summary>
        /// Motion tags are hashed the same way as the state tags; PlayerDrive and EnemyGetInto hash
        /// the same text as the state tags of the same name, so they hold equal values.
        /// </summary>
        private class MotionTag {
            public static readonly uint PlayerDrive = via.str.makeHash("PlayerDrive");
            public static readonly uint PlayerHitEnemy = via.str.makeHash("PlayerHitEnemy");
            public static readonly uint EnemyGetInto = via.str.makeHash("EnemyGetInto");
            public static readonly uint DestroyRigidBody = via.str.makeHash("DestroyRigidBody");
            public static readonly uint EscapeFromProhibitArea = via.str.makeHash("EscapeFromProhibitArea");
        }
        /// <summary>
        /// Plain string state names, unlike the hashed StateTag values; WaitEnemyGetPlayerOut,
        /// EnemyHit and EnemyGetInto appear in both sets with the same text.
        /// </summary>
        private class StateName {
            public static readonly System.String WaitPlayerGetInto = "WaitPlayerGetInto";
            public static readonly System.String WaitEnemyGetPlayerOut = "WaitEnemyGetPlayerOut";
            public static readonly System.String EnemyHit = "EnemyHit";
            public static readonly System.String EnemyGetInto = "EnemyGetInto";
            public static readonly System.String EnemyCrash = "EnemyCrash";
            public static readonly System.String EnemyCrashWithPlayerOnHood = "EnemyCrashWithPlayerOnHood";
            public static readonly System.String AfterExplosion = "AfterExplosion";
        }
        /// <summary>
        /// Names of the enemy steering-hand states; the techniques pick Front2Left or Front2Right
        /// from the sign of the steering angle when they start turning, and pick Left2Front or
        /// Right2Front when returning to centre.
        /// </summary>
        private class EnemyHandleStateName {
            public static readonly System.String Left2Front = "Left2Front";
            public static readonly System.String Right2Front = "Right2Front";
            public static readonly System.String Front2Left = "Front2Left";
            public static readonly System.String Front2Right = "Front2Right";
            public static readonly System.String Left2Right = "Left2Right";
            public static readonly System.String Right2Left = "Right2Left";
        }
        /// <summary>
        /// JointHash builds SubRoot and Body from these strings, so the string and hashed forms of
        /// those two joints stay in step if a name changes here.
        /// </summary>
        private class JointName {
            public static readonly System.String SubRoot = "_00";
            public static readonly System.String Body = "_020";
        }
        /// <summary>
        /// WheelController.setup takes two of the wheel hashes to look up its joints, so a wrong
        /// hash here leaves that controller without joints and its update does nothing.
        /// </summary>
        private class JointHash {
            public static readonly uint SubRoot = via.str.makeHash(CarInGarage.JointName.SubRoot);
            public static readonly uint LeftDoor = via.str.makeHash("_01");
            public static readonly uint RightDoor = via.str.makeHash("_02");
            public static readonly uint Body = via.str.makeHash(CarInGarage.JointName.Body);
            public static readonly uint Handle = via.str.makeHash("_03");
            public static readonly uint WheelFrontLeft = via.str.makeHash("_030");
            public static readonly uint WheelFrontRight = via.str.makeHash("_031");
            public static readonly uint WheelRearLeft = via.str.makeHash("_032");
            public static readonly uint WheelRearRight = via.str.makeHash("_033");
            public static readonly uint SpeedMeter = via.str.makeHash("_73");
        }
        /// <summary>
        /// Motion layer indices kept as uint constants; Roof and Door are separate layers with the
        /// values 1 and 2.
        /// </summary>
        private class MotionLayer {
            public static readonly uint Roof = 1u;
            public static readonly uint Door = 2u;
        }
        private class MotionFsmStateName {
            public static readonly System.String FirstExplosion = "FirstExplosion";
            public static readonly System.String SecondExplosion = "SecondExplosion";
            public static readonly System.String BreakRoofLoop = "BreakRoofLoop";
            public static readonly System.String BreakRoofAndDoorLoop = "BreakRoofAndDoorLoop";
            public static readonly System.String OpenDoorOnEnemyCrash = "OpenDoorOnEnemyCrash";
        }
        /// <summary>
        /// Event names all carry the same InteractAction_ prefix.
        /// </summary>
        private class EventName {
            public static readonly System.String PlayerHit = "InteractAction_PlayerHit";
            public static readonly System.String PlayerHitEnd = "InteractAction_PlayerHitEnd";
            public static readonly System.String Explosion = "InteractAction_Explosion";
            public static readonly System.String ExplosionBack = "InteractAction_ExplosionBack";
            public static readonly System.String PlayerRideHood = "InteractAction_PlayerRideHood";
            public static readonly System.String EnemyDriveWithPlayerOnHood = "InteractAction_EnemyDriveWithPlayerOnHood";
            public static readonly System.String EnemyCrash = "InteractAction_EnemyCrash";
            public static readonly System.String EnemyHijack = "InteractAction_EnemyHijack";
            public static readonly System.String EnemyGetOutAfterHijack = "InteractAction_EnemyGetOutAfterHijack";
            /// <summary>
            /// The constant name and the string differ here: the event sent is
            /// InteractAction_PlayerAndEnemyCrash.
            /// </summary>
            public static readonly System.String CrashOnHijack = "InteractAction_PlayerAndEnemyCrash";
            public static readonly System.String PlayerGetUp = "InteractAction_PlayerGetUp";
        }
        /// <summary>
        /// Hashed name of an FSM variable, built with via.str.makeHash like the tag classes.
        /// </summary>
        private class FsmVariables {
            public static readonly uint bHitEnd = via.str.makeHash("bHitEnd");
        }
        private class GlobalVariables {
            public static readonly System.String c03_1_JackDissapearInGarage = "c03_1_JackDissapearInGarage";
            public static readonly System.String c03_1_JackStartCrash = "c03_1_JackStartCrash";
            public static readonly System.String c03_1_JackGetPlayerOut = "c03_1_JackGetPlayerOut";
            public static readonly System.String c03_1_PlayerStartEngine = "c03_1_PlayerStartEngine";
            public static readonly System.String c03_1_SmokeInGarage = "c03_1_SmokeInGarage";
            public static readonly System.String c03_1_GearDrive = "c03_1_GearDrive";
            public static readonly System.String c03_1_ChangeGear = "c03_1_ChangeGear";
            public static readonly System.String c03_1_BreakShelfInGarage = "c03_1_BreakShelfInGarage";
            public static readonly System.String c03_1_StartAccidentInGarage = "c03_1_StartAccidentInGarage";
        }
        /// <summary>
        /// Each effect is addressed by the pair of numbers given to EffectID; WheelSpinStart
        /// requests WheelSpinBack through ObjectEffectManager.requestEffect during its rev-up.
        /// </summary>
        private class CarEffect {
            public static readonly EffectID Explosion = new EffectID(0u, 0u);
            public static readonly EffectID Fire = new EffectID(0u, 1u);
            public static readonly EffectID Crash = new EffectID(0u, 2u);
            public static readonly EffectID LeakOil = new EffectID(0u, 3u);
            public static readonly EffectID FireAfterExplosion = new EffectID(0u, 4u);
            public static readonly EffectID WheelSpinFront = new EffectID(0u, 5u);
            public static readonly EffectID WheelSpinBack = new EffectID(0u, 6u);
            public static readonly EffectID SecondExplosion = new EffectID(0u, 7u);
            public static readonly EffectID LeftHeadLight = new EffectID(1u, 0u);
            public static readonly EffectID RightHeadLight = new EffectID(1u, 1u);
            public static readonly EffectID BlowoutFrontRight = new EffectID(3u, 1u);
            public static readonly EffectID BlowoutFrontLeft = new EffectID(3u, 0u);
            public static readonly EffectID BlowoutRearRight = new EffectID(3u, 3u);
            public static readonly EffectID BlowoutRearLeft = new EffectID(3u, 2u);
        }
        /// <summary>
        /// Effect IDs used on the enemy rather than on the car, built the same way as CarEffect.
        /// </summary>
        private class EnemyEffect {
            public static readonly EffectID Fire = new EffectID(2u, 0u);
            public static readonly EffectID Vanish = new EffectID(2u, 1u);
        }
        /// <summary>
        /// Fixed offsets, one vec3 per window position.
        /// </summary>
        private class OffsetBreakWindowSound {
            public static readonly via.vec3 Front = new via.vec3(0f, 1.15f, 0.5f);
            public static readonly via.vec3 Rear = new via.vec3(0f, 1.17f, -1.5f);
            public static readonly via.vec3 RearLeft = new via.vec3(0.75f, 1.15f, -0.7f);
            public static readonly via.vec3 RearRight = new via.vec3(-0.75f, 1.15f, -0.7f);
            public static readonly via.vec3 FrontLeft = new via.vec3(-0.1f, 0.5f, -0.8f);
            public static readonly via.vec3 FrontRight = new via.vec3(0.1f, 0.5f, -0.8f);
        }
        /// <summary>
        /// The DynamicDisplayNameAttribute names the dispName property, which returns the Target
        /// enum as text.
        /// </summary>
        [via.attribute.DynamicDisplayNameAttribute("dispName")]
        private class WindowSetting {
            public via.GameObjectRef WindowObj;
            [via.attribute.IgnoreDataMemberAttribute]
            [via.attribute.BrowsableAttribute(false)]
            public string dispName {
                // IgnoreDataMemberAttribute and BrowsableAttribute(false) mark this label as
                // computed, so only WindowObj, Target and IsParent hold setting data.
                get { return this.Target.ToString(); }
            }
            public Window Target = Window.Front;
            public bool IsParent = true;
        }
        /// <summary>
        /// Editor-tuned values with defaults; SouthCenter and NorthCenter differ only in z (-3 and
        /// 1.7), so the default range runs 4.7 units along z.
        /// </summary>
        private class DonutSetting {
            [via.attribute.ManipulatorInspectBtnAttribute]
            [via.attribute.DescriptionAttribute("ドーナツターンの中心の範囲始点")]
            public via.vec3 SouthCenter = new via.vec3(36f, -1.8361f, -3f);

            [via.attribute.ManipulatorInspectBtnAttribute]
            [via.attribute.DescriptionAttribute("ドーナツターンの中心の範囲終点")]
            public via.vec3 NorthCenter = new via.vec3(36f, -1.8361f, 1.7f);

            [via.attribute.DescriptionAttribute("中心への補正が最大となるずれ具合")]
            public Single DistanceForMaxAdjustSpeed = 30f;

            [via.attribute.DescriptionAttribute("距離による中心への最大補正速度")]
            public Single MaxAdjustSpeedByDist = 1f;

            [via.attribute.DescriptionAttribute("移動速度による中心への最大補正速度")]
            public Single MaxAdjustSpeedBySpeed = 2f;

            [via.attribute.DescriptionAttribute("ドーナツターン終了時の向きの加算量")]
            public Single AddFinalRotation = 10f;
        }
        /// <summary>
        /// One circular area given by a centre and a radius, with the default centre at the origin
        /// and the default radius at 1; IsNorth marks which side the area belongs to.
        /// </summary>
        private class AreaProhibitCrash {
            [via.attribute.DescriptionAttribute("北側のエリアか")]
            public bool IsNorth;

            [via.attribute.ManipulatorInspectBtnAttribute]
            [via.attribute.DescriptionAttribute("壁激突禁止エリアの中心")]
            public via.vec3 Center = via.vec3.Zero;

            [via.attribute.DescriptionAttribute("壁激突禁止エリアの半径")]
            public Single Radius = 1f;
        }
        /// <summary>
        /// Drives a pair of wheel joints from the distance travelled each frame, and can blend into
        /// and out of a forced spin whose speed does not depend on that distance.
        /// </summary>
        private class WheelController {
            private via.Joint LeftWheel;
            private via.Joint RightWheel;
            /// <summary>
            /// Degrees per metre of travel: 360 divided by the wheel circumference; for a radius of
            /// 0.5 the circumference is about 3.14 m, giving about 114.6 degrees per metre.
            /// </summary>
            private Single RotationPerMeter = 360f / (via.math.PI2 * CarInGarage.WheelRadius);
            private Single FrontReverseRot;
            private Single LeftRightRot;
            private bool IsSpin;
            private Single RotationSpeedOnSpinStart;
            private Single RotationSpeedOnSpin;
            private Single TargetRotationSpeedOnSpin;
            private TinyTimer SpinTimer = new TinyTimer();
            /// <summary>
            /// The empty default handler means Invoke in startSpin and endSpin has a target even
            /// when nothing has subscribed.
            /// </summary>
            public event System.Action<System.Boolean> OnWheelSpinChange = (System.Boolean temp) => { };
            /// <summary>
            /// Must run before update or the tire checks; if either hash finds no joint, update
            /// returns at once and that side's tire check returns false.
            /// </summary>
            public void setup(via.Transform trans, uint leftWheelHash, uint rightWheelHash) {
                this.LeftWheel = trans.getJointByHash(leftWheelHash);
                this.RightWheel = trans.getJointByHash(rightWheelHash);
            }
            /// <summary>
            /// moveValue is the distance moved this frame and rotValue the left/right angle in
            /// degrees; the spin angle accumulates in FrontReverseRot across calls.
            /// </summary>
            public void update(Single moveValue, Single rotValue) {
                if (this.LeftWheel == null || this.RightWheel == null) {
                    return;
                }
                // Converts this frame's travel into degrees of wheel roll.
                Single moveRotation = moveValue * this.RotationPerMeter;
                this.SpinTimer.update();
                // While spinning, the spin speed eases from the speed captured when the spin began
                // to the target over the SpinTimer duration, independent of actual travel.
                if (this.IsSpin) {
                    this.RotationSpeedOnSpin = via.math.lerp(this.RotationSpeedOnSpinStart, this.TargetRotationSpeedOnSpin, this.SpinTimer.timerRatio);
                    this.FrontReverseRot += this.RotationSpeedOnSpin * via.Application.ElapsedSecond;
                } else {
                    // Degrees per second implied by actual travel.
                    Single moveRotationSpeed = moveRotation / via.Application.ElapsedSecond;
                    // After an endSpin, the speed eases from the last spin speed back to the
                    // travel speed until SpinTimer is over. This value is refreshed every non-spin
                    // frame, so the next startSpin begins its blend from the current rolling
                    // speed.
                    if (this.SpinTimer.isOver) {
                        this.RotationSpeedOnSpinStart = moveRotationSpeed;
                    } else {
                        this.RotationSpeedOnSpinStart = via.math.lerp(this.RotationSpeedOnSpin, moveRotationSpeed, this.SpinTimer.timerRatio);
                    }
                    this.FrontReverseRot += this.RotationSpeedOnSpinStart * via.Application.ElapsedSecond;
                }
                // Unlike the spin angle, the left/right angle is set outright each frame rather
                // than accumulated.
                this.LeftRightRot = rotValue;
                // Both wheels get the same local rotation, with roll from the accumulated spin
                // angle and pitch from rotValue.
                via.Quaternion wheelRotation = via.quaternion.makeRotationRollPitchYaw(via.math.deg2rad(this.FrontReverseRot), via.math.deg2rad(this.LeftRightRot), 0f);
                this.LeftWheel.LocalRotation = wheelRotation;
                this.RightWheel.LocalRotation = wheelRotation;
            }
            /// <summary>
            /// Stays true after endSpin until the blend back to rolling speed has run out.
            /// </summary>
            public System.Boolean isSpinning {
                get {
                    return this.IsSpin || (this.SpinTimer.isOver == false);
                }
            }
            /// <summary>
            /// The SpinTimer restarts counting up to sec, and update eases toward rotationSpeed
            /// over that time; listeners are told true.
            /// </summary>
            public void startSpin(Single rotationSpeed, Single sec) {
                this.IsSpin = true;
                this.TargetRotationSpeedOnSpin = rotationSpeed;
                this.SpinTimer.set(sec, false, TinyTimer.Mode.Up);
                this.OnWheelSpinChange.Invoke(true);
            }
            /// <summary>
            /// Restarts SpinTimer so update eases back to rolling speed over sec; passing 0 gives
            /// an immediate end.
            /// </summary>
            public void endSpin(Single sec) {
                this.IsSpin = false;
                this.SpinTimer.set(sec, false, TinyTimer.Mode.Up);
                this.OnWheelSpinChange.Invoke(false);
            }
            /// <summary>
            /// Returns true when the position lies at or outside InnerWheelRadiusSq from the left
            /// wheel joint, measured in that joint's local y-z plane; with no joint it returns
            /// false.
            /// </summary>
            public System.Boolean checkLeftTire(via.vec3 position) {
                if (this.LeftWheel != null) {
                    // Brings the world position into the wheel joint's local space so the radius
                    // test follows the wheel's current rotation.
                    via.vec3 localPosition = MathEx.multiply(MathEx.inverse(this.LeftWheel.WorldMatrix), position);
                    // Dropping local x means only the distance in the y-z plane counts. For
                    // example, local (0.2, 0.3, 0.4) becomes (0, 0.3, 0.4) with lengthSq 0.25,
                    // which passes if InnerWheelRadiusSq is 0.09.
                    localPosition.x = 0f;
                    if (InnerWheelRadiusSq <= MathEx.lengthSq(localPosition)) {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Same test as checkLeftTire, made against the right wheel joint.
            /// </summary>
            public System.Boolean checkRightTire(via.vec3 position) {
                if (this.RightWheel != null) {
                    via.vec3 localPosition = MathEx.multiply(MathEx.inverse(this.RightWheel.WorldMatrix), position);
                    localPosition.x = 0f;
                    if (InnerWheelRadiusSq <= MathEx.lengthSq(localPosition)) {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// A behaviour whose fields include serialized drive speed, steering angle and body roll
        /// values, plus its own front and rear WheelController instances.
        /// </summary>
        public class WheelTest : via.Behavior {
            [via.attribute.DataMemberAttribute]
            private Single DriveSpeed;
            private via.vec3 MoveVec;
            [via.attribute.DataMemberAttribute]
            private Single SteeringAngle;
            [via.attribute.DataMemberAttribute]
            private Single RollRate = 0.04f;
            [via.attribute.DataMemberAttribute]
            private Single MaxBodyRoll = 2f;
            private Single WheelBase;
            private Single CurrentBodyRoll;
            private app.CarInGarage.WheelController FrontWheels = new app.CarInGarage.WheelController();
            private app.CarInGarage.WheelController RearWheels = new app.CarInGarage.WheelController();
            private TinyTimer Timer = new TinyTimer();
            private via.Joint WheelFrontLeft;
            private via.Joint WheelFrontRight;
            private via.Joint Body;
            private via.Quaternion BodyLocalRot = via.Quaternion.Identity;
        }
        /// <summary>
        /// Base lifecycle for driving routines. setOwner must be called first, because every hook
        /// reads Car and CarObj.
        /// </summary>
        private class Technique {
            private bool IsStarted;
            public bool isFinished {
                get;
                protected set;
            }
            protected via.GameObject CarObj;
            protected CarInGarage Car;
            /// <summary>
            /// True when the enemy has taken damage or any wheel blowout has been triggered.
            /// </summary>
            public bool isEnemyDamageTrigger {
                get {
                    return (Car.EnemyDamage.hasDamage || Car.IsTriggerAnyWheelBlownOut);
                }
            }
            public void setOwner(via.GameObject carObj, CarInGarage car) {
                this.CarObj = carObj;
                this.Car = car;
            }
            /// <summary>
            /// Clears isFinished, so a restarted technique runs again even if it finished earlier.
            /// </summary>
            public void start() {
                this.IsStarted = true;
                this.isFinished = false;
                this.onStart();
            }
            /// <summary>
            /// Starts lazily, so callers can call update without calling start first.
            /// </summary>
            public void update() {
                if (this.IsStarted == false) {
                    this.start();
                }
                this.onUpdate();
            }
            /// <summary>
            /// End also starts if needed, so onEnd always runs after an onStart. IsStarted is
            /// cleared afterwards, so the next update runs onStart again.
            /// </summary>
            public void end() {
                if (this.IsStarted == false) {
                    this.start();
                }
                this.onEnd();
                this.IsStarted = false;
            }
            protected virtual void onStart() {
            }
            protected virtual void onUpdate() {
            }
            protected virtual void onEnd() {
            }
        }
        /// <summary>
        /// Runs a rev-up, an idle wheel spin, then acceleration while the car turns toward
        /// EnemyDestination. Once the heading falls inside a counter angle, it decelerates while
        /// following until speed drops below MinDriveSpeedForChangeSteering.
        /// </summary>
        private class WheelSpinStart : Technique {
            private TinyTimer RevUpTimer = new TinyTimer();
            private TinyTimer IdleSpinTimer = new TinyTimer();
            private ObjectEffectManager ObjEffMgr;
            private CreatedEffectContainer SpinEffect;
            private Routine CurrentRoutine;
            private System.Collections.Generic.List<History> SpeedHistory = new System.Collections.Generic.List<History>();
            private Single TargetSteeringAngle;
            private Single SteeringSpeed;
            /// <summary>
            /// IsFirstCounter selects between AccelOnWheelSpinStart and AccelFromEnemy in the Accel
            /// routine; IsIgnoreDamage stops onEnd from cutting the spin and sound a second time.
            /// </summary>
            private bool IsFirstCounter;
            private bool IsIgnoreDamage;
            /// <summary>
            /// Steers toward the opposite full lock within 0.25 s: a steering angle of 0 or more
            /// targets -MaxSteeringAngle, a negative angle targets +MaxSteeringAngle.
            /// </summary>
            private void setupDamaged() {
                Single targetAngle = this.Car.MaxSteeringAngle;
                if (this.Car.SteeringAngle >= 0f) {
                    targetAngle = -targetAngle;
                }
                this.setTargetSteeringAngle(targetAngle, 0.25f);
                this.IsIgnoreDamage = true;
                // Ends the spin with the normal fade time and sets IsIgnoreDamage, so a later
                // onEnd does not stop them again at 0 s.
                this.Car.RearWheels.endSpin(this.Car.SecUntilEndWheelSpin);
                this.Car.clearForceEngineSound(this.Car.SecUntilEndWheelSpin);
                this.CurrentRoutine = Routine.Damaged;
            }
            /// <summary>
            /// Always turns off damage reaction, stops the spin effect and stops tracking the
            /// player, whichever routine was running.
            /// </summary>
            protected override void onEnd() {
                base.onEnd();
                this.Car.IsDamageReactionEnable = false;
                if (this.SpinEffect != null) {
                    this.SpinEffect.finishAll();
                }
                this.SpinEffect = null;
                this.Car.IsUpdateDestinationToPlayer = false;
                // Only an early end takes this path, because the normal finish paths and
                // setupDamaged already ended the spin with a fade. Here the spin and forced engine
                // sound stop at once.
                if (!this.isFinished && !this.IsIgnoreDamage) {
                    this.Car.RearWheels.endSpin(0f);
                    this.Car.clearForceEngineSound(0f);
                }
            }
            /// <summary>
            /// Steering eases toward its target every frame, before the current routine's speed
            /// logic runs.
            /// </summary>
            protected override void onUpdate() {
                base.onUpdate();
                this.updateSteeringAngle();
                switch (this.CurrentRoutine) {
                case Routine.RevUp:
                    // When the random rev-up time expires, the rear spin effect starts and the
                    // rear wheels blend up to WheelRotSpeedOnSpin over SecUntilWheelSpin.
                    if (this.RevUpTimer.checkUpdate(false)) {
                        if (this.ObjEffMgr != null) {
                            this.SpinEffect = this.ObjEffMgr.requestEffect(CarInGarage.CarEffect.WheelSpinBack);
                        }
                        this.Car.RearWheels.startSpin(this.Car.WheelRotSpeedOnSpin, this.Car.SecUntilWheelSpin);
                        this.CurrentRoutine = Routine.IdleSpin;
                    }
                    break;
                case Routine.IdleSpin:
                    // IdleSpinTimer is only checked in this branch; when it reports expiry, the
                    // sound is triggered and acceleration begins.
                    if (this.IdleSpinTimer.checkUpdate(false)) {
                        this.Car.Wwise.trigger(1532696856u);
                        this.CurrentRoutine = Routine.Accel;
                    }
                    break;
                // Keeps smoke on while accelerating, and arms damage reaction once speed reaches
                // SpeedDamageReactionEnableOnDrift.
                case Routine.Accel: {
                    this.Car.setSmoke(true);
                    if (this.Car.DriveSpeed >= this.Car.SpeedDamageReactionEnableOnDrift) {
                        this.Car.IsDamageReactionEnable = true;
                    }
                    if (this.IsFirstCounter) {
                        this.Car.DriveSpeed += this.Car.AccelOnWheelSpinStart * via.Application.ElapsedSecond;
                    } else {
                        this.Car.DriveSpeed += this.Car.AccelFromEnemy * via.Application.ElapsedSecond;
                    }
                    // Caps speed at MaxDriveSpeedForChangeSteering.
                    if (this.Car.DriveSpeed > this.Car.MaxDriveSpeedForChangeSteering) {
                        this.Car.DriveSpeed = this.Car.MaxDriveSpeedForChangeSteering;
                    }
                    Single diffAngle = this.calcDiffAngle(this.Car.EnemyDestination);
                    // The counter angle scales with DriftRotationSpeed; for example, a factor of
                    // 0.2 and a drift speed of 90 give 18 degrees.
                    Single counterAngle = this.Car.DiffAnglePerDriftRotSpeedForStartCounter * this.Car.DriftRotationSpeed;
                    // Passes only when diffAngle has the same sign as counterAngle and a smaller
                    // size. With counterAngle 18, a diffAngle of 10 passes, while 25 or -10 do
                    // not, and a counterAngle of 0 never passes.
                    if ((diffAngle > 0f && diffAngle < counterAngle) || (diffAngle < 0f && diffAngle > counterAngle)) {
                        this.Car.IsDamageReactionEnable = true;
                        this.CurrentRoutine = Routine.DecelAndFollow;
                        // A negative steering angle plays Right2Front; zero or positive plays
                        // Left2Front.
                        if (-this.Car.SteeringAngle > 0f) {
                            this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Right2Front);
                        } else {
                            this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Left2Front);
                        }
                    }
                    break;
                }
                case Routine.Decel:
                    // Speed is floored at 0 and then raised to MinDriveSpeedForChangeSteering once
                    // it drops below that, so a finished spin always leaves the car at that
                    // minimum speed.
                    this.Car.DriveSpeed -= this.Car.DecelOnWheelSpinStart * via.Application.ElapsedSecond;
                    this.Car.DriveSpeed = via.math.max(0f, this.Car.DriveSpeed);
                    if (this.Car.DriveSpeed < this.Car.MinDriveSpeedForChangeSteering) {
                        this.Car.DriveSpeed = this.Car.MinDriveSpeedForChangeSteering;
                        this.Car.RearWheels.endSpin(this.Car.SecUntilEndWheelSpin);
                        this.Car.clearForceEngineSound(this.Car.SecUntilEndWheelSpin);
                        this.isFinished = true;
                    }
                    break;
                // Same deceleration and finish as Decel, while also nudging the steering toward
                // the destination.
                case Routine.DecelAndFollow: {
                    Single diffAngle = this.calcDiffAngle(this.Car.EnemyDestination);
                    // Within a 5 degree dead zone the steering is left alone; outside it, the
                    // steering moves AngleAdjustSteeringOnSpin degrees per second toward the
                    // destination and stays within the steering limits.
                    if (via.math.abs(diffAngle) > 5f) {
                        if (diffAngle > 0f) {
                            this.Car.SteeringAngle += this.Car.AngleAdjustSteeringOnSpin * via.Application.ElapsedSecond;
                        } else {
                            this.Car.SteeringAngle -= this.Car.AngleAdjustSteeringOnSpin * via.Application.ElapsedSecond;
                        }
                        this.Car.SteeringAngle = via.math.clamp(this.Car.SteeringAngle, -this.Car.MaxSteeringAngle, this.Car.MaxSteeringAngle);
                    }
                    this.Car.DriveSpeed -= this.Car.DecelOnWheelSpinStart * via.Application.ElapsedSecond;
                    this.Car.DriveSpeed = via.math.max(0f, this.Car.DriveSpeed);
                    if (this.Car.DriveSpeed < this.Car.MinDriveSpeedForChangeSteering) {
                        this.Car.DriveSpeed = this.Car.MinDriveSpeedForChangeSteering;
                        this.Car.RearWheels.endSpin(this.Car.SecUntilEndWheelSpin);
                        this.Car.clearForceEngineSound(this.Car.SecUntilEndWheelSpin);
                        this.isFinished = true;
                    }
                    break;
                }
                // Only accelerates, up to the usual cap; no exit from this routine is coded in
                // this method.
                case Routine.Damaged:
                    this.Car.DriveSpeed += this.Car.AccelOnWheelSpinStart * via.Application.ElapsedSecond;
                    if (this.Car.DriveSpeed > this.Car.MaxDriveSpeedForChangeSteering) {
                        this.Car.DriveSpeed = this.Car.MaxDriveSpeedForChangeSteering;
                    }
                    break;
                }
            }
            /// <summary>
            /// Stores a rate rather than a duration: going from 10 to -30 degrees in 0.25 s gives
            /// -160 degrees per second, applied by updateSteeringAngle.
            /// </summary>
            private void setTargetSteeringAngle(Single angle, Single sec) {
                this.TargetSteeringAngle = angle;
                this.SteeringSpeed = (this.TargetSteeringAngle - this.Car.SteeringAngle) / sec;
            }
            /// <summary>
            /// Resets all per-run state, so a restarted technique begins again at RevUp.
            /// </summary>
            protected override void onStart() {
                base.onStart();
                this.ObjEffMgr = this.CarObj.getComponent<ObjectEffectManager>();
                // The rev-up time is drawn from SecRevUpEngine using a random value, and the
                // forced engine sound is given the same time so it peaks as the spin starts.
                Single revUpSec = this.Car.SecRevUpEngine.calcRange(via.random.genF32());
                this.RevUpTimer.set(revUpSec, false, TinyTimer.Mode.Up);
                this.Car.setForceEngineSound(this.Car.EngineSoundValueForSpin, revUpSec);
                this.IdleSpinTimer.set(this.Car.SecIdleWheelSpin.calcRange(via.random.genF32()), false, TinyTimer.Mode.Up);
                this.Car.RotationSpeed = 0f;
                // Rotation stops and the pivot moves to RotationPointOffset, which calcDiffAngle
                // also uses for its measurement.
                this.Car.RotationOffset = CarInGarage.RotationPointOffset;
                this.Car.IsUpdateDestinationToPlayer = true;
                Single diffAngle = this.calcDiffAngle(this.Car.EnemyDestination);
                this.SpeedHistory.Clear();
                this.SpeedHistory.Add(new History(0f, 0f));
                this.SpeedHistory.Add(new History(0f, 0.25f));
                this.CurrentRoutine = Routine.RevUp;
                // The initial steering target is the heading error, held within the steering
                // limits and reached in 1 s; its sign picks the Front2Left or Front2Right hand
                // motion.
                Single steeringAngle = via.math.clamp(diffAngle, -this.Car.MaxSteeringAngle, this.Car.MaxSteeringAngle);
                this.setTargetSteeringAngle(steeringAngle, 1f);
                if (steeringAngle > 0f) {
                    this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Front2Left);
                } else {
                    this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Front2Right);
                }
                this.IsIgnoreDamage = false;
                this.IsFirstCounter = true;
                this.Car.DriftRotationSpeed = 0f;
            }
            /// <summary>
            /// Moves the steering by the stored rate and stops at the target, whichever way it is
            /// moving, so it never overshoots.
            /// </summary>
            private void updateSteeringAngle() {
                this.Car.SteeringAngle += this.SteeringSpeed * via.Application.ElapsedSecond;
                if (this.SteeringSpeed > 0f) {
                    this.Car.SteeringAngle = via.math.min(this.Car.SteeringAngle, this.TargetSteeringAngle);
                } else {
                    this.Car.SteeringAngle = via.math.max(this.Car.SteeringAngle, this.TargetSteeringAngle);
                }
            }
            /// <summary>
            /// Returns the signed horizontal angle in degrees, between -180 and 180, from the car's
            /// forward axis to the destination as seen from the rotation point. The sign is
            /// negative when the destination lies on the car's local negative x side.
            /// </summary>
            private Single calcDiffAngle(via.vec3 destination) {
                via.vec3 carForward = this.CarObj.Transform.AxisZ;
                carForward.y = 0f;
                // The vector is measured from the pivot point, not the car's origin, so it matches
                // where the car turns about.
                via.vec3 rotationPoint = MathEx.multiply(this.CarObj.Transform.WorldMatrix, CarInGarage.RotationPointOffset);
                via.vec3 toDestination = destination - rotationPoint;
                toDestination.y = 0f;
                Single diffAngle = via.math.rad2deg(MathEx.angle(carForward, toDestination));
                // MathEx.angle gives no sign, so the destination's local x side decides it; a
                // point straight to local +x gives +90.
                if (MathEx.multiplyNormal(MathEx.inverse(this.CarObj.Transform.WorldMatrix), toDestination).x < 0f) {
                    diffAngle = -diffAngle;
                }
                return diffAngle;
            }
            /// <summary>
            /// A speed paired with an elapsed time in seconds; onStart seeds the list with entries
            /// at 0 s and 0.25 s, both with speed 0.
            /// </summary>
            private class History {
                public Single Speed;
                public Single ElapsedSec;
                public History(Single speed, Single sec) {
                    this.Speed = speed;
                    this.ElapsedSec = sec;
                }
            }
            /// <summary>
            /// Order of the routines as set in onUpdate: RevUp, IdleSpin, Accel, DecelAndFollow;
            /// setupDamaged switches to Damaged.
            /// </summary>
            private enum Routine {
                RevUp = 0,
                IdleSpin = 1,
                Accel = 2,
                Decel = 3,
                DecelAndFollow = 4,
                Damaged = 5,
            }
        }
        /// <summary>
        /// Drives with constant Accel from the speed at start, and steers toward EnemyDestination.
        /// A positive Accel is forward; zero or negative is treated as reverse.
        /// </summary>
        private class NormalMove : Technique {
            private Single StartSpeed;
            private Single TotalAccelSec;
            private Single StartMaxAddAngle;
            private Single StartRotSpeed;
            private Single Accel;
            private Single StartSteering;
            private via.vec3 StartRotationOffset = via.vec3.Zero;
            private TinyTimer OffsetTimer = new TinyTimer();
            public NormalMove(Single accel) {
                this.Accel = accel;
            }
            /// <summary>
            /// Snapshots speed, steering, rotation offset, MaxAddAngle and rotation speed, so
            /// updateAngle can blend from them over SecReduceRotationOffset.
            /// </summary>
            protected override void onStart() {
                base.onStart();
                this.TotalAccelSec = 0f;
                this.StartSpeed = this.Car.DriveSpeed;
                this.StartSteering = this.Car.SteeringAngle;
                this.StartRotationOffset = this.Car.RotationOffset;
                this.StartMaxAddAngle = this.Car.MaxAddAngle;
                this.StartRotSpeed = this.Car.RotationSpeed;
                this.OffsetTimer.set(this.Car.SecReduceRotationOffset, false, TinyTimer.Mode.Up);
                this.Car.IsDamageReactionEnable = false;
                // Plays a start sound only when the move begins from rest, using a different cue
                // when the enemy is hijacking.
                if (MathEx.approximate(this.StartSpeed, 0f, 0.0001f)) {
                    if (this.Car.IsEnemyHijack) {
                        this.Car.Wwise.trigger(320901153u);
                    } else {
                        this.Car.Wwise.trigger(1532696856u);
                    }
                }
            }
            protected override void onUpdate() {
                base.onUpdate();
                this.TotalAccelSec += via.Application.ElapsedSecond;
                // Speed is Accel times t squared over 2, plus the start speed; with Accel 4 after
                // 1 s, 2 is added to StartSpeed.
                this.Car.DriveSpeed = this.TotalAccelSec * this.TotalAccelSec * this.Accel / 2f + this.StartSpeed;
                // Damage reaction is armed only when moving forward and fast enough; reversing
                // never arms it here.
                if (this.Accel > 0f && this.Car.DriveSpeed >= this.Car.SpeedDamageReactionEnableOnDrift) {
                    this.Car.IsDamageReactionEnable = true;
                }
                this.updateAngle();
            }
            protected override void onEnd() {
                base.onEnd();
                this.Car.IsDamageReactionEnable = false;
            }
            /// <summary>
            /// Does nothing once IsRotationEnable is false; this method itself clears the flag when
            /// the remaining angle fits in one frame's turn.
            /// </summary>
            private void updateAngle() {
                if (!this.Car.IsRotationEnable) {
                    return;
                }
                bool isForward = this.Accel > 0f;
                via.vec3 carForward = this.CarObj.Transform.AxisZ;
                carForward.y = 0f;
                this.OffsetTimer.update();
                // One timer ratio drives every blend here: the pivot offset fades to zero,
                // steering moves from StartSteering to the new angle, and the rotation speed moves
                // from StartRotSpeed.
                Single ratio = this.OffsetTimer.timerRatio;
                via.vec3 rotationOffset = this.StartRotationOffset * (1f - ratio);
                via.vec3 rotationPoint = MathEx.multiply(this.CarObj.Transform.WorldMatrix, rotationOffset);
                via.vec3 toDestination;
                // When reversing, the vector is flipped so the rear of the car is what lines up
                // with the destination.
                if (isForward) {
                    toDestination = this.Car.EnemyDestination - rotationPoint;
                } else {
                    toDestination = rotationPoint - this.Car.EnemyDestination;
                }
                toDestination.y = 0f;
                Single diffAngle = via.math.rad2deg(MathEx.angle(carForward, toDestination));
                // The turn for this frame grows with speed; it is negated when reversing and
                // stored as MaxAddAngle before any blending.
                Single addAngle = this.Car.rotationPerMove * this.Car.DriveSpeed * via.Application.ElapsedSecond;
                if (!isForward) {
                    addAngle = -addAngle;
                }
                this.Car.MaxAddAngle = addAngle;
                // A nonzero starting rotation speed is carried into the move and faded out, so the
                // turn rate does not jump when this technique starts.
                if (this.StartRotSpeed != 0f) {
                    addAngle = via.math.lerp(this.StartRotSpeed * via.Application.ElapsedSecond, addAngle, ratio);
                }
                via.vec3 localDirection = MathEx.multiplyNormal(MathEx.inverse(this.CarObj.Transform.WorldMatrix), toDestination);
                if (localDirection.x < 0f) {
                    diffAngle = -diffAngle;
                }
                // Steering is the signed heading error held within the steering limits, and is
                // mirrored when reversing because steering acts backwards then.
                Single steeringAngle = via.math.clamp(diffAngle, -this.Car.MaxSteeringAngle, this.Car.MaxSteeringAngle);
                if (!isForward) {
                    steeringAngle = -steeringAngle;
                }
                this.Car.SteeringAngle = via.math.lerp(this.StartSteering, steeringAngle, ratio);
                // Turning stops once the remaining angle is no bigger than this frame's turn, for
                // example 1.5 degrees left against a 2 degree step.
                if (!(via.math.abs(diffAngle) > via.math.abs(addAngle))) {
                    this.Car.IsRotationEnable = false;
                }
            }
        }
        /// <summary>
        /// Adds player tracking to NormalMove, with damage reaction armed from the start instead of
        /// at the speed threshold.
        /// </summary>
        private class NormalMoveWithAimPlayer : NormalMove {
            public NormalMoveWithAimPlayer(Single accel) : base(accel) {
            }
            /// <summary>
            /// Must run after base.onStart, which clears IsDamageReactionEnable.
            /// </summary>
            protected override void onStart() {
                base.onStart();
                this.Car.IsUpdateDestinationToPlayer = true;
                this.Car.IsDamageReactionEnable = true;
            }
            protected override void onUpdate() {
                base.onUpdate();
            }
            /// <summary>
            /// Clears tracking and damage reaction after NormalMove's own cleanup.
            /// </summary>
            protected override void onEnd() {
                base.onEnd();
                this.Car.IsUpdateDestinationToPlayer = false;
                this.Car.IsDamageReactionEnable = false;
            }
        }
        /// <summary>
        /// Turns only the steering, from its current angle toward the destination over
        /// SecSteeringOnIdle, then finishes without changing speed.
        /// </summary>
        private class SteerOnIdle : Technique {
            private TinyTimer Timer = new TinyTimer();
            private bool IsNextMoveFront;
            private Single StartSteeringAngle;
            /// <summary>
            /// isNextMoveFront decides whether the steering aims the front or the rear at the
            /// destination.
            /// </summary>
            public SteerOnIdle(bool isNextMoveFront) {
                this.IsNextMoveFront = isNextMoveFront;
            }
            protected override void onStart() {
                base.onStart();
                this.StartSteeringAngle = this.Car.SteeringAngle;
                this.Timer.set(this.Car.SecSteeringOnIdle, false, TinyTimer.Mode.Up);
                // No steering-hand motion is requested while the enemy is hijacking.
                if (!this.Car.IsEnemyHijack) {
                    if (this.Car.SteeringAngle > 0f) {
                        this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Front2Left);
                    } else {
                        this.Car.setEnemyHandling(CarInGarage.EnemyHandleStateName.Front2Right);
                    }
                }
            }
            protected override void onUpdate() {
                via.vec3 carForward = this.CarObj.Transform.AxisZ;
                carForward.y = 0f;
                via.vec3 toDestination;
                // Measured from the car's position rather than a rotation pivot, unlike the moving
                // techniques.
                if (this.IsNextMoveFront) {
                    toDestination = this.Car.EnemyDestination - this.CarObj.Transform.Position;
                } else {
                    toDestination = this.CarObj.Transform.Position - this.Car.EnemyDestination;
                }
                toDestination.y = 0f;
                Single diffAngle = via.math.rad2deg(MathEx.angle(carForward, toDestination));
                via.vec3 localDirection = MathEx.multiplyNormal(MathEx.inverse(this.CarObj.Transform.WorldMatrix), toDestination);
                if (localDirection.x < 0f) {
                    diffAngle = -diffAngle;
                }
                Single steeringAngle = via.math.clamp(diffAngle, -this.Car.MaxSteeringAngle, this.Car.MaxSteeringAngle);
                // The angle is mirrored for a reverse move, as in NormalMove.
                if (!this.IsNextMoveFront) {
                    steeringAngle = -steeringAngle;
                }
                this.Timer.update();
                // The steering target is recomputed each frame, so the blend follows a moving
                // destination until the timer runs out.
                this.Car.SteeringAngle = via.math.lerp(this.StartSteeringAngle, steeringAngle, this.Timer.timerRatio);
                if (this.Timer.isOver) {
                    this.isFinished = true;
                }
            }
        }
    }
}
