/*
 * Test behavior that links gamepad input to a motion state machine. awake caches the Motion,
 * MotionFsm, sequence controller and collider components. Each update writes FSM user variables
 * (the attack trigger, the cancelable flag and the move flags) and the motion's speed variable,
 * and turns the object with the left stick.
 */
using via;
using via.attribute;
using via.motion;
using via.fsm;
using via.physics;
using via.userdata;

namespace app
{
    [MenuCategory("Behavior/Test/vanus/")]
    public class VanusMotSeqTest : Behavior
    {
        Motion _motion;
        MotionFsm _fsm;
        UserVariablesHub _userVariableHub;
        SequenceController _seqController;
        Colliders _colliders;

        public override void awake()
        {
            _motion = GameObject.getComponent<Motion>();
            _fsm = GameObject.getComponent<MotionFsm>();
            if (_fsm == null)
            {
                debug.errorLine("VanusFSMTest: Failed to get MotionFsm component");
            }
            else
            {
                // setTrigger and setBool look every name up in this hub, which is user variable
                // set 0 of the FSM.
                _userVariableHub = _fsm.findUserVariable(0);
            }

            _seqController = GameObject.getComponent<SequenceController>();
            _colliders = GameObject.getComponent<Colliders>();
        }

        public override void update()
        {
            if (MergeDevice.getButtonDown(via.hid.GamePadButton.A))
            {
                setTrigger("tAttack");
            }

            // Copies the sequence controller's cancelable state into the FSM on every frame.
            setBool("seqCancelable", _seqController.IsActionCancelable);
            // Collider group 0 is switched off and hidden again on every frame, not just once.
            _colliders.getColliders(0).Enabled = false;
            _colliders.getColliders(0).DevelopDraw = false;
            updateMove();
        }

        public override void lateUpdate()
        {
        }

        void updateMove()
        {
            // Forward stick (y > 0) sets Move and feeds y into MM_Speed, so 0.6 gives a speed of
            // 0.6. A y below -0.5 sets MoveBack and leaves MM_Speed as it was. Anything from -0.5
            // to 0, such as y = -0.3, clears both flags and zeroes the speed.
            if (MergeDevice.getAxisRaw_L().y > 0)
            {
                setBool("Move", true);
                setBool("MoveBack", false);
                // Motionのvariableに直接書き込む
                Variable v1 = _motion.VariablesHub.findVariable("MM_Speed");
                if (v1 != null)
                {
                    v1.F32 = MergeDevice.getAxisRaw_L().y;
                }
            }
            else if (MergeDevice.getAxisRaw_L().y < -0.5f)
            {
                setBool("Move", false);
                setBool("MoveBack", true);
            }
            else
            {
                setBool("Move", false);
                setBool("MoveBack", false);
                // Motionのvariableに直接書き込む
                Variable v1 = _motion.VariablesHub.findVariable("MM_Speed");
                if (v1 != null)
                {
                    v1.F32 = 0;
                }
            }
            if (MergeDevice.getAxisRaw_L().x != 0)
            {
                // Negated, so a push to the right gives a negative angle about world up. At x = 1
                // and 0.016 s, the step is -0.016.
                GameObject.Transform.rotateAxis(new vec3(0f, 1f, 0f), MergeDevice.getAxisRaw_L().x * -1f * Application.ElapsedSecond);
            }

        }

        bool setTrigger(string triggerName)
        {
            // A missing variable is skipped and reported only through the false return. When the
            // variable exists, it is looked up twice.
            if (_userVariableHub.findVariable(triggerName) != null)
            {
                _userVariableHub.findVariable(triggerName).setTrigger();
                return true;
            }
            return false;
        }

        bool setBool(string boolName, bool b)
        {
            if (_userVariableHub.findVariable(boolName) != null)
            {
                _userVariableHub.findVariable(boolName).Bool = b;
                return true;
            }
            return false;
        }

    }
}
