/*
 * Singleton behavior exposing public development draw settings (stay seconds, depth-test flag,
 * sphere and capsule divisions); its update does nothing.
 */
using via;
using via.attribute;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/System/")]
    public class DevelopSystem : SingletonBehavior <DevelopSystem>
    {
        public float DevelopDrawStaySec = 0;
        public bool IsDevelopDrawZTest = true;
        public int DevelopDrawDivSphere = 12;
        public int DevelopDrawDivCapsule = 12;
        
        protected override void doUpdate()
        {
        }
    }
}
