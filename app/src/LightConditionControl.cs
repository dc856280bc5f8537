/*
 * Switches folders of light sets when notified of a condition. At start it sorts the subfolders of
 * this object's folder into day, night and midnight slots by their paths, then registers with
 * LightConditionManager; onDestroy unregisters. setupCondition activates the slot whose index
 * equals the kind and deactivates the others.
 */
using System;

using via;
using via.render;


namespace app
{
	public class LightConditionControl : Behavior
	{
		private Folder[] ConditionFolder = new Folder[3];


		public override void start()
		{
			// An object outside any folder cannot pick sets, so it destroys itself.
			if (GameObject.Folder == null)
			{
				GameObject.destroy(GameObject);
				return;
			}

			/// フォルダパスに含まれる名前から、どの条件かを判定する
			foreach (Folder fol in GameObject.Folder.Folders)
			{
				// The slots are index 0 for day, 1 for night and 2 for midnight; if several
				// folders match, the last one wins.
				if (fol.Path.Contains("lightsetDay"))
				{
					ConditionFolder[0] = fol;
				}
				else if (fol.Path.Contains("lightsetNight"))
				{
					ConditionFolder[1] = fol;
				}
				else if (fol.Path.Contains("lightsetMidnight"))
				{
					ConditionFolder[2] = fol;
				}
			}

			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.register(this);
			}

		}

		public override void onDestroy()
		{
			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.remove(this);
			}
		}

		/// <summary>マネージャから、条件の切り替え通知を受け取るメソッド</summary>
		public void setupCondition(LightConditionManager.KindEnum kind)
		{
			// The kind is compared as an int with slot indices, so a kind of 1 activates slot 1
			// and deactivates slots 0 and 2; empty slots are skipped.
			for (int i = 0; i < 3; i++)
			{
				if (i == (int)kind)
				{
					if (ConditionFolder[i] != null)
					{
						ConditionFolder[i].activate();
					}
				}
				else
				{
					if (ConditionFolder[i] != null)
					{
						ConditionFolder[i].deactivate();
					}
				}
			}

		}


	}
}
