/*
 * Request-set user data type that adds nothing to its base class.
 */
using via;
using via.physics;
using app.Collision;

namespace app.Collision {
  public class PressChainUserData : via.physics.RequestSetColliderUserData {
     /// ---------------------------------------
    /// コンストラクタ

    public PressChainUserData() {
    }
  };
}
