/*
 * Holds extra per-motion data as serialized, compressed lists of packed integers for root
 * movement, contact state, foot state and left and right foot sliding, plus an ID. ContactStatus
 * defines bit flags for feet and hands, and two static helpers test them for one side. clear
 * empties every list and zeroes the ID but leaves Version.
 */
using System;
using System.Collections.Generic;

namespace app
{
	public class MotionExtraData : MotionAppendDataBase
	{
		[via.attribute.DataMember]
		private int Version = 1;

		[via.attribute.DataMember]
		private UInt32 ID = 0;
		public uint id { get { return ID; } }

		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<uint> RootSpeedAndMoveDir = new List<uint>();	// 足裏の根元位置とXZ平面移動情報保持.方向は全周

		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<uint> ContactStatusList = new List<uint>();	// フィッティングする場合に参照する接地状態
		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<uint> FootStatusList = new List<uint>();

		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<ulong> LeftFootSlideList = new List<ulong>();	// 左足フィッティング情報保持.位置更新用
		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<ulong> RightFootSlideList = new List<ulong>();

		/// <summary>
		/// Bits 0–7 cover legs and toes and bits 8–15 cover hands. Compound values such as
		/// LeftLegFix are sums of distinct single bits, so they equal their bitwise OR; LegAll
		/// (0xff) is all of bits 0–7.
		/// </summary>
		[Flags]
		public enum ContactStatus : int
		{
			None = 0,

			LeftLegContact			= (1 << 0),
			RightLegContact			= (1 << 1),
			LeftLegStop				= (1 << 2),
			RightLegStop			= (1 << 3),
			LeftLegFix				= (LeftLegContact + LeftLegStop),
			RightLegFix				= (RightLegContact + RightLegStop),

			BothLegContact			= (LeftLegContact + RightLegContact),
			BothLegFix				= (LeftLegFix + RightLegFix),

			LeftLegStep				= (1 << 4),	//歩き
			RightLegStep			= (1 << 5),

			LeftToeStop				= (1 << 6),	//つま先Stop
			RightToeStop			= (1 << 7),
			LeftToeFix				= (LeftLegContact + LeftToeStop),	//足裏do足先Stop
			RightToeFix				= (RightLegContact + RightToeStop),

			BothToeFix				= (LeftToeFix + RightToeFix),

			LegAll					= 0xff,

			LeftHandContact			= (1 << 8),
			RightHandContact		= (1 << 9),
			LeftHandStop			= (1 << 10),
			RightHandStop			= (1 << 11),
			LeftHandFix				= (LeftHandContact + LeftHandStop),
			RightHandFix			= (RightHandContact + RightHandStop),

			BothHandContact			= (LeftHandContact + RightHandContact),
			BothHandFix				= (LeftHandFix + RightHandFix),

			LeftHandStep			= (1 << 12),
			RightHandStep			= (1 << 13),

			LeftHandTipStop			= (1 << 14),	//手先Stop
			RightHandTipStop		= (1 << 15),
			LeftHandTipFix			= (LeftHandContact + LeftHandTipStop),	//手の平do手先Stop
			RightHandTipFix			= (RightHandContact + RightHandTipStop),

			BothHandTipFix			= (LeftHandTipFix + RightHandTipFix),
		}

		/// <summary>
		/// True only when every bit of one compound is present. On the left that is contact plus
		/// leg stop (5) or contact plus toe stop (0x41). Example: 0x41 is a toe fix, while contact
		/// alone (1) matches neither.
		/// </summary>
		public static bool isFootOrToeFix( ContactStatus status, bool isLeft )
		{
			ContactStatus Fix	= ContactStatus.RightLegFix;
			ContactStatus TipFix = ContactStatus.RightToeFix;
			if( isLeft )
			{
				Fix = ContactStatus.LeftLegFix;
				TipFix = ContactStatus.LeftToeFix;
			}
			return ((status & Fix) == Fix) || ((status & TipFix) == TipFix);
		}

		/// <summary>
		/// Tests only the contact bit of the chosen side; other bits do not matter.
		/// </summary>
		public static bool isLegContact( ContactStatus status, bool isLeft )
		{
			ContactStatus Contact	= ContactStatus.RightLegContact;
			if( isLeft )
			{
				Contact = ContactStatus.LeftLegContact;
			}
			return (status & Contact) == Contact;
		}

		public override void clear()
		{
			ID = 0;
			RootSpeedAndMoveDir.Clear();
			ContactStatusList.Clear();
			FootStatusList.Clear();
			LeftFootSlideList.Clear();
			RightFootSlideList.Clear();
		}
	}
}
