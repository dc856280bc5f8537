/*
 * Keeps a named list of prefabs and shows one of them as a child object. activateFineArt puts the
 * chosen prefab into standby. update instantiates it once the prefab reports Ready and then
 * positions its texture for the current language. deactivateFineArt destroys the instance and
 * releases the standby.
 */
using via;
using via.gui;
using debug = via.debug;
using via.attribute;

namespace app {
[MenuCategory("Behavior/UI/")]
public class FileArtContainer : Behavior {
	public enum FileArtState {
		Hide,
		Standby,
		Show,
	}

	[DynamicDisplayName("Name")]
    public class FileArt {
		public string Name;
		public Prefab Prefab;
    }

	[DataMember]
	private System.Collections.Generic.List<FileArt> FileArtList = new System.Collections.Generic.List<FileArt>();

	FileArtState State;
	Prefab ShowPrefab;
	GameObject ShowObject;

	#region オーバライド
	public override void update () {
		base.update();
		switch (this.State) {
			case FileArtState.Standby:
				// Polled each frame while in Standby; instantiation waits on the prefab's Ready
				// flag.
				if (this.ShowPrefab.Ready) {
					this.ShowObject = this.ShowPrefab.instantiate(vec3.Zero);
					this.ShowObject.Transform.Parent = this.GameObject.Transform;
					this.State = FileArtState.Show;

					// マルチトランスレーション対応のため位置調整
					this.setupGUI();
				}
				break;
		}
	}
	#endregion

	#region パブリックメソッド
	public bool activateFineArt(string name) {
		FileArt source = this.FileArtList.Find((FileArt o) => {
			return (o.Name == name);
		});

		if (source == null) {
			debug.warningLine(name + "のファイル背景を見つかりませんでした。");
			return false;
		}

		// 重複チェック
		if (this.ShowPrefab != null && this.ShowPrefab == source.Prefab) {
			return true;
		}

		this.ShowPrefab = source.Prefab;
		this.ShowPrefab.Standby = true;
		this.State = FileArtState.Standby;

		return true;
	}

	public void deactivateFineArt() {
		if (this.ShowObject != null) {
			GameObject.destroy(this.ShowObject);
			this.ShowObject = null;
		}

		if (this.ShowPrefab != null) {
			this.ShowPrefab.Standby = false;
			this.ShowPrefab = null;
		}

		this.State = FileArtState.Hide;
	}
	#endregion
	
	#region プライベートメソッド
	private void setupGUI() {
		if (this.ShowObject == null) {
			return;
		}
		
		GUIController guiControl = new GUIController(this.ShowObject);
        Texture tex = guiControl.getObject<Texture>("/main/c_file/t_file");
		vec3 posDef = vec3.Zero;
		vec3 posMtr = new vec3(-640.0f, 0, 0);

		if (tex != null) {
			// Only Language.MTR shifts the texture 640 units left; every other language keeps it
			// at the origin.
			tex.Position = (via.gui.GUISystem.MessageLanguage == Language.MTR) ? posMtr : posDef;
		}
	}
	#endregion
};

}
