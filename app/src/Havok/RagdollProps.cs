/*
 * Concrete ragdoll for props that adds no behaviour to RagdollController.
 */
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    public class RagdollProps : RagdollController
    {
    }
}
