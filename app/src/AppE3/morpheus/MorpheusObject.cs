/*
 * Plain base class whose awake, start and update hooks are empty overridable methods.
 */
using via;

namespace AppE3.morpheus
{
	public class MorpheusObject
	{
		public virtual void awake() { }
		public virtual void start() { }
		public virtual void update() { }
	}
}
