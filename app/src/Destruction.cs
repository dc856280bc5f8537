/*
 * Turns the object's Primitive component red at start, and does nothing when none is attached.
 */
using via;
using via.render;

namespace app
{
	public class Destruction : Behavior
	{
		private Primitive _prim;

		public override void start()
		{
			this._prim = this.GameObject.getComponent<Primitive>();

			if (this._prim != null)
			{
				this._prim.Color = via.Color.Red;
			}
		}
	}
}
