/*
 * Wraps a GUI in a GUIController so the left stick can switch its view's common state. Awake
 * either instantiates Prefab at this position or uses this object's own GUI component; start can
 * disable the view, and update sets Normal, Pushed, MouseOver or Disable from stick left, down, up
 * or right.
 */
using via;
using via.gui;
using via.timeline;
using via.attribute;
using via.hid;



namespace app.test
{
	[MenuCategory("Behavior/Test/Fentelin/")]
	public class TestGUIFentelin : Behavior
	{
		GUIController GUI;

		[DataMember]
		Prefab Prefab = new Prefab();
		
		[DataMember]
		bool UsePrefab;
		
		[DataMember]
		bool DisableStart;

		public override void awake()
		{
			base.awake();

			// With UsePrefab set but an invalid prefab or a null instance, no controller is made
			// and the own GUI is not tried.
			if ( UsePrefab && Prefab.Valid )
			{
				GameObject obj = Prefab.instantiate( GameObject.Transform.Position );
				
				if ( obj != null )
				{
					GUI = new GUIController( obj );
					return;
				}
			}
			else
			{
				GUI obGUI = GameObject.getComponent<GUI>();
				
				if ( obGUI != null )
				{
					GUI = new GUIController( GameObject );
				}
			}
		}


		public override void start()
		{
			base.start();
			
			// GUI is null when awake found nothing, so this and update skip.
			if ( DisableStart && GUI != null )
			{
				View view = GUI.Component.View;
				
				if ( view != null )
				{
					view.setCommonState( CommonState.Disable );
				}
			}
		}


		public override void update()
		{
			base.update();

			if ( GUI != null )
			{
				View view = GUI.Component.View;
				if ( view != null )
				{
					if ( MergeDevice.getButtonDown( GamePadButton.LStickLeft) )
					{
						 view.setCommonState( CommonState.Normal );
					}


					if ( MergeDevice.getButtonDown( GamePadButton.LStickDown ) )
					{
						 view.setCommonState( CommonState.Pushed );
					}


					if ( MergeDevice.getButtonDown( GamePadButton.LStickUp) )
					{
						 view.setCommonState( CommonState.MouseOver );
					}


					if ( MergeDevice.getButtonDown( GamePadButton.LStickRight) )
					{
						 view.setCommonState( CommonState.Disable );
					}
				}
			}
		}


		public override void lateUpdate()
		{
			base.lateUpdate();
		}
	}
}
