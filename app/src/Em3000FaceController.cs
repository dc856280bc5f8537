/*
 * Declares this enemy's face controller type, adding nothing to EnemyFaceController.
 */
namespace app
{
	public class Em3000FaceController : app.EnemyFaceController
	{
	}
}
