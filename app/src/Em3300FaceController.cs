using via;
using via.attribute;

namespace app {
    /// <summary>
    /// An Em3300 face controller that adds nothing to EnemyFaceController.
    /// </summary>
    public class Em3300FaceController : EnemyFaceController {
    }
}
