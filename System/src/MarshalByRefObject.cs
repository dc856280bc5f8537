/*
 * Declares an empty abstract base from which AppDomain derives.
 */
namespace System
{
	[Serializable]
	public abstract class MarshalByRefObject
	{
		protected MarshalByRefObject ()
		{
		}
	}
}
