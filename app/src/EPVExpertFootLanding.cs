/*
 * play receives one foot event's type, point, surface normal, travel direction, speed and
 * material. The normal and direction give the effect rotation, and speed is passed as a Scale
 * extern parameter. Every data element whose step type matches is spawned at the point, given the
 * material, and registered for cleanup. awake makes sure a FootEffectController exists on the
 * object.
 */
using via;
using via.attribute;
using via.motion;
using via.effect;

namespace app
{
    /// <summary>
    /// 足が地面に着いた時に再生する効果をまとめたExpert
    /// ※足が地面に触れるごとにエフェクトを流す
    /// </summary>
    [Browsable(false)]
    public class EPVExpertFootLanding : EPVExpert<EPVExpertFootLandingData>
    {
        public void play(EPVExpertFootLandingData.FootStepType type, vec3 pos, vec3 normal, vec3 direction, float speed,
            uint materialId)
        {
            // 向きベクトルを法線方向に合わせてねじる
            mat4 mtx   = MathEx.makeMatrixYZ(normal, direction);
            Quaternion foot_rot = quaternion.makeRotationMatrix(mtx);
            
            // Example: a speed of 2 reaches each effect as Scale = 2; the same parameter object is
            // passed to every element played in this call.
            ExternParameter scale = new ExternParameter();
            scale.Name  = "Scale";
            scale.Value = speed;
            
            // 再生
            for (uint j = 0; j < this.getDataNum(); j++)
            {
                EPVExpertFootLandingData data = this.getData(j);
                foreach (var element in data)
                {
                    // 対応するデータと合致したら再生
                    if (element.type == type)
                    {
                        CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(
                            this.owner,
                            element,
                            pos,
                            foot_rot,
                            null,
                            null,
                            scale);
                        // The surface material is set on each spawned container.
                        container.setMaterialForEPV(materialId);
                        this.addCreatedEffectsForDestroy(container);
                    }
                }
            }
        }

        public override void awake()
        {
            // エフェクト射出のチェックは効果機能にやらせるため、ここで効果機能を生成
            if (this.GameObject.getComponent<FootEffectController>() == null)
            {
                this.GameObject.createComponent<FootEffectController>();
            }
        }
    }
}
