/*
 * Defines editor-serialized settings for blood effects on character hits, and links them to
 * EPVExpertCharacterBlood through providerType. One value, SwitchResourceDistance, is shared by
 * the whole data set. Each CharaBloodElement holds per-hit settings: which effect resource to use,
 * what it targets and which attack triggers it, where and in which direction it is placed, and how
 * often it repeats. It also holds settings for stamping blood decals. Every setting is a private
 * DataMember field, exposed through a read-only property of the same name in lower camel case.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.effect;

namespace app
{
	[MenuCategory("Behavior/Effect/Data/")]
	public class EPVExpertCharacterBloodData : EPVData<EPVExpertCharacterBloodData.CharaBloodElement>
	{
		public enum DamageHitTypeEnum
		{
			None,
			WeakPoint,
			NumPoint
		}

		/// <summary>
		/// Choices for which direction the effect's Z axis follows; elements default to
		/// AttackDirection.
		/// </summary>
		public enum ZDirectionType
		{		
			CollisionNormal,
			InverseCollisionNormal,
			AttackDirection,
			InverseAttackDirection,
			SawRotation
		}

		#region Public Properties
		/// <summary>
		/// Read-only access to a value that is set only through serialization or the editor, with a
		/// default of 1.5.
		/// </summary>
		public float	switchResourceDistance		{ get{return SwitchResourceDistance;} }

		public override Type providerType
		{
			get { return typeof(EPVExpertCharacterBlood); }
		}
		#endregion

		#region Datamember
		/// <summary>
		/// Per the element descriptions, when an element has IsChangeResourceAtClose set and the
		/// emission point is closer to the camera than this distance, the effect is created from
		/// ResourceAtClose instead.
		/// </summary>
		[DataMember]
		float	SwitchResourceDistance = 1.5f;
		#endregion

		[DynamicDisplayName("Comment")]
		public class CharaBloodElement : EPVExpertDataElement
		{
			#region Public Properties
			/// <summary>
			/// Not serialized and hidden from the editor, this list exists only to feed the
			/// TextEnumSelector on TargetID. Its candidates come from EffectHelper.targetID, keyed
			/// on the owning data type.
			/// </summary>
			[IgnoreDataMember][Browsable(false)]	public List<String>	targetIDCandidates { get{ return EffectHelper.targetID.getCandidates( typeof(EPVExpertCharacterBloodData) );	} }
			#endregion

			#region Public Properties
			public bool						isChangeResourceAtClose		{ get{return IsChangeResourceAtClose;} }
			public via.effect.ProviderData	resourceAtClose				{ get{return ResourceAtClose;} }
			public string					targetId					{ get{return TargetID;} }
			public EPVDefine.AttackTypeEnum	attackType					{ get{return AttackType;} }
			public int						specialAttackID				{ get{return SpecialAttackID;} }
			public DamageHitTypeEnum		damageHitType				{ get{return DamageHitType;} }
			public bool						isEmitFromAttacker			{ get{return IsEmitFromAttacker;} }
			public float					emitOffset					{ get{return EmitOffset;} }
			public ZDirectionType			zDirection					{ get{return ZDirection;} }
			public bool						isEmitOnExit				{ get{return IsEmitOnExit;} }
			public bool						isRepeat					{ get{return IsRepeat;} }
			public via.Range				repeatIntervalFrame			{ get{return RepeatIntervalFrame;} }
			public int						recordBloodID				{ get{return RecordBloodID;} }
			public bool						isRepeatRecordBlood			{ get{return IsRepeatRecordBlood;} }
			public via.Range				repeatRecordBloodIntervalFrame	{ get{return RepeatRecordBloodIntervalFrame;} }
			public int						recordScarID				{ get{return RecordScarID;} }
			public float					recordSearchTerrainDistanceFront{ get{return RecordSearchTerrainDistanceFront;} }
			public float					recordSearchTerrainDistanceDown	{ get{return RecordSearchTerrainDistanceDown;} }
			#endregion

			#region Datamember
			/// <summary>
			/// This resource is ignored unless IsChangeResourceAtClose is checked.
			/// </summary>
			[DataMember][Description("近距離用のエフェクトデータ。※IsChangeResourceAtCloseにチェックが入ってなければ無効")]
			ProviderData					ResourceAtClose = new ProviderData();
			[DataMember][Description("近距離用データ(ResourceAtCloseで設定したリソース)を使うかどうか。\n※使う場合、エフェクトの発生位置とカメラの位置がSwitchResourceDistanceより近ければ、近距離用データでエフェクトを生成します。")]
			bool							IsChangeResourceAtClose = false;
			[DataMember][Description("エフェクトの発生対象"), TextEnumSelector("targetIDCandidates")]
			string							TargetID = "";
			[DataMember][Description("攻撃の種類")]
			EPVDefine.AttackTypeEnum		AttackType = EPVDefine.AttackTypeEnum.Slash;
			[DataMember][Description("イベント中などで通常攻撃とは違うエフェクトを呼び出すためのID")]
			int								SpecialAttackID = -1;
			[DataMember][Description("ダメージの種類。弱点なのかなど")]
			DamageHitTypeEnum				DamageHitType = DamageHitTypeEnum.None;
			[DataMember][Description("チェックを入れると攻撃側(武器など)からエフェクトを出す")]
			bool							IsEmitFromAttacker = false;
			[DataMember][Description("ダメージ側のコリジョンの法線方向に沿って、エフェクトの位置にオフセットをかける\nプラスでコリジョンから離れる(浮かす)、マイナスでコリジョンに埋まる")]
			float							EmitOffset = 0.0f;
			[DataMember][Description("ダメージ側のコリジョンの法線方向に沿って、エフェクトの位置にオフセットをかける\nプラスでコリジョンから離れる(浮かす)、マイナスでコリジョンに埋まる")]
			ZDirectionType					ZDirection = ZDirectionType.AttackDirection;
			[DataMember][Description("チェックを入れると当たり判定が外れた時にエフェクトを出す")]
			bool							IsEmitOnExit = false;
			[DataMember][Description("チェックを入れると当たりが当たっている間繰り返しエフェクトを出す")]
			bool							IsRepeat = false;
			/// <summary>
			/// DynamicBrowsable shows this range only while IsRepeat is true; the default range is
			/// 6 to 12 frames.
			/// </summary>
			[DataMember][Description("繰り返しだす時のエフェクトの発生間隔"), DynamicBrowsable(nameof(IsRepeat), true)]
			via.Range						RepeatIntervalFrame = new via.Range(6,12);
			/// <summary>
			/// Selects which Stamp and Decal entry in the blood RecordOrderList gets applied.
			/// </summary>
			[DataMember][Description("血のRecordOrderListの中のID。指定されたIDのStamp＆Decalを貼り付ける")]
			int								RecordBloodID = 0;
			[DataMember][Description("チェックを入れると当たりが当たっている間繰り返し血のStamp&Decalを貼る")]
			bool							IsRepeatRecordBlood = false;
			/// <summary>
			/// Unlike RepeatIntervalFrame, this range carries no DynamicBrowsable, so the editor
			/// shows it even when IsRepeatRecordBlood is off.
			/// </summary>
			[DataMember][Description("チェックを入れると当たりが当たっている間繰り返し血のStamp&Decalを貼る")]
			via.Range						RepeatRecordBloodIntervalFrame = new via.Range(6,12);
			[DataMember]
			int								RecordScarID = 0;
			/// <summary>
			/// A decal is applied only if a hit lies within this distance along the effect
			/// direction, 1.5 by default.
			/// </summary>
			[DataMember][Description("エフェクト方向に対して、エフェクト当たりがこの距離以内にあればデカール貼る")]
			float							RecordSearchTerrainDistanceFront = 1.5f;
			/// <summary>
			/// The same test along the downward direction, 3.0 by default.
			/// </summary>
			[DataMember][Description("下方向に対して、エフェクト当たりがこの距離以内にあればデカール貼る")]
			float							RecordSearchTerrainDistanceDown = 3.0f;
			#endregion
		}

	}
}
