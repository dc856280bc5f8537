/*
 * Keeps a name-keyed registry of AsyncSceneFolderCtrl instances as a singleton behavior, plus a
 * handle that pairs a folder path and name with a parameter object. Controllers register and
 * unregister under their ControllerName and are looked up by that name, with the dictionary locked
 * on each access.
 */
using System.Collections.Generic;
using via;


namespace app
{
	public class AsyncSceneFolderHandle
	{
		public string FolderPath { get; set; }
		public string Name { get; set; }

		private AsyncSceneFolderParamBase _Param;

		public AsyncSceneFolderHandle(string folderPath, string name, AsyncSceneFolderParamBase param)
		{
			FolderPath = folderPath;
			Name = name;
			_Param = param;
		}

		public T getParam<T>() where T : AsyncSceneFolderParamBase
		{
			// The as cast returns null when the stored parameter is not a T.
			return _Param as T;
		}
	}

	public class AsyncSceneFolderCtrlManager : SingletonBehavior<AsyncSceneFolderCtrlManager>
	{
		public void addController(AsyncSceneFolderCtrl ctrl)
		{
			lock (_Ctrls)
			{
				// A second controller with a taken name is logged and not stored, and the first
				// one stays registered.
				if (_Ctrls.ContainsKey(ctrl.ControllerName))
				{
					debug.errorLine("AsyncDataCtrlManager:" +
						   "同名のコントローラーが既にあるので登録されませんでした。[" + ctrl.ControllerName + "]");
					return;
				}
				_Ctrls.Add(ctrl.ControllerName, ctrl);
			}
		}

		public void removeController(AsyncSceneFolderCtrl ctrl)
		{
			lock (_Ctrls)
			{
				// Removal goes by ControllerName, so it drops whichever controller is registered
				// under that name.
				if (!_Ctrls.ContainsKey(ctrl.ControllerName))
				{
					return;
				}
				_Ctrls.Remove(ctrl.ControllerName);
			}
		}

		public AsyncSceneFolderCtrl getController(string name)
		{
			lock (_Ctrls)
			{
				if (!_Ctrls.ContainsKey(name))
				{
					return null;
				}
				return _Ctrls[name];
			}
		}

		private Dictionary<string, AsyncSceneFolderCtrl> _Ctrls = new Dictionary<string, AsyncSceneFolderCtrl>();
	}
}
