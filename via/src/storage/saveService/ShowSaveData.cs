/*
 * Runtime-backed object exposing a single read-only Name string.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.storage.saveService
{
	[NativeType]
	public class ShowSaveData
	{
		public extern string Name { get; }
	}
}
