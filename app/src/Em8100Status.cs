/*
 * Status component for this enemy. Most of its flags read straight from the action controller. It
 * also stores three rates, anger, splash and splash-all, whose setters clamp them against limits
 * from the think component's battle directive. Both components are fetched in doAwake, and every
 * property goes through them, so none of them should be read before awake.
 */
using via;
using via.attribute;
using app;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8100/")]
    public class Em8100Status : EnemyStatus, IEm8100Status
    {
        Em8100Think _Em8100Think = null;
        app.Em8100.Em8100ActionController _Em8100Action = null;

        /// <summary>
        /// Each override here simply reads the matching action flag, except IsMove, which is true
        /// when the enemy is walking or turn-walking.
        /// </summary>
        protected override bool IsIdleFromDerived { get { return _Em8100Action.IsIdle; } }
        public override bool IsMove { get { return _Em8100Action.IsWalk || _Em8100Action.IsTurnWalk; } }
        public override bool IsTurn { get { return _Em8100Action.IsTurn; } }
        public override bool IsAttack { get { return _Em8100Action.IsAttack; } }
        public override bool IsDamage { get { return _Em8100Action.IsDamage; } }
        public override bool IsDead { get { return _Em8100Action.IsDead; } }

        public bool IsWeakDamage { get { return _Em8100Action.IsWeakDamage; } }
        public bool IsDropDamage { get { return _Em8100Action.IsDropDamage; } }
        public bool IsTremors { get { return _Em8100Action.IsTremors; } }
        public bool IsGrab { get { return _Em8100Action.IsGrab; } }
        public bool IsIdleGrab { get { return _Em8100Action.IsIdleGrab; } }
        public bool IsGrabClimb { get { return _Em8100Action.IsGrabClimb; } }
        public bool IsGrabDescend { get { return _Em8100Action.IsGrabDescend; } }
        public bool IsGrabTurn { get { return _Em8100Action.IsGrabTurn; } }
        public bool IsDescend { get { return _Em8100Action.IsDescend; } }
        public bool IsBeamTurn { get { return _Em8100Action.IsBeamTurn; } }

        /// <summary>
        /// Only changed through AngerRate, which keeps it clamped.
        /// </summary>
        float _AngerRate = 0.0f;
        public bool IsAnger
        {
            get
            {
                // The threshold is fixed at 100 and does not depend on MaxLimit. With the fallback
                // cap of 200, anger can keep rising to 200, but IsAnger is already true from 100.
                return (_AngerRate >= 100.0f);
            }
        }
        public float AngerRate
        {
            get
            {
                return _AngerRate;
            }

            set
            {
                // Clamps to the range from 0 to angerCommon.MaxLimit, or from 0 to 200 when there
                // is no angerCommon. For example, with a MaxLimit of 150, setting 180 stores 150
                // and setting -10 stores 0.
                if (_Em8100Think.BattleDirective.angerCommon != null)
                {
                    _AngerRate = math.clamp(value, 0.0f, _Em8100Think.BattleDirective.angerCommon.MaxLimit);
                }
                else
                {
                    _AngerRate = math.clamp(value, 0.0f, 200.0f);
                }
            }
        }

        float _SplashRate = 0.0f;
        public bool IsSplash
        {
            get
            {
                // When splashCommon is null this is always false, even though the rate may reach
                // 200 under the fallback clamp. For example, with a SplashLimit of 50, a rate of
                // 60 returns true.
                if (_Em8100Think.BattleDirective.splashCommon != null)
                {
                    if (_SplashRate >= _Em8100Think.BattleDirective.splashCommon.SplashLimit)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public float SplashRate
        {
            get
            {
                return _SplashRate;
            }

            set
            {
                // Uses the same clamping pattern as AngerRate, with splashCommon.MaxLimit as the
                // cap.
                if (_Em8100Think.BattleDirective.splashCommon != null)
                {
                    _SplashRate = math.clamp(value, 0.0f, _Em8100Think.BattleDirective.splashCommon.MaxLimit);
                }
                else
                {
                    _SplashRate = math.clamp(value, 0.0f, 200.0f);
                }
            }
        }

        float _SplashAllRate = 0.0f;
        public bool IsSplashAll
        {
            get
            {
                if (_Em8100Think.BattleDirective.splashCommon != null)
                {
                    // Compared against the same SplashLimit as IsSplash, though it tracks a
                    // separate rate.
                    if (_SplashAllRate >= _Em8100Think.BattleDirective.splashCommon.SplashLimit)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public float SplashAllRate
        {
            get
            {
                return _SplashAllRate;
            }

            set
            {
                if (_Em8100Think.BattleDirective.splashCommon != null)
                {
                    _SplashAllRate = math.clamp(value, 0.0f, _Em8100Think.BattleDirective.splashCommon.MaxLimit);
                }
                else
                {
                    _SplashAllRate = math.clamp(value, 0.0f, 200.0f);
                }
            }
        }

        /// <summary>
        /// Both references are fetched here, after the base awake, and every property in the class
        /// depends on them.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            _Em8100Think = GameObject.getComponent<Em8100Think>();
            _Em8100Action = GameObject.getComponent<app.Em8100.Em8100ActionController>();
        }
    }
}
