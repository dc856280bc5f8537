/*
 * Path operator kinds numbered 0 to 3. PathObjectOperatorNum comes last, so it equals their count,
 * 4, while new kinds are added before it.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum PathObjectOperatorType : int
    {
        PathObjectOperator_NavigationTargetStraight = 0,
        PathObjectOperator_NavMeshStraight,
        PathObjectOperator_NavigationVolumeSpaceTargetStraight,
        PathObjectOperator_NavigationVolumeSpace,
        PathObjectOperatorNum,
    }
}
