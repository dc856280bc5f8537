/*
 * Empty native-typed Ranking subclass; everything comes from Ranking.
 */
namespace via.network.service {
[via.attribute.NativeType]
public class RankingLocal : Ranking {

}

} // namespace via.network.service
