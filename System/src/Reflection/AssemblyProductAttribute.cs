/*
 * Attribute carrying a product string from its constructor through a read-only property.
 */
namespace System.Reflection
{
	using System;

	public sealed class AssemblyProductAttribute : Attribute
	{
		private string _Product;

		public string Product {
			get {
				return _Product;
			}
		}

		public AssemblyProductAttribute(string product)
		{
			_Product = product;
		}
	}
}
