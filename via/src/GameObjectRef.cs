/*
 * Holds a Guid and resolves it on every Target read by searching the current scene; IsEmpty is
 * true only for the empty Guid.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via
{
	[Serializable][StructLayout(LayoutKind.Sequential, Pack = 8)][NativeType]
	public struct GameObjectRef
	{
		public GameObject Target
		{
			get 
			{
				return SceneManager.CurrentScene.findGameObject( mID );
			}
		}

		public bool IsEmpty { get{ return mID == System.Guid.Empty; } }

		public override string ToString() { return mID.ToString(); }

		#region Private Variables
		private Guid mID;
		#endregion

	};
}
