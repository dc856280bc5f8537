/*
 * Tags enemy special attacks by enemy, with None as the zero default.
 */
namespace app.Enemy
{
	public enum EnemySpecialAttribute
	{
		None,
		Em3000BloodPunch,
		Em5520FollowAttack,
		Em5540FollowAttack,
		Em8100StaggerAttack,
		Em8500BlowAttack,
		Em8510StaggerAttack,
		Em8950DeadAttack,
		MosquitoesAttack,
	}
}
