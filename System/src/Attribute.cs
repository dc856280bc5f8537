/*
 * Serves as the base for attributes: TypeId is the runtime type, Match defaults to Equals, and no
 * instance reports itself as default.
 */
namespace System
{
	[AttributeUsageAttribute (AttributeTargets.All,
	                          Inherited = true,
	                          AllowMultiple = false)]
	[Serializable]
	public abstract class Attribute
	{
		public virtual object TypeId {
			get {
				// Two attributes of the same class therefore share a TypeId.
				return GetType ();
			}
		}

		protected Attribute ()
		{
		}

		public virtual bool Match (object obj)
		{
			return this.Equals (obj);
		}

		public virtual bool IsDefaultAttribute ()
		{
			return false;
		}
	}
}
