/*
 * Declares empty virtual lifecycle and per-update hooks, so a derived task overrides only the ones
 * it needs.
 */
using via;

namespace app.AI
{
	public abstract class AITask
	{
		public virtual void setup()
		{
		}

		public virtual void clean()
		{
		}

		public virtual void restart()
		{
		}

		public virtual void clear()
		{

		}

		public virtual void suspend()
		{
		}

		public virtual void resume()
		{
		}

		public virtual void updateBefore()
		{
		}

		public virtual void updateAfter()
		{
		}


	}
}
