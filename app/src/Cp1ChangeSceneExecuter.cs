/*
 * Switches between a movie scene and a car scene that are both given as subfolders of this
 * object's folder. ChangeInGameScene deactivates the movie folder. executeChange turns on updating
 * and drawing of SyncObject_CarScene and deactivates the car folder. Each late update polls the
 * player's SequenceController for the highest-weight Cp1ChangeSceneTrack. When that track is set
 * and asks to execute, it runs executeChange and stops this object's own updating, so the poll
 * ends there.
 */
namespace app
{
	using via;

	public class Cp1ChangeSceneExecuter : via.Behavior
	{
		public string MovieSceneFolderName = "";
		public string CarSceneFolderName = "";
		public via.GameObjectRef SyncObject_CarScene;

		private via.Folder MovieScene;
		private via.Folder CarScene;

		private SequenceTrackObject.Cp1ChangeSceneTrack targetTrack = new SequenceTrackObject.Cp1ChangeSceneTrack();

		public override void awake()
		{
			// Paths are relative to this object's folder: folder Stage with name Movie resolves
			// Stage/Movie.
			MovieScene = via.SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + MovieSceneFolderName);
			CarScene = via.SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + CarSceneFolderName);
		}

		public override void lateUpdate() {
			ckExecute();
		}

		public override void onDestroy()
		{
			MovieScene = null;
			CarScene = null;
		}

		public void ChangeInGameScene()
		{
			if (MovieScene != null)
			{
				MovieScene.deactivate();
			}
		}

		public void executeChange()
		{
			if(SyncObject_CarScene.Target != null)
			{
				SyncObject_CarScene.Target.UpdateSelf = true;
				SyncObject_CarScene.Target.DrawSelf = true;
			}
			if (CarScene != null)
			{
				CarScene.deactivate();
			}
		}

		private void ckExecute() {

			if (ObjectManager.Instance == null) {
				return;
			}

			GameObject obj = ObjectManager.Instance.getPlayer();
			if (obj == null) {
				return;
			}

			var seqCtrl = obj.getComponent<SequenceController>();
			if (seqCtrl == null) {
				return;
			}

			seqCtrl.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Cp1ChangeSceneTrack>(0, targetTrack, (s)=>{
				if (s.IsSet == false) {
					return;
				}

				if (s.Execute) {
					executeChange();
					GameObject.UpdateSelf = false;
				}
			});
		}
	}
}
