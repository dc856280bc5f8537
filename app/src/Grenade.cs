/*
 * A projectile that flies on a gravity arc, explodes on impact and, for some bullet types, leaves
 * a lingering area on flat ground below the blast. setup chooses the residual flag and explosion
 * sound from the bullet type, and activate stores the launch pose and enters Move. Each doUpdate
 * advances a small state machine from Move to Explosion, then Residual, and finally Sleep. Each
 * active state registers named request sets, and while moving it also asks Havok for a ray along
 * the segment flown this frame. doLateUpdate deactivates the object once Sleep is reached, which
 * resets the timer and state for the next launch.
 */
using via;
using app.Havok;
using app.Collision;

namespace app
{
    [via.attribute.UpdateOrderAttribute(-80)]
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public sealed class Grenade : BulletBase
    {
        /// <summary>
        /// States of the per-frame switch in doUpdate; states with no case there do nothing until
        /// doLateUpdate sees Sleep.
        /// </summary>
        private enum UpdateRno
        {
            Wait,
            Move,
            Explosion,
            Residual,
            Sleep,
        }

        private const string AttackToWeaponName = "AttackToWeapon";
        private const string ImpactName = "Impact";
        private const string ExplosionToEnemyName = "ExplosionToEnemy";
        private const string ExplosionToPlayerName = "ExplosionToPlayer";
        private const string ResidualName = "Residual";
        private const float ShotSpeed = 20.0f;
        /// <summary>
        /// While moving, the grenade stays hidden until this many seconds have passed since launch.
        /// </summary>
        private const float HideSec = 0.030f;
        /// <summary>
        /// Flight ends after this many seconds; the grenade then goes to Sleep without exploding.
        /// </summary>
        private const float MoveSec = 5.000f;
        private const float ResidualSec = 3.000f;
        /// <summary>
        /// The residual ground ray starts this margin above the blast point and runs distance plus
        /// twice the margin (2.2), so it finds ground down to 2.1 below the blast.
        /// </summary>
        private const float ResidualCheckDistance = 2.000f;
        private const float ResidualCheckMargin = 0.1f;

        private static readonly EffectID SmokeEffectID = new EffectID(0, 0);
        /// <summary>
        /// Half of standard gravity, so the Y acceleration is -4.9 per second squared.
        /// </summary>
        private static readonly via.vec3 Gravity = new via.vec3(0.00f, -9.80f * 0.5f, 0.0f);
        private static readonly via.vec3 ResidualCheckDirection = -via.vec3.AxisY;

        private ObjectEffectManager ObjectEffectManager = null;
        private WwiseContainerApp WwiseContainer = null;
        private bool IsResidual = false;
        private uint ExplosionSETriggerID = 0;

        private PlayerUtil.LoopEffectController Smoke = null;
        private via.vec3 ShotPosition = via.vec3.Zero;
        /// <summary>
        /// Default forward velocity of 20 along Z; activate replaces it with the launch direction.
        /// </summary>
        private via.vec3 ShotVelocity = via.vec3.AxisZ * ShotSpeed;
        private via.vec3 PrevVelocity = via.vec3.Zero;
        private via.vec3 PrevPosition = via.vec3.Zero;
        private UpdateRno Rno = UpdateRno.Sleep;
        private float ElapsedTimer = 0.0f;
        private CollisionSystem.HitResult ResidualHitResult = new CollisionSystem.HitResult();

        //--------------------------------.
        // 標準機能.

        protected override void doAwake()
        {
            base.doAwake();
            gatherComponents();
            // Built after gatherComponents, because the controller needs the effect manager that
            // call fetches.
            Smoke = new PlayerUtil.LoopEffectController(ObjectEffectManager,SmokeEffectID);
            // Leaves the object inactive and in Sleep until activate is called.
            deactivate();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            if (isActive == false) {
                return;
            }
            Smoke.update();
            switch (Rno) {
                //-----------------.
            case UpdateRno.Move:
                // On timeout it goes straight to Sleep, with no explosion and no smoke shutdown in
                // this branch.
                if (MoveSec <= ElapsedTimer) {
                    Rno = UpdateRno.Sleep;
                    break;
                }
                via.vec3 hitpos = GameObject.Transform.Position;
                // checkHit takes the current position by ref, and the hit branch uses that value
                // as the impact point.
                if (checkHit(ref hitpos)) {
                    // Pulls the grenade back 0.05 against its last flight direction so the blast
                    // sits just in front of the surface it hit.
                    GameObject.Transform.Position = hitpos - (MathEx.normalizeFast(PrevVelocity) * 0.05f);
                    GameObject.DrawSelf = false;
                    setBulletHitNum(-1);
                    // Registered once, on the frame of impact; the Explosion state then decides on
                    // the residual the next frame.
                    registerRequestSet(new string[] { ExplosionToEnemyName, ExplosionToPlayerName });
                    callSE(ExplosionSETriggerID);
                    Smoke.deactivate();
                    Rno = UpdateRno.Explosion;
                    break;
                }
                // Closed-form ballistic step from the launch point: p = p0 + v0 t + ½ g t². At t =
                // 1 s the grenade has fallen 2.45 below its straight-line path, and because each
                // frame starts from the launch point, errors do not add up.
                via.vec3 acceleration = Gravity * ElapsedTimer;
                via.vec3 position     = ShotPosition + (ShotVelocity * ElapsedTimer) + (acceleration * ElapsedTimer * 0.5f);
                via.vec3 velocity     = ShotVelocity + acceleration;
                // Saved before the move so requestHavokCastRay covers exactly the segment flown
                // this frame.
                PrevPosition = (GameObject.Transform.Position);
                GameObject.Transform.Position = position;
                // Turns the model's Z axis to follow the current velocity, so the grenade noses
                // over along the arc.
                GameObject.Transform.Rotation =
                    via.quaternion.makeRotationArc(
                        via.vec3.AxisZ,
                        MathEx.normalizeFast(velocity)
                    );
                // Kept so the impact branch can step back along the latest flight direction.
                PrevVelocity = (velocity);
                GameObject.DrawSelf = HideSec <= ElapsedTimer;
                registerRequestSet(new string[] { ImpactName, AttackToWeaponName });
                requestHavokCastRay();
                break;
                //-----------------.
            case UpdateRno.Explosion:
                // Bullet types without a residual stop after the single explosion frame.
                if (IsResidual == false) {
                    Rno = UpdateRno.Sleep;
                    break;
                }
                // Casts straight down from just above the blast point to look for terrain under
                // it.
                if (CollisionSystem.Instance.castRay(
                    start: (GameObject.Transform.Position - (ResidualCheckDirection * ResidualCheckMargin)),
                    dir: ResidualCheckDirection,
                    distance: (ResidualCheckDistance + (ResidualCheckMargin * 2.0f)),
                    hit: ref ResidualHitResult,
                    filter: CollisionSystem.Filter.TerrainCheckDefault)) {
                    bool isFlat;
                    // Only ground and slope hits can hold a residual area; every other plane type
                    // falls through to Sleep.
                    switch (ResidualHitResult.Plane) {
                    case CollisionSystem.HitResult.PlaneType.Ground:
                    case CollisionSystem.HitResult.PlaneType.Slope:
                        isFlat = true;
                        break;
                    default:
                        isFlat = false;
                        break;
                    }
                    if (isFlat) {
                        // Moves the object 0.05 above the ground hit point.
                        GameObject.Transform.Position = ResidualHitResult.Position - (ResidualCheckDirection * 0.05f);
                        via.vec3 axis_y = ResidualHitResult.Normal;
                        // X is built from the surface normal and the current forward axis, so the
                        // object aligns with the ground while keeping its heading.
                        via.vec3 axis_x = via.vector.cross(axis_y, GameObject.Transform.AxisZ);
                        GameObject.Transform.Rotation = MathEx.getRotation(MathEx.makeMatrixYX(axis_y, axis_x, default(via.vec3)));
                        // Restarts the timer so the residual lasts ResidualSec from landing.
                        ElapsedTimer = 0.0f;
                        Rno = UpdateRno.Residual;
                        break;
                    }
                }
                // Reached when the ray misses or hits a surface that is neither ground nor slope.
                Rno = UpdateRno.Sleep;
                break;
                //-----------------.
            case UpdateRno.Residual:
                if (ResidualSec <= ElapsedTimer) {
                    Rno = UpdateRno.Sleep;
                    break;
                }
                // Re-registered every frame for the residual's lifetime.
                registerRequestSet(new string[] { ResidualName });
                break;
            }
            // Runs after the switch, so a state that reset the timer this frame already starts
            // with one frame elapsed.
            ElapsedTimer += via.Application.ElapsedSecond;
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if (false == isActive) {
                return;
            }
            // Any Sleep set during this frame's update is deactivated in the same frame.
            if (UpdateRno.Sleep == Rno) {
                deactivate();
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            releaseComponents();
        }

        //--------------------------------.
        // 機能.

        public override void setup(WeaponGun owner, ShellManager.BulletType type, int shellID)
        {
            base.setup(owner, type, shellID);
            // Hidden until the Move state shows it after HideSec.
            GameObject.DrawSelf = false;
            switch (type) {
            // Other bullet types get no residual and trigger ID 0.
            default:
                IsResidual = false;
                ExplosionSETriggerID = 0;
                break;
            // Flame bullets are the only types that set IsResidual.
            case ShellManager.BulletType.FlameBulletS:
            case ShellManager.BulletType.FlameBulletL:
                IsResidual = true;
                ExplosionSETriggerID = 791051479u;
                break;
            case ShellManager.BulletType.AcidBulletS:
            case ShellManager.BulletType.AcidBulletL:
                IsResidual = false;
                ExplosionSETriggerID = 3767128159u;
                break;
            }
            ElapsedTimer = 0.0f;
        }

        public override void activate(via.vec3 position , via.Quaternion rotation)
        {
            base.activate(position, rotation);
            ShotPosition = position;
            // Turns local Z by the launch rotation and scales it to ShotSpeed.
            ShotVelocity = MathEx.multiplyNormal(rotation, via.vec3.AxisZ) * ShotSpeed;
            PrevVelocity = (ShotVelocity);
            Smoke.activate();
            // Starts the timer one frame ahead, so the first Move frame already moves the grenade
            // off the launch point.
            ElapsedTimer += via.Application.ElapsedSecond;
            Rno = UpdateRno.Move;
            // Registered here too, so the impact sets are live before the first Move update.
            registerRequestSet(new string[] { ImpactName, AttackToWeaponName });
        }

        public override void deactivate()
        {
            base.deactivate();
            // Stops the smoke loop so it does not carry over to the next launch.
            Smoke.clear();
            ElapsedTimer = 0.0f;
            Rno = UpdateRno.Sleep;
        }

        private void gatherComponents()
        {
            ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
            WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
        }

        private void releaseComponents()
        {
            ObjectEffectManager = null;
            WwiseContainer = null;
        }

        /// <summary>
        /// Does nothing if the object has no WwiseContainerApp.
        /// </summary>
        private void callSE(uint triggerID)
        {
            if (WwiseContainer != null) {
                WwiseContainer.trigger(triggerID);
            }
        }

        private void requestHavokCastRay()
        {
            // Passes the previous and current positions as the ray's ends, tagged as shot damage.
            uint type = BreakType.Shoot;
            via.vec3 from = PrevPosition;
            via.vec3 to = GameObject.Transform.Position;
            HavokSystem.Instance.
            requestCastRay(GameObject, HitController.getAttackOwner(HitController), from, to, type);
        }
    }
}
