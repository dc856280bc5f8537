/*
 * Declares an empty native-typed Achievement subclass; all behavior is inherited.
 */
namespace via.network {
[via.attribute.NativeType]
public class AchievementWin64 : Achievement {

}

} // namespace via.network
