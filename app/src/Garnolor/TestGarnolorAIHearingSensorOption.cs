/*
 * Test actions that change the isUseOnlyDistance option of the AIHearingSensor on the object
 * referenced by ObjRefTarget. Each action looks up the sensor and passes the chosen Level and
 * IsUseOnlyDistance to one sensor setter. It then reads back the flag for every level into
 * IsUseOnlyDistanceByLevel and logs it, so the serialized array matches the sensor after each
 * change.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;

namespace app.Garnolor
{
	public class TestGarnolorAIHearingSensorOption : DoomsBehavior
	{
		[DataMemberAttribute]
		private DetectionParam.Level Level;
		[DataMemberAttribute]
		private Boolean IsUseOnlyDistance;
		[DataMemberAttribute]
		private GameObjectRef ObjRefTarget;
		
		/// <summary>
		/// Read-back copy of the sensor flag for each level, refreshed only by outputLog. Its
		/// length must stay at least the loop bound in outputLog, or the write there throws
		/// IndexOutOfRangeException.
		/// </summary>
		[DataMemberAttribute]
		private Boolean[] IsUseOnlyDistanceByLevel = new Boolean[6];
		
		[ActionAttribute, DisplayName("全て")]
		public void setIsUseOnlyDistanceAll()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistanceAll(IsUseOnlyDistance);
			outputLog(hs);
		}
		
		[ActionAttribute, DisplayName("以上")]
		public void setIsUseOnlyDistanceFurther()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistanceFurther(Level,IsUseOnlyDistance);
			outputLog(hs);
		}
		
		[ActionAttribute, DisplayName("より高い")]
		public void setIsUseOnlyDistanceHigher()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistanceHigher(Level,IsUseOnlyDistance);
			outputLog(hs);
		}
		
		[ActionAttribute, DisplayName("等しい")]
		public void setIsUseOnlyDistance()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistance(Level,IsUseOnlyDistance);
			outputLog(hs);
		}
		
		[ActionAttribute, DisplayName("以下")]
		public void setIsUseOnlyDistanceBelow()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistanceBelow(Level,IsUseOnlyDistance);
			outputLog(hs);
		}
		
		[ActionAttribute, DisplayName("未満")]
		public void setIsUseOnlyDistanceUnder()
		{
			AIHearingSensor hs = getHearingSensor();
			if(hs == null)
				return;
			hs.setIsUseOnlyDistanceUnder(Level,IsUseOnlyDistance);
			outputLog(hs);
		}
		
		/// <summary>
		/// Returns null when the reference has no target or the target lacks an AIHearingSensor,
		/// which turns every action into a no-op.
		/// </summary>
		private AIHearingSensor getHearingSensor()
		{
			GameObject obj = ObjRefTarget.Target;
			if(obj == null)
				return null;
			AIHearingSensor hs = obj.getComponent<AIHearingSensor>();
			return hs;
		}
		
		private void outputLog(AIHearingSensor hearingSensor)
		{
			if(null==hearingSensor)
				return;
			// The loop index is cast to DetectionParam.Level, so levels 0 to 5 are queried in
			// order.
			for(int level = 0;level<6;++level)
			{
				IsUseOnlyDistanceByLevel[level] = hearingSensor.getIsUseOnlyDistance((DetectionParam.Level)level);
				debug.infoLine("AIHearingSensor.IsUseOnlyDistanceByLevel[" + level + "]:" + IsUseOnlyDistanceByLevel[level]);
			}
		}
	}
}
