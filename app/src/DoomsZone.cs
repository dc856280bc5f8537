/*
 * Zone base that, on start, marks every Colliders component under its object as static while
 * IsStaticCollider is true.
 */
using via.attribute;
using via.physics;

namespace app
{

[BrowsableAttribute( false )]
public abstract class DoomsZone : Zone
{
	protected bool IsStaticCollider = true;


	public override void start()
	{
		base.start();

		if ( this.IsStaticCollider )
		{
			var colliders = Util.getComponentsInChildren<Colliders>( this.GameObject );
			foreach ( var collider in colliders )
			{
				collider.Static = true;
			}
		}
	}
}

}
