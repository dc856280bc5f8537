/*
 * Each late update looks up the target's Motion and Em3000ActionController if that has not yet
 * succeeded, then draws one line of text per motion layer. Setup is retried every frame until both
 * components exist; after that they are never looked up again.
 */
using via;
using via.attribute;
using app;
using app.Em3000;
using via.render;
using via.motion;

namespace app.Garnolor
{
	/// <summary>
	/// Draws the target's motion layers (bank, motion and frame of each) as debug text from an
	/// on-screen anchor, one layer every WidthDistance to the right.
	/// </summary>
	public class TestGarnolorDebugMotionDraw : DoomsUpdater
	{
		[DataMemberAttribute]
		private GameObjectRef ObjRefTarget;
		private bool IsSuccessSetup;
		private GameObject ObjTarget;
		private Motion TargetMotion;
		private Em3000ActionController TargetAction;
		
		
		[DataMemberAttribute]
		private Point Point = new Point(400.0f,0.0f);
		[DataMemberAttribute]
		private float WidthDistance = 300.0f;

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			if(!IsSuccessSetup)
				setup();
			if(IsSuccessSetup)
				draw(ObjTarget.Name,TargetMotion,Point);
		}
		
		private void draw(string name,Motion motion,Point point)
		{
			for(uint a = 0;a < motion.getLayerCount();++a)
			{
				TreeLayer layer = motion.getLayer(a);
				// Layer a is drawn at x = Point.x + WidthDistance * a. With the defaults, layers
				// 0, 1 and 2 start at x = 400, 700 and 1000 on the same row, and the frame is
				// truncated to an integer.
				via.gui.debug.drawString(name + " Layer" + a + " Bank:" + layer.MotionBankID + " Motion:" + layer.MotionID + " Frame:" + (int)layer.Frame,
					new Point(point.x + WidthDistance * a,point.y),new Size(20.0f,20.0f),Color.White);
			}
		}
		
		private void setup()
		{
			ObjTarget = ObjRefTarget.Target;
			if(null == ObjTarget)
				return;
			TargetMotion = ObjTarget.getComponent<Motion>();
			TargetAction = ObjTarget.getComponent<Em3000ActionController>();
			IsSuccessSetup = TargetMotion != null && TargetAction != null;
		}
		
	}
}
