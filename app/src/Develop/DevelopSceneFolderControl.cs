/*
 * Holds an editor list of scene folders at the same level, each with Load and Unload flags and a
 * name. Within this component the list is only cleared when it is destroyed.
 */
using System.Collections.Generic;

using via;
using via.gui;
using via.physics;

namespace app.Develop {
	public class DevelopSceneFolderControl : via.Behavior {

		[via.attribute.DescriptionAttribute("処理対象のシーンフォルダ（同階層にあることが条件）")]
		public List<FolderParam> FolderList = new List<FolderParam>();

		public class FolderParam {
			public bool Load = false;
			public bool Unload = false;
			public string FolderName = "";
		}
		
		public override void onDestroy() {
			FolderList.Clear();
		}
	}

}
