/*
 * Instantiates its prefab once at this object's position plus Offset plus the caller's offset,
 * parented to this object.
 */
using via.attribute;
using via.behavior;
using via.wwise;

namespace app
{
	public class WwisePrefab : via.Behavior
	{
		public via.Prefab Prefab;

		[ManipulatorInspectBtn]
		public via.vec3 Offset = via.vec3.Zero;

		private bool Instantiated = false;

		public void instantiate(via.vec3 offset)
		{
			// Once set, the flag is never cleared here, so later calls do nothing.
			if (this.Instantiated == true)
			{
				return;
			}

			via.GameObject gameObject = this.Prefab.instantiate(this.GameObject.Transform.Position + this.Offset + offset);
			gameObject.Transform.Parent = this.GameObject.Transform;

			this.Instantiated = true;
		}
	};
};
