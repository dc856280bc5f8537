/*
 * Answers whether a position has reached either entrance of a narrow passage, with front and back
 * taken relative to the side the character entered from. Entrance transforms are cached in doAwake
 * and cleared in doOnDestroy.
 */
using via;
using via.attribute;
using app;
using app.Collision;

namespace app
{
	public class NarrowArea : DoomsBehavior
	{
		[DataMember, Description("正面入り口のオブジェクト")]
		GameObjectRef FrontEntranceObject;

		[DataMember, Description("裏面入り口のオブジェクト")]
		GameObjectRef BackEntranceObject;

		Transform FrontEntrance;
		Transform BackEntrance;

		protected override void doAwake()
		{
			base.doAwake();

			this.gatherComponents();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			this.releaseComponents();
		}

		/// <summary>
		/// Entered from the back, the front end is the front entrance; entered from the front, it
		/// is the back one. A point counts within 0.4 units (0.16 squared), and a missing entrance
		/// never matches.
		/// </summary>
		public bool isFrontEnd(vec3 position, bool isBackEnter)
		{
			var target = isBackEnter ? this.FrontEntrance : this.BackEntrance;
			return (target != null) && (MathEx.distanceSq(position, target.Position) <= NarrowArea.EndDistanceSq);
		}

		public bool isBackEnd(vec3 position, bool isBackEnter)
		{
			var target = isBackEnter ? this.BackEntrance : this.FrontEntrance;
			return (target != null) && (MathEx.distanceSq(position, target.Position) <= NarrowArea.EndDistanceSq);
		}

		private void gatherComponents()
		{
			var frontEntranceObject = this.FrontEntranceObject.Target;
			this.FrontEntrance = (frontEntranceObject != null) ? frontEntranceObject.Transform : null;

			var backEntranceObject = this.BackEntranceObject.Target;
			this.BackEntrance = (backEntranceObject != null) ? backEntranceObject.Transform : null;
		}

		private void releaseComponents()
		{
			this.FrontEntrance = null;
			this.BackEntrance = null;
		}
		
		static float EndDistanceSq	= 0.4f * 0.4f;

	}
}
