/*
 * Registers the owning game object with the menu manager's scene menu holder on start and
 * unregisters it on destroy. Its name comes from _Name or, when that is blank or whitespace, from
 * the game object's name.
 */
using via.attribute;

namespace app
{
	public class SceneMenuHolderTarget : via.Behavior
	{
		// プロパティ：名前
		public string Name
		{
			get
			{
				if (string.IsNullOrWhiteSpace(_Name) == true)
				{
					return GameObject.Name;
				}
				return _Name;
			}
		}

		public override void start()
		{
			addSceneMenuHolder();
		}

		public override void onDestroy()
		{
			// NOTE : シーンが破棄されたら自分自身をリストから削除する
			// MenuManager は最後に破棄されるため、新しいシーンが用意される前に処理しなくてはならない
			removeSceneMenuHolder();
		}

		// 登録
		private void addSceneMenuHolder()
		{
			// Requires the MenuManager instance to exist by the time start runs.
			SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.addMenu(this);
		}

		// 登録解除
		private void removeSceneMenuHolder()
		{
			// NOTE : Decoders( スキル同期力コア ) がシーン遷移時に onDestroy で呼び出されるため、シーン破棄順によっては MenuManager が null になってしまう
			if (SingletonBehavior<MenuManager>.Instance != null) 
				SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.removeMenu(this);
		}

		[DataMember, DescriptionAttribute("SceneMenuHolderから取得する時に指定する名前。指定無しでGameObject名になります。")]
		private string _Name = "";
	}
}
