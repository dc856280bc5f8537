/*
 * Extends the enemy breath controller for NPCs with a condition and a breath speed set from code,
 * mirrored into serialized fields marked for Wwise. Each updateParameters copies the speed across
 * and, when the condition differs from its mirror, copies it too and restarts the breath.
 */
namespace app
{
	[via.attribute.UpdateOrderAttribute( 10 )]
	public class NpcBreathController : EnemyBreathController
	{
		// ==============================================================
		// Public Enumu
		// ==============================================================
		

		public enum ConditionType
		{
			Normal	,
			Weak	,
			Scared	,
			Vigilance,
			Cry,
		}




		// ==============================================================
		// Property Variables
		// ==============================================================

		[via.attribute.IgnoreDataMemberAttribute]
		public ConditionType npcCondition { get ; set; }
		
		[via.attribute.IgnoreDataMemberAttribute]
		public float breathSpeed { get ; set; }
		
		//-- MMTM向け
		[via.attribute.DataMemberAttribute()]
		[via.attribute.BrowsableAttribute( false )]
		[via.attribute.WwisePropertyAttribute]
		private ConditionType	NpcCondition;
		
		[via.attribute.DataMemberAttribute()]
		[via.attribute.BrowsableAttribute( false )]
		[via.attribute.WwisePropertyAttribute]
		private float	Speed;




		// ==============================================================
		// Inherited Variables
		// ==============================================================
		
		/// ゲーム開始時に呼ばれる
		protected override void doStart()
		{
			base.doStart();
			
			isMoveTypeSwitchEnable = false;
		
			// Both copies start as Normal, so no restart happens until code sets another
			// condition.
			NpcCondition = ConditionType.Normal;
			npcCondition = NpcCondition;
		}
		
		/// enable , disable が切り替わる時に呼ばれる
		protected override void updateParameters()
		{
			base.updateParameters();
			
			// Speed is copied on every call, with no change check.
			Speed = breathSpeed;

			// Only a real change triggers requestRestartBreath; setting the same condition again
			// does nothing.
			if ( NpcCondition	!= npcCondition )
			{
				NpcCondition = npcCondition;
				requestRestartBreath();
			}
		}
	}
}
