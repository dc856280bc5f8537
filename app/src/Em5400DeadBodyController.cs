/*
 * Dead body for the Em5400. adjustBody copies the three material values from the living body so
 * that burn marks carry over. Each update then shrinks the body linearly from full scale to zero
 * over VanishTime seconds and destroys it once the rate reaches 1.
 */
using via;
using via.attribute;
using via.render;

namespace app {

    public class Em5400DeadBodyController : EnemyDeadbodyController {

        [DescriptionAttribute("自分で消えるまでの時間")]
        [DataMemberAttribute]
        private float VanishTime = 10f;

        private float TimeCnt = 0f;

        protected override void adjustBody() {
            base.adjustBody();

            Mesh originalMesh = this.GameObject.getComponent<Mesh>();
            Mesh livingMesh = this.livingbody.getComponent<Mesh>();

            // Copying happens only when both meshes have at least 3 materials; otherwise the dead
            // body keeps its own values.
            if (originalMesh.Materials.Count >= 3 && livingMesh.Materials.Count >= 3) {
                originalMesh.Materials[(int)Em5400ActionController.MaterialName.Risotto_Rate].ValueF =
                        livingMesh.Materials[(int)Em5400ActionController.MaterialName.Risotto_Rate].ValueF;
                originalMesh.Materials[(int)Em5400ActionController.MaterialName.Record_RandumFlag].ValueF =
                        livingMesh.Materials[(int)Em5400ActionController.MaterialName.Record_RandumFlag].ValueF;
                originalMesh.Materials[(int)Em5400ActionController.MaterialName.Burn_Rate].ValueF =
                        livingMesh.Materials[(int)Em5400ActionController.MaterialName.Burn_Rate].ValueF;
            }
        }

        protected override void doStart() {
            base.doStart();
        }

        public override void update() {
            base.update();
            // The time is added after scaling, so the first update uses rate 0. With VanishTime
            // 10, after 2.5 s the rate is 0.25 and the scale is 0.75; at 10 s the rate clamps to 1
            // and the object is destroyed.
            var rate = MathEx.clamp01(this.TimeCnt / this.VanishTime);
            this.GameObject.Transform.LocalScale = vector.lerp(vec3.One, vec3.Zero, rate);
            if (rate >= 1f) {
                GameObject.destroy(this.GameObject);
            }
            this.TimeCnt += Application.ElapsedSecond;
        }
    }
}
