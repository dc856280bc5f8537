/*
 * Activates or deactivates those scene folders of the current scene whose Path exactly matches an
 * entry in Path, and logs each one. Matching uses plain string equality, so case and separators
 * must match. Folders that are not scene folders are skipped, and an empty list changes nothing.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using app;
using app.Collision;

namespace app.Garnolor
{
	public class TestGarnolorSceneLoader : DoomsBehavior
	{
		public List<String> Path = new List<String>();

		[ActionAttribute]
		public void Load()
		{
			foreach(Folder folder in SceneManager.CurrentScene.Folders)
			{
				if(folder.SceneFolder)
				{
					if(Path.Exists(p => p == folder.Path))
					{
						debug.infoLine("activate:"+folder.Path);
						folder.activate();
					}
				}
			}
		}
		
		[ActionAttribute]
		public void Unload()
		{
			foreach(Folder folder in SceneManager.CurrentScene.Folders)
			{
				if(folder.SceneFolder)
				{
					if(Path.Exists(p => p == folder.Path))
					{
						debug.infoLine("deactivate:"+folder.Path);
						folder.deactivate();
					}
				}
			}
		}
	}
}
