/*
 * Controls a runtime-owned scene through internal calls for lifecycle, lookup and frame stepping,
 * and adds managed enumerators over its transforms and folders. Both enumerators start from a
 * private first element and keep asking the runtime for the next one until it returns null. They
 * are lazy, so each element is fetched only when the caller advances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace via
{
	[via.attribute.NativeType]
	public class Scene
	{
		#region method
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void begin();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void end();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Component[] findComponents(Type typeInfo);
		public T[] findComponents<T>() where T : Component
		{
			// Same conversion as the GameObject helper: Array.Copy casts each element into T[] and
			// throws InvalidCastException if one is not a T.
			Component[] srcArr = findComponents(typeof(T));
			T[] dstArr = new T[srcArr.Length];
			Array.Copy(srcArr, dstArr, srcArr.Length);
			return dstArr;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Folder findFolder(string pathStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Folder[] findFoldersWithTag(string tagStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern GameObject findGameObject(string pathStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern GameObject findGameObject(Guid id);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern GameObject[] findGameObjectsWithTag(string tagStr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void frameStep();
		[MethodImpl(MethodImplOptions.InternalCall)]
		private extern Folder getNextFolder(Folder folderPtr);
		[MethodImpl(MethodImplOptions.InternalCall)]
		private extern Transform getNextTransform(Transform transPtr);
		#endregion

		#region field
		public extern bool Pause { get; set; }
		public extern bool Construct { get; set; }
		public extern uint FrameCount { get; }
		private extern Transform FirstTransform { get; }
		private extern Folder FirstFolder { get; }
		public extern string Name { get; set; }
		public extern bool Enabled { get; set; }
		public extern bool Monitor { get; set; }
		public extern bool MainScene { get; }
		[Obsolete("remove")]
		public extern uint GameObjectCount { get; }
		#endregion

		#region callback
		public extern void___ OnUpdate { get; set;}
		#endregion

		#region enumerator
		public IEnumerable<Transform> Children
		{
			get
			{
				Transform trans = FirstTransform;
				while (trans != null)
				{
					yield return trans;
					// The next transform is requested only after the caller resumes, so changes
					// made to the scene inside the caller's loop body affect this lookup.
					trans = getNextTransform(trans);
				}
			}
		}

		public IEnumerable<Folder> Folders
		{
			get
			{
				Folder folder = FirstFolder;
				while (folder != null)
				{
					// Each folder's sub-folders are yielded before the folder itself. With
					// top-level folders A (holding B) and C, the order is B, A, C. Ordering within
					// deeper nesting depends on getAllSubFolders.
					foreach (var i in folder.getAllSubFolders())
						yield return i;
					yield return folder;
					folder = getNextFolder(folder);
				}
			}
		}
		#endregion
	}
}
