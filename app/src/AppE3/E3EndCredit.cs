/*
 * Places its own GUI object at a fixed point turned -90 degrees on Y. It also switches off the
 * camera-following components on a second, referenced object and pins that object to a fixed pose
 * every frame. When the main window's state animation finishes, it hides itself.
 */
namespace AppE3 {
	
	[via.attribute.MenuCategoryAttribute("E3UI")]
	public class E3EndCredit : via.Behavior {
		
		public void initialize()
		{
			this.GameObject.UpdateSelf = true;
			this.GameObject.DrawSelf = true;
			this.GameObject.Transform.Position = new via.vec3(9.2724f, 1.0174f, 17.904f);
			this.GameObject.Transform.EulerAngle = new via.vec3(0.0f, via.math.deg2rad(-90.0f), 0.0f);
			
			// RotGUIObjectLocal is set only here, and update dereferences it every frame, so
			// initialize has to run before updates begin.
			this.RotGUIObjectLocal = this.RotGUIObject.Target;
			
			E3ConstCamera comp  = this.RotGUIObjectLocal.getComponent<E3ConstCamera>();
			E3MorpheusCameraTracking comp2 = this.RotGUIObjectLocal.getComponent<E3MorpheusCameraTracking>();
			// Both components must be present; if either is missing neither is disabled, though
			// update still forces the pose each frame.
			if(comp != null && comp2 != null)
			{
				comp.Enabled = false;
				comp2.Enabled = false;
				this.RotGUIObjectLocal.Transform.EulerAngle = new via.vec3(0.0f, via.math.deg2rad(90.0f), 0.0f);
				this.RotGUIObjectLocal.Transform.Position = new via.vec3(12.2724f, 0.95f, 17.904f);
			}
		}

		public void finalize()
		{
			this.GameObject.UpdateSelf = false;
			this.GameObject.DrawSelf =  false;
		}
		
		public override void awake()
		{
			this.GUI = new via.gui.GUIController(this.GameObject);
			this.window = this.GUI.getObject<via.gui.Window>("main");
			this.window.StateFinished += this.StateFinished;
		}
		
		public override void update()
		{
			this.RotGUIObjectLocal.Transform.EulerAngle = new via.vec3(0.0f, via.math.deg2rad(90.0f), 0.0f);
			this.RotGUIObjectLocal.Transform.Position = new via.vec3(12.2724f, 0.95f, 17.904f);
		}
		
		private void StateFinished(via.gui.Control control)
		{
			via.debug.infoLine("E3EndCredit::StateFinished");
			this.GameObject.DrawSelf = false;
		}
		

		[via.attribute.DataMemberAttribute]
		private via.GameObjectRef RotGUIObject;
		
		private via.gui.GUIController GUI;
		
		private via.gui.Window window;
		
		private via.GameObject RotGUIObjectLocal;

	}//public class E3EndCredit : via.Behavior {

}//namespace AppE3 {
