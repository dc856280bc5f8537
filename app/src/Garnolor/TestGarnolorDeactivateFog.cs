/*
 * Turns the main camera's FogController and Fog components on or off together and reapplies that
 * state every frame. Both components are looked up lazily, and the lookup is retried on each call
 * until both are found.
 */
using via;
using via.attribute;
using via.render;
using app;

namespace app.Garnolor
{
	public class TestGarnolorDeactivateFog : DoomsBehavior
	{	
		private bool IsSuccessSetup;
		private FogController FogController = null;
		private Fog Fog = null;
		private bool IsActiveFog;

		public override void update()
		{
			base.update();
			// IsActiveFog starts false, so once setup succeeds the fog is switched off every frame
			// until ActivateFog is invoked.
			if(IsActiveFog)
				ActivateFog();
			else
				DeactivateFog();
		}
		
		[ActionAttribute]
		public void DeactivateFog()
		{
			if(!IsSuccessSetup)
				setup();
			if(!IsSuccessSetup)
				return;
			IsActiveFog = false;
			FogController.Enabled = false;
			Fog.Enabled = false;
		}
		
		[ActionAttribute]
		public void ActivateFog()
		{
			if(!IsSuccessSetup)
				setup();
			if(!IsSuccessSetup)
				return;
			IsActiveFog = true;
			FogController.Enabled = true;
			Fog.Enabled = true;
		}
		
		private void setup()
		{
			Camera mainCamera = CameraManager.Instance.mainCamera;
			if(mainCamera == null)
				return;
			GameObject go = mainCamera.GameObject;
			FogController = go.getComponent<FogController>();
			if(FogController == null)
				return;
			Fog = go.getComponent<Fog>();
			if(Fog == null)
				return;
			IsSuccessSetup = true;
		}
	
	}
}
