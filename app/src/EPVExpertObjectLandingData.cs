/*
 * Holds the editor-set data for object landing effects, such as a dual-blade enemy's landing
 * attack. Each ObjectLandingElement keeps its settings in private serialized fields and exposes
 * them only through read-only properties. providerType links this data to EPVExpertObjectLanding.
 * Target IDs are offered in the editor from EffectHelper's candidate list for this data type.
 */
using System.Collections.Generic;
using via.attribute;
using via;

namespace app
{

/// <summary>
/// 双剣の敵の着地攻撃とかに
/// </summary>
[MenuCategoryAttribute("Behavior/Effect/Data/")]
public class EPVExpertObjectLandingData : EPVData<EPVExpertObjectLandingData.ObjectLandingElement>
{	
	/// <summary>
	/// Returns the behaviour type that this data configures.
	/// </summary>
	public override System.Type providerType 			 { get {return typeof(EPVExpertObjectLanding);} }

	/// <summary>
	/// 回転方向
	/// </summary>
	public enum ZDirectionType
	{
		/// <summary>
		/// 攻撃方向
		/// </summary>
		AttackDirection = 0,
		/// <summary>
		/// 派生元の回転方向
		/// </summary>
		SawRotation,
	}
	[DynamicDisplayNameAttribute("Comment")]
	public class ObjectLandingElement : EPVExpertDataElement
	{
		/// <summary>
		/// ターゲットID
		/// </summary>
		[DataMemberAttribute][TextEnumSelectorAttribute("targetIDCandidates")]
		string TargetID = ""; 
		/// <summary>
		/// 攻撃の種類
		/// </summary>
		[DataMemberAttribute]
		EPVDefine.AttackTypeEnum AttackType = EPVDefine.AttackTypeEnum.Slash;
		/// <summary>
		/// 回転方向
		/// </summary>
		[DataMemberAttribute]
		ZDirectionType ZDirection = ZDirectionType.AttackDirection;
		/// <summary>
		/// 繰り返しを行うかどうか
		/// </summary>
		[DataMemberAttribute]
		bool IsRepeat = true;
		/// <summary>
		/// 繰り返しを行う時間、フレーム指定
		/// </summary>
		[DataMemberAttribute]
		Range RepeatIntervalFrame = new Range(6, 12);
		/// <summary>
		/// スカーのID
		/// </summary>
		[DataMemberAttribute]
		int RecordScarID  = -1;



		/// <summary>
		/// This list is excluded from serialization and hidden in the editor; it only supplies the
		/// choices for the TargetID selector.
		/// </summary>
		[IgnoreDataMemberAttribute][BrowsableAttribute(false)]
		public List<string> targetIDCandidates { get { return EffectHelper.targetID.getCandidates(typeof(EPVExpertObjectLandingData)); } }

		/// <summary>
		/// The getters return the stored values unchanged, so the defaults apply until the data
		/// sets them: TargetID is empty, AttackType is Slash, ZDirection is AttackDirection and
		/// IsRepeat is true.
		/// </summary>
		public string targetId   { get { return TargetID; } }
		public EPVDefine.AttackTypeEnum attackType { get { return AttackType; } }
		public ZDirectionType zDirection { get { return ZDirection; } }
		public bool isRepeat  { get { return IsRepeat; } }
		/// <summary>
		/// The default value is Range(6, 12); it is given in frames.
		/// </summary>
		public Range repeatIntervalFrame { get { return RepeatIntervalFrame; } }
		/// <summary>
		/// The default value is -1.
		/// </summary>
		public int recordScarID { get { return RecordScarID; } }
	}
}

}
