/*
 * Plays the effects set up for a destruction hit on the owning object. play walks every element of
 * every data entry, and playElement places one auto-destroying effect for each element. Each
 * element's offset and Euler rotation are resolved against the owner or a named joint. They are
 * converted to local values when the element follows its parent, then handed to the EffectManager
 * and registered for cleanup.
 */
using via;
using via.attribute;
using via.effect;
using via.motion;

namespace app
{
    /// <summary>
    /// 壊れた攻撃を受けた時に行う効果を纏めたクラス
    /// </summary>
    [Browsable(false)]
    public class EPVExpertDestruction : EPVExpert<EPVExpertDestructionData>
    {
        private bool IsPlayed = false;

        public void play()
        {
            this.playInternal(false);
        }

        private void playInternal(bool isTest)
        {
            if (IsPlayed) return;

            for (uint i = 0; i < this.getDataNum(); i++)
            {
                EPVExpertDestructionData data = this.getData(i);
                foreach (var element in data)
                {
                    this.playElement(element);
                }
            }
        }

        private void playElement(EPVExpertDestructionData.DestructionElement elem)
        {
            Transform ownerTransform = this.GameObject.Transform;
            mat4 parentMatrix = ownerTransform.WorldMatrix;
            Quaternion parentRotation = ownerTransform.Rotation;
            Quaternion Rotation = parentRotation;
            // An empty name or "root" keeps the owner's transform as the reference. Any other name
            // is looked up as a joint, and a missing joint is logged and falls back to the owner.
            if (string.IsNullOrEmpty(elem.jointName) == false
                && elem.jointName.Equals("root") == false)
            {
                Joint joint = ownerTransform.getJointByName(elem.jointName);
                if (joint == null)
                {
                    debug.errorLine(this.GameObject.Name + " の持つ壊れ効果に設定されている関節 " + elem.jointName + " が見つかりません");
                }
                else
                {
                    parentMatrix = joint.WorldMatrix;
                    parentRotation = joint.Rotation;
                    // Only ParentJoint makes the added rotation start from the joint's rotation.
                    // Otherwise it starts from the owner's rotation, even though the joint's
                    // matrix still places the position.
                    if (elem.baseRotation == EPVDataBase.RotateBase.ParentJoint)
                    {
                        Rotation = parentRotation;
                    }
                }
            }

            // Relation types without rotation, such as World and WorldAng, drop both base
            // rotations, so the element's Euler angles act as a world rotation.
            if (elem.hasRelationAtRotation == false) { parentRotation = Rotation = Quaternion.Identity; }

            vec3 position = MathEx.multiply(parentMatrix, elem.offset);

            vec3 angle = elem.rotation;
            angle.x = math.deg2rad(angle.x);
            angle.y = math.deg2rad(angle.y);
            angle.z = math.deg2rad(angle.z);
            mat4 eularMatrix = matrix.makeEuler(angle, elem.rotationOrder);
            Quaternion rotation = quaternion.makeRotationMatrix(eularMatrix);
            rotation = rotation * Rotation;

            GameObject parent = null;
            // FollowParent and FollowCamera attach the effect to the owner, so the world position
            // and rotation are converted back into the reference space.
            if (elem.hasParentRelation)
            {
                parent = this.GameObject;
                // ローカル座標にセットする
                mat4 inv = MathEx.inverse(parentMatrix);
                position = MathEx.multiply(inv, position);
                rotation *= MathEx.inverse(parentRotation);
            }
            CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(
                    this.GameObject,
                    elem,
                    position,
                    rotation,
                    parent,
                    elem.jointName
            );
            this.addCreatedEffectsForDestroy(container);
        }
    }
}
