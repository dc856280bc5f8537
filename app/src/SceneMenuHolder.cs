/*
 * Keeps a lock-guarded list of registered menu objects. Each entry pairs a name, the registering
 * target, its game object and the MenuBase component found on it when it registered. Targets add
 * and remove themselves. Lookups scan the list in registration order and return the first entry
 * whose menu is of the requested type (and, in the named overload, whose name matches), or null
 * when none fits.
 */
using System;
using System.Collections.Generic;

namespace app
{
	public class SceneMenuHolder
	{
		public T getMenu<T>() where T : MenuBase //取得メニュー
		{
			lock (_Datas)
			{
				foreach (var data in _Datas)
				{
					var menu = data.Menu as T;
					if (menu != null)
					{
						return menu;
					}
				}
				return null;
			}
		}
		public T getMenu<T>(string name) where T : MenuBase //取得メニュー
		{
			lock (_Datas)
			{
				foreach (var data in _Datas)
				{
					if (data.Name != name)
					{
						continue;
					}
					var menu = data.Menu as T;
					if (menu != null)
					{
						return menu;
					}
				}
				return null;
			}
		}
		public void addMenu(SceneMenuHolderTarget target)
		{
			Data data = new Data();
			data.Name = target.Name;
			data.Target = target;
			data.GameObj = target.GameObject;
			// The menu component is read once here, so lookups never see a menu component added to
			// the object after registration.
			data.Menu = target.GameObject.getComponent<MenuBase>();

			lock (_Datas)
			{
				_Datas.Add(data);
			}
		}

		public void removeMenu(SceneMenuHolderTarget target)
		{
			lock (_Datas)
			{
				// Entries are matched by target reference, not by name, so two targets sharing a
				// name are removed independently.
				Data data = _Datas.Find(e => e.Target == target);
				if (data == null)
				{
					// An unknown target only logs an error and changes nothing; when the target is
					// null the name in the message is left blank.
					via.debug.errorLine("SceneMenuHolder:登録解除に失敗[" + (target != null ? target.Name : "") + "]");
					return;
				}

				_Datas.Remove(data);
			}
		}

		public void debugInfoPrintScreen()//デバッグ：画面出力
		{
			foreach (var data in _Datas)
			{
				int index = _Datas.IndexOf(data);
				string str = "[" + index + "]";
				str += " Name=" + data.Name;
				// Each entry gets its own row, 15 pixels apart starting at y=50; for example,
				// index 2 is drawn at y=80.
				via.gui.debug.drawString(str, new via.Point(100, 50 + (index * 15)), new via.Size(15, 15), via.Color.White);
			}
		}

		private class Data
		{
			public string Name { get; set; }
			public SceneMenuHolderTarget Target { get; set; }
			public via.GameObject GameObj { get; set; }
			public MenuBase Menu { get; set; }
		}

		private List<Data> _Datas = new List<Data>();
	}
}
