/*
 * Sends a save request for this object to the SaveDataManager singleton, either from an
 * interaction call or once at start-up, with IsAutoSave choosing between the auto and menu save
 * paths.
 */
using via;

namespace app
{
	/// <summary>セーブポイントオブジェクト。このオブジェクトにてセーブ実行を行う</summary>
	public class SavePoint : DoomsBehavior
	{
		/// <summary>インタラクトオブジェクトによるセーブ</summary>
		public void save()
		{
			if (IsAutoSave)
			{
				autoSave();
			}
			else
			{
				menuSave();
			}
		}

		/// <summary>オートセーブ</summary>
		public void autoSave()
		{
			// Passes this object's GameObject as the save source, with the other three arguments
			// as fixed values.
			SingletonBehavior<SaveDataManager>.Instance.saveFileAutoRequest(GameObject, null, 0, false);
		}

		/// <summary>メニューセーブ</summary>
		public void menuSave()
		{
			SingletonBehavior<SaveDataManager>.Instance.saveFileMenuRequest(GameObject);
		}

		/// <summary>メニューセーブ(インタラクト用)</summary>
		/// <param name="user"></param>
		public void menusave(GameObject user)
		{
			// The user argument is ignored; this overload only gives interactions a matching
			// signature.
			menuSave();
		}

		/// <summary>オートセーブ(インタラクト用)</summary>
		/// <param name="user"></param>
		public void autosave(GameObject user)
		{
			autoSave();
		}

		/// <summary>スタート処理</summary>
		protected override void doStart()
		{
			//すぐにセーブするフラグがtrueだった場合はすぐにセーブを行う
			if (IsDirectSave)
			{
				// A direct save still goes through save(), so IsAutoSave picks the path here too.
				save();
			}
		}

		/// <summary>
		/// Defaults to true, so save() does an auto save unless this is cleared.
		/// </summary>
		public bool IsAutoSave = true;

		public bool IsDirectSave;
	}
}
