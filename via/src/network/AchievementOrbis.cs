/*
 * Declares an empty native-typed Achievement subclass; all behavior is inherited.
 */
namespace via.network {
[via.attribute.NativeType]
public class AchievementOrbis : Achievement {

}

} // namespace via.network
