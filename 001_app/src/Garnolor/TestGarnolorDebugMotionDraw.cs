using via;
using via.attribute;
using app;
using app.Em3000;
using via.render;
using via.motion;

namespace app.Garnolor
{
	/// <summary>
	/// Holds a target, its motion and action controller plus an on-screen anchor and width; the
	/// update, draw and setup bodies are empty, so nothing is drawn.
	/// </summary>
	public class TestGarnolorDebugMotionDraw : DoomsUpdater
	{
		[DataMemberAttribute]
		private GameObjectRef ObjRefTarget;
		private bool IsSuccessSetup;
		private GameObject ObjTarget;
		private Motion TargetMotion;
		private Em3000ActionController TargetAction;
		
		
		/// <summary>
		/// Screen anchor point, with WidthDistance as horizontal spacing.
		/// </summary>
		[DataMemberAttribute]
		private Point Point = new Point(400.0f,0.0f);
		[DataMemberAttribute]
		private float WidthDistance = 300.0f;

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
		}
		
		private void draw(string name,Motion motion,Point point)
		{
			
		}
		
		private void setup()
		{
		}
		
	}
}
