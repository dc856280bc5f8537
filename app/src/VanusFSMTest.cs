/*
 * Drives a MotionFsm through user variables taken from slot 0, turning commands into named
 * triggers or bools. Each update first destroys queued objects, then enables the Colliders
 * component only while the motion can be interrupted. It then reads the left stick and the
 * triggers when UseController is set, and finally turns a pending hit into Damage or Dead.
 * onContact is the source of hits: it disables the collider, sets the flag and requests Damage at
 * once, and the next update spends one life for it. Attack, Damage and Dead are accepted only
 * while CanInterruptMotion holds.
 */
using System.Collections.Generic;
using via;
using via.hid;
using via.motion;
using via.physics;
using via.userdata;
using app;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Test/vanus/")]
    public class VanusFSMTest : via.Behavior, IColliders
    {
        #region enum

        public enum Command
        {
            Walk,
            Wait,
            Jog,
            TurnLeft,
            TurnRight,
            Attack,
            Damage,
            Dead
        }
        #endregion

        #region required components

        private MotionFsm _fsm;
        private UserVariablesHub _userVariableHub;

        public UserVariablesHub UserVariable
        {
            get
            {
                return _userVariableHub;
            }
        }

        private SequenceController _seqController;
        private app.Collision.ColliderTrack _Track; // tmp objtrack

        #endregion

        /// <summary>
        /// These are bool variable names. After a damage trigger, every one of them is cleared and
        /// one is set at random, so a single one ends up true when all the lookups succeed.
        /// </summary>
        private string[] DamageToActionTrigger = new string[] { "bWalkB", "bRandAttack" };
        /// <summary>
        /// Uses the same clear-then-pick-one scheme as DamageToActionTrigger, applied after the
        /// Attack trigger is set.
        /// </summary>
        private string[] RandomAttackTrigger = new string[] { "bAttackFar", "bAttackShort" };
        public bool UseController = false;
        public int LifeMax = 3;

        Colliders _damageCollider;
        /// <summary>
        /// awake overwrites this with LifeMax, so the initializer matters only before awake runs.
        /// </summary>
        int _LifeNow = 3;
        bool _IsWalk;
        bool _IsJog;
        bool _damageFlag = false; //this flag will set true when onContact() is called.
        List<GameObject> _DestroyPool;

        public override void awake()
        {
            // If MotionFsm is missing, _userVariableHub stays null. Because the hub is assigned
            // only here, applyCommand and CanInterruptMotion then return false for the rest of the
            // object's life.
            _fsm = GameObject.getComponent<MotionFsm>();
            _DestroyPool = new List<GameObject>();

            if (_fsm == null)
            {
                debug.errorLine("VanusFSMTest: Failed to get MotionFsm component");
            }
            else
            {
                _userVariableHub = _fsm.findUserVariable(0);
            }

            _damageCollider = GameObject.getComponent<Colliders>();
            if(_damageCollider == null)
            {
                debug.errorLine("VanusFSMTest: Failed to get Colliders component");
            }

            _LifeNow = LifeMax;

            // track test temp
            _seqController = GameObject.getComponent<SequenceController>();
            _Track = new app.Collision.ColliderTrack();
        }

        public override void update()
        {
            base.update();
            // The front entry is removed after each destroy, so queued objects are destroyed in
            // the order they were added and the list ends empty.
            while (_DestroyPool.Count > 0)
            {
                GameObject.destroy(_DestroyPool[0]);
                _DestroyPool.RemoveAt(0);
            }
            if (_damageCollider != null)
            {
                // The hit collider is on only while a hit would be accepted. It is off during
                // Attack states, while DamageTag is true, and in the two Dead states.
                if (CanInterruptMotion())
                {
                    _damageCollider.Enabled = true;
                    _damageCollider.DevelopDraw = true;
                }
                else
                {
                    _damageCollider.Enabled = false;
                    _damageCollider.DevelopDraw = false;
                }
                // objtrack
                _seqController.foreachTrackObj(0, _Track, (app.Collision.ColliderTrack obj) =>
                {
                    if (obj.RequestId > 0) {
                        _damageCollider.Enabled = true;
                        _damageCollider.DevelopDraw = true; }
                });
            }

            // Movement runs before interrupt handling, so a hit flagged by onContact becomes
            // Damage or Dead after this frame's move commands.
            updateMove();
            updateInterruptMotion();

        }

        public override void lateUpdate()
        {
            base.lateUpdate();

        }

        public bool IsAttacking()
        {
            // Matches any layer 0 state whose name contains "Attack", not only an exact name.
            return _fsm.getCurrentState(0).IndexOf("Attack") >= 0;
        }

        /// <summary>
        /// Returns true only when the command's trigger variable exists and was set. An unknown
        /// variable name or a refused interrupt returns false and sets nothing.
        /// </summary>
        public bool applyCommand(Command command, bool setBool = false)
        {
            if (_userVariableHub == null)
            {
                return false;
            }

            switch (command)
            {
                case Command.Walk:
                    if (setTrigger("Walk"))
                        return true;
                    break;
                case Command.Wait:
                    if (setTrigger("tWait"))
                        return true;
                    break;
                case Command.Jog:
                    if (setTrigger("Jog"))
                        return true;
                    break;
                case Command.TurnLeft:
                    if (setTrigger("TurnLeft"))
                        return true;
                    break;
                case Command.TurnRight:
                    if (setTrigger("TurnRight"))
                        return true;
                    break;
                case Command.Attack:
                    // Attack, Dead and Damage are gated by CanInterruptMotion, while the movement
                    // commands above are set without that check.
                    if (CanInterruptMotion()) // true
                    {
                        if (setTrigger("Attack"))
                        {
                            // The random pick runs only after the trigger was found, so the hub is
                            // known to be non-null inside setBool.
                            randomAttack();
                            return true;
                        }
                    }
                    break;
                case Command.Dead:
                    if (CanInterruptMotion()) // true
                    {
                        if (setTrigger("tDead"))
                            return true;
                    }
                    break;
                case Command.Damage:
                    if (CanInterruptMotion()) // true
                    {
                        if (setTrigger("OnDamage"))
                        {
                            randomDamageToAction();
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// check if can interupt specific motion like Damage.
        /// </summary>
        public bool CanInterruptMotion()
        {
            if (_fsm == null || _userVariableHub == null || _userVariableHub.findVariable("DamageTag") == null)
            {
                return false;
            }

            // All conditions must hold: DamageTag is false, no state containing "Attack" is
            // active, and layer 0 is in neither Dead_Start nor Dead_End. For example, a state
            // named "AttackFar" or DamageTag set to true each give false.
            return (_userVariableHub.findVariable("DamageTag").Bool == false
                && IsAttacking() == false
                 && _fsm.getCurrentState(0) != "Dead_Start"
                 && _fsm.getCurrentState(0) != "Dead_End"
                );
        }

        void updateMove()
        {
            if (!UseController)
            {
                return;
            }

            // The stick's y value picks the gait: above 0.75 jogs, above 0 up to 0.75 walks, and
            // zero or negative stops both. For example, y = 0.5 sets only _IsWalk.
            if (MergeDevice.getAxisRaw_L().y > 0.75f)
            {
                _IsJog = true;
                _IsWalk = false;
            }
            else if (MergeDevice.getAxisRaw_L().y > 0)
            {
                _IsJog = false;
                _IsWalk = true;
            }
            else
            {
                _IsJog = false;
                _IsWalk = false;
            }

            if (_userVariableHub != null)
            {
                if (_IsJog)
                { applyCommand(Command.Jog); }
                if (_IsWalk)
                { applyCommand(Command.Walk); }
            }


            // turn left right
            if (MergeDevice.getAxisRaw_L().x != 0 && !_IsJog && !_IsWalk)
            {
                // Turn commands are sent only while neither walking nor jogging. For example, x =
                // 0.3 with y = 0 sends TurnRight.
                if (MergeDevice.getAxisRaw_L().x > 0)
                {
                    applyCommand(Command.TurnRight);
                }
                else if (MergeDevice.getAxisRaw_L().x < 0)
                {
                    applyCommand(Command.TurnLeft);
                }
            }
            // apply root motion
            else if (MergeDevice.getAxisRaw_L().x != 0)
            {
                // While walking or jogging, the stick's x value instead rotates the transform
                // about the up axis, scaled by elapsed seconds with the sign flipped. For example,
                // x = 0.5 over 0.02 seconds rotates by -0.01.
                GameObject.Transform.rotateAxis(new vec3(0, 1, 0), MergeDevice.getAxisRaw_L().x * -1 * Application.ElapsedSecond);
            }
        }

        void updateInterruptMotion()
        {

            if (_damageFlag)
            {
                // Each flagged hit costs one life. With LifeMax 3, the first two hits request
                // Damage and the third requests Dead.
                _LifeNow -= 1;

                if (_LifeNow <= 0)
                {
                    applyCommand(Command.Dead);
                }
                else
                {
                    applyCommand(Command.Damage);
                }

                // The flag is cleared after use so that one contact costs only one life, even
                // though the flag is checked on every update.
                _damageFlag = false;
            }


            // The damage flag is handled before this early return, so hits still count when
            // UseController is off.
            if (UseController == false)
            {
                return;
            }

            if (CanInterruptMotion())
            {
                // RT requests Damage and LT requests Attack; RT wins when both go down in the same
                // frame.
                if (MergeDevice.getButtonDown(GamePadButton.RIGHTTRIGGER))
                {
                    applyCommand(Command.Damage);
                }
                else if (MergeDevice.getButtonDown(GamePadButton.LEFTTRIGGER))
                {
                    applyCommand(Command.Attack);
                }
            }
        }

        /// <summary>
        /// Returns false when the hub has no variable of this name, which is how applyCommand
        /// reports failure. Callers must make sure _userVariableHub is non-null first.
        /// </summary>
        private bool setTrigger(string triggerName)
        {
            var variable = _userVariableHub.findVariable(triggerName);
            if (variable != null)
            {
                variable.setTrigger();
                return true;
            }
            return false;
        }

        private bool setBool(string boolName, bool b)
        {
            var variable = _userVariableHub.findVariable(boolName);
            if (variable != null)
            {
                variable.Bool = b;
                return true;
            }
            return false;
        }

        void randomDamageToAction()
        {
            for (int i = 0; i < DamageToActionTrigger.Length; i++)
            {
                setBool(DamageToActionTrigger[i], false);
            }
            // Multiplying an int by a uint widens to long, so the product cannot overflow before
            // the division. With two names, genU32 = 3000000000 gives 6000000000 / 4294967295 = 1,
            // and 1000000000 gives 0.
            uint result = (uint)((DamageToActionTrigger.Length * random.genU32()) / uint.MaxValue);
            setBool(DamageToActionTrigger[result], true);
        }

        void randomAttack()
        {
            for (int i = 0; i < RandomAttackTrigger.Length; i++)
            {
                setBool(RandomAttackTrigger[i], false);
            }
            uint result = (uint)((RandomAttackTrigger.Length * random.genU32()) / uint.MaxValue);
            setBool(RandomAttackTrigger[result], true);
        }

        #region interface

        public void onContact(via.physics.CollisionInfo collisionInfo) {
            debug.infoLine("VanusFSMTest.onContact: "+ collisionInfo.CollidableB.GameObject.Name ) ;
            // The collider is turned off at once. update turns it back on when CanInterruptMotion
            // holds or a tracked request asks for it.
            _damageCollider.Enabled = false;
            _damageCollider.DevelopDraw = false;

            _damageFlag = true;
            // Damage is requested here, and updateInterruptMotion requests Damage or Dead again on
            // the next update, when the flag also spends a life.
            applyCommand(Command.Damage);
        }
        public void onOverlapping(via.physics.CollisionInfo collisionInfo) { }
        public void onSeparate(via.physics.CollisionInfo collisionInfo) { }
        #endregion
    }

}
