using via;
using via.attribute;
using via.motion;

using static via.math;

namespace app.Em3000.IK
{
    // 左手のEm8000用のクラス
    internal class ProcessLeftHand : ProcessBase
    {
        protected override bool IsConstraint { get { return MyController.Status.IsLeftIKConstraint; } }

        // 武器に左手をくっつける

        private Joint                MyTargetObjectJoint;
        private Em8000LeftHandParameter MyParameter;

        internal override void lateUpdate()
        {
            if (!IsActive && MyTransition.Equals(TransitionMin))
            {
                return;
            }

            updateTransition();
            if (MyTransition.Equals(TransitionMin))
            {
                return;
            }

            MyLimbConstraint.update(MyTransition);

        }

        internal override void doDelete()
        {
            base.doDelete();
            MyTargetObjectJoint = null;
            MyParameter = null;

        }

        internal bool setup(Em8000HandIKController ikController)
        {
            MyController = ikController;

            if (isEnableSetup())
            {
                if (commonSetup(MyController.LeftHandParameter))
                {
                    return true;
                }
            }
            else
            {
                via.debug.errorLine("[Em8000IKController][ProccessLeftHand][setup]wrong input in switch( type)");
            }

            deleteLimbConstraint();
            return false;
        }

        private bool isEnableSetup()
        {
            if (MyController.LeftHandParameter == null)
            {
                via.debug.errorLine("[Em8000IKController][ProcessLeftHand][isEnableSetup]wrong input in switch( type)");
                return false;
            }

            return true;
        }

        private bool commonSetup(Em8000LeftHandParameter param)
        {
            if (null == MyController.Weapon)
            {
                via.debug.errorLine("[Em8000IKController][ProccessLeftHand][commonSetup]MyWeapon is null !!");
                return false;
            }

            MyTransitionChangeTimeDefault = param.TransitionChangeTime;
            MyTransitionChangeTime = MyTransitionChangeTimeDefault;

            // 対象となる武器の関節名
            MyTargetObjectJointName    = param.PositionParams[param.IdxPositionParams].TargetObjectJointName;
            MyCharacterJointType      = param.CharacterJointType;

            // 左手をくっつける武器のジョイント座標（武器側のローカル座標から左手関節のローカル座標）
            MyOffset = param.PositionParams[param.IdxPositionParams].Offset;
            MyAngle = new vec3(
                 math.deg2rad(param.PositionParams[param.IdxPositionParams].Angle.x),
                 math.deg2rad(param.PositionParams[param.IdxPositionParams].Angle.y),
                 math.deg2rad(param.PositionParams[param.IdxPositionParams].Angle.z)
                );

            MyParameter = param;

            MyTargetObjectJoint = MyController.Weapon.GameObject.Transform.getJointByName(MyTargetObjectJointName);

            return setupLimbConstraint();
        }

        private bool setupLimbConstraint()
        {
            if (MyLimbConstraint == null)
            {
                if (null != MyTargetObjectJoint)
                {
                    MyLimbConstraint = new Humanoid.LimbConstraint(MyController.GameObject, MyCharacterJointType, MyTargetObjectJoint, MyOffset, MyAngle);

                    setActivation(true);
                }
                else
                {
#if DEBUG
                    via.debug.message("[Em8000IKController][ProccessLeftHand][setupLimbConstraint]MyTargetObjectJoint is null !! [" + MyTargetObjectJointName + "]");
#endif
                    setActivation(false);
                }
            }
            else
            {
                if (null != MyTargetObjectJoint)
                {
                    MyLimbConstraint.initialize(MyController.GameObject, MyCharacterJointType, MyTargetObjectJoint, MyOffset, MyAngle);
                    setActivation(true);
                }
                else
                {
#if DEBUG
                    via.debug.message("[Em8000IKController][ProccessLeftHand][setupLimbConstraint]MyTargetObjectJoint is null !! [" + MyTargetObjectJointName + "]");
#endif
                    setActivation(false);
                }
            }
            return IsActive;
        }

        private void deleteLimbConstraint()
        {
            MyParameter = null;
            MyLimbConstraint = null;
            MyTransitionChangeTimeDefault = 0.1f;
            MyTransitionChangeTime = MyTransitionChangeTimeDefault;
            MyCharacterJointType = Humanoid.LimbType.HandR;
            MyTargetObjectJointName = "";
            MyOffset = vec3.Zero;
            MyAngle = vec3.Zero;
            MyTargetObjectJoint = null;
            MyTransition = 0;

            setActivation(false);

        }
    }
}
