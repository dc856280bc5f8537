/*
 * Caches the Mesh and MaterialIndexGetter from the same GameObject in doAwake. Subclasses read
 * them afterwards and cannot replace them, since the setters are private.
 */
namespace app
{
    public class EnemyFaceController : DoomsBehavior
    {
        protected via.render.Mesh Mesh { get; private set; }
        protected MaterialIndexGetter MaterialIndexGetter { get; private set; }

        protected override void doAwake()
        {
            base.doAwake();

            this.Mesh = this.GameObject.getComponent<via.render.Mesh>();
            this.MaterialIndexGetter = this.GameObject.getComponent<MaterialIndexGetter>();
        }
    }
}
