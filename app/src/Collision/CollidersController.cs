/*
 * Initializes its public CollidersAccessor with the owning GameObject during start.
 */
using via;
using via.attribute;

namespace app.Collision
{
public class CollidersController : DoomsBehavior
{
	public CollidersAccessor CollidersAccessor = new CollidersAccessor();

	protected override void doStart()
	{
		base.doStart();
		this.CollidersAccessor.initialize(GameObject);
	}
}
}
