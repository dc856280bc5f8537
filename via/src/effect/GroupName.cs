/*
 * A native-backed holder of one settable Name string, listed through EffectPlayer.GroupNames.
 */
namespace via.effect {
[via.attribute.NativeType]
public class GroupName {
	public extern System.String Name { get; set; }
}
}
