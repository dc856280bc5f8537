/*
 * Maps each symbolic MessageTag to a via.gui.MsgID Guid, and groups tags into lists by situation.
 * The private dictionary MessageDic is the only link between a tag and its Guid. getMessageId
 * reads that dictionary and returns Guid.Empty for any tag without an entry. MessageListPack is
 * instance data: each new pack builds its own lists of tags, and a tag taken from one of those
 * lists resolves to its Guid through getMessageId. Adding a message means extending the enum,
 * adding a dictionary entry and, where it fits, adding the tag to a list in the pack.
 */
using System;
using System.Collections.Generic;

namespace app
{
	/// <summary>
	/// Messages used by Em3600.
	/// </summary>
	public class Em3600Message
	{
		/// <summary>
		/// Tag for Em3600 messages.
		/// </summary>
		public enum MessageTag
		{
			/// <summary>
			/// Members take implicit integer values in declaration order starting at zero, so
			/// BossRoomEnter is 0 and HighTension_v5 is 48. Inserting or reordering members shifts
			/// every later value, which matters if a tag is ever stored or compared as an integer.
			/// BossRoomEnter has a dictionary entry but belongs to no MessageListPack list.
			/// </summary>
			BossRoomEnter,
			/// <summary>
			/// The three MountStart tags are the whole contents of MountStartMessage, in this same
			/// order.
			/// </summary>
			MountStart_v0,
			MountStart_v1,
			MountStart_v2,
			/// <summary>
			/// ChokeStart_v0 is the only element of ChokeStartMessage.
			/// </summary>
			ChokeStart_v0,
			/// <summary>
			/// The two CellStart tags make up CellStartMessage.
			/// </summary>
			CellStart_v0,
			CellStart_v1,
			/// <summary>
			/// WindowStart_v0 maps to the same MsgID constant as DiscoveryPL_v0, so both tags
			/// return an identical Guid. WindowStartMessage holds both WindowStart tags.
			/// </summary>
			WindowStart_v0,
			WindowStart_v1,
			/// <summary>
			/// FloorStart_v0 maps to the same MsgID constant as DiscoveryPL_v1, so both tags return
			/// an identical Guid. FloorStartMessage holds both FloorStart tags.
			/// </summary>
			FloorStart_v0,
			FloorStart_v1,
			/// <summary>
			/// GrappleBite has no _v0 member. This single tag is the only element of BiteMessage.
			/// </summary>
			GrappleBite_v1,
			/// <summary>
			/// The three GrappleBiteHigh tags make up BiteHighMessage, in declaration order.
			/// </summary>
			GrappleBiteHigh_v0,
			GrappleBiteHigh_v1,
			GrappleBiteHigh_v2,
			/// <summary>
			/// DeathThroes is the second element of each of the four situation death lists:
			/// CellDeathMessage, ChokeDeathMessage, FloorDeathMessage and WindowDeathMessage. In
			/// each list the situation-specific tag declared below comes first. Removing or
			/// renaming DeathThroes therefore touches all four lists.
			/// </summary>
			DeathThroes,
			ChokeDeathThroes,
			CellDeathThroes,
			FloorDeathThroes,
			WindowDeathThroes,
			/// <summary>
			/// Damage_v0 and Damage_v1 have dictionary entries but appear in no MessageListPack
			/// list, so they reach a Guid only when passed directly to getMessageId.
			/// </summary>
			Damage_v0,
			Damage_v1,
			/// <summary>
			/// The six SearchPL tags form NoSensedMessage. Their suffix order does not match the
			/// order of the MsgID constants they map to, so the suffix says nothing about which id
			/// a tag resolves to.
			/// </summary>
			SearchPL_v0,
			SearchPL_v1,
			SearchPL_v2,
			SearchPL_v3,
			SearchPL_v4,
			SearchPL_v5,
			/// <summary>
			/// The three WalkWall tags form WallMoveMessage.
			/// </summary>
			WalkWall_v0,
			WalkWall_v1,
			WalkWall_v2,
			/// <summary>
			/// The GenerateSwagger tags fill GenerateStartMessage, while the GenerateSuccess tags
			/// below fill GenerateSuccessMessage.
			/// </summary>
			GenerateSwagger_v0,
			GenerateSwagger_v1,
			GenerateSuccess_v0,
			GenerateSuccess_v1,
			/// <summary>
			/// The two LMFAO tags form LMFAOMessage.
			/// </summary>
			LMFAO_v0,
			LMFAO_v1,
			/// <summary>
			/// The DiscoveryPL tags form DiscoveryMessage. Their Guids equal those of
			/// WindowStart_v0 and FloorStart_v0, so the result of a lookup cannot tell these tags
			/// apart.
			/// </summary>
			DiscoveryPL_v0,
			DiscoveryPL_v1,
			/// <summary>
			/// The three numbered SneakDiscovery tags, followed by SneakDiscoveryUp, make up
			/// SneakDiscoveryMessage in that order.
			/// </summary>
			SneakDiscovery_v0,
			SneakDiscovery_v1,
			SneakDiscovery_v2,
			SneakDiscoveryUp,
			/// <summary>
			/// The six HighTension tags make up the list field spelled HightTensionMessage. Code
			/// that refers to that list must use the field name as spelled.
			/// </summary>
			HighTension_v0,
			HighTension_v1,
			HighTension_v2,
			HighTension_v3,
			HighTension_v4,
			HighTension_v5,
		}

		/// <summary>
		/// Message Guids.
		/// </summary>
		static readonly System.Collections.Generic.Dictionary< MessageTag , System.Guid > MessageDic = new System.Collections.Generic.Dictionary< MessageTag, System.Guid >()
			{
				{ MessageTag.BossRoomEnter, via.gui.MsgID.c33_em3150_8270 },
				{ MessageTag.MountStart_v0, via.gui.MsgID.c33_em3150_0071 },
				{ MessageTag.MountStart_v1, via.gui.MsgID.c33_em3150_0073 },
				{ MessageTag.MountStart_v2, via.gui.MsgID.c33_em3150_0074 },
				{ MessageTag.ChokeStart_v0, via.gui.MsgID.c33_em3150_0075 },
				{ MessageTag.CellStart_v0, via.gui.MsgID.c33_em3150_0077 },
				{ MessageTag.CellStart_v1, via.gui.MsgID.c33_em3150_0078 },
				{ MessageTag.WindowStart_v0, via.gui.MsgID.c33_em3150_0079 },
				{ MessageTag.WindowStart_v1, via.gui.MsgID.c33_em3150_0080 },
				{ MessageTag.FloorStart_v0, via.gui.MsgID.c33_em3150_0081 },
				{ MessageTag.FloorStart_v1, via.gui.MsgID.c33_em3150_0082 },
				{ MessageTag.GrappleBite_v1, via.gui.MsgID.c33_em3150_0083 },
				{ MessageTag.GrappleBiteHigh_v0, via.gui.MsgID.c33_em3150_8200 },
				{ MessageTag.GrappleBiteHigh_v1, via.gui.MsgID.c33_em3150_8210 },
				{ MessageTag.GrappleBiteHigh_v2, via.gui.MsgID.c33_em3150_8220 },
				{ MessageTag.DeathThroes, via.gui.MsgID.c33_em3150_5000 },
				{ MessageTag.ChokeDeathThroes, via.gui.MsgID.c33_em3150_5200 },
				{ MessageTag.CellDeathThroes, via.gui.MsgID.c33_em3150_5400 },
				{ MessageTag.FloorDeathThroes, via.gui.MsgID.c33_em3150_5600 },
				{ MessageTag.WindowDeathThroes, via.gui.MsgID.c33_em3150_5800 },
				{ MessageTag.Damage_v0, via.gui.MsgID.c33_em3150_0087 },
				{ MessageTag.Damage_v1, via.gui.MsgID.c33_em3150_0088 },
				{ MessageTag.SearchPL_v0, via.gui.MsgID.c33_em3150_0089 },
				{ MessageTag.SearchPL_v1, via.gui.MsgID.c33_em3150_0090 },
				{ MessageTag.SearchPL_v2, via.gui.MsgID.c33_em3150_0091 },
				{ MessageTag.SearchPL_v3, via.gui.MsgID.c33_em3150_0076 },
				{ MessageTag.SearchPL_v4, via.gui.MsgID.c33_em3150_0084 },
				{ MessageTag.SearchPL_v5, via.gui.MsgID.c33_em3150_0085 },
				{ MessageTag.WalkWall_v0, via.gui.MsgID.c33_em3150_0092 },
				{ MessageTag.WalkWall_v1, via.gui.MsgID.c33_em3150_0093 },
				{ MessageTag.WalkWall_v2, via.gui.MsgID.c33_em3150_0094 },
				{ MessageTag.GenerateSwagger_v0, via.gui.MsgID.c33_em3150_0095 },
				{ MessageTag.GenerateSwagger_v1, via.gui.MsgID.c33_em3150_0096 },
				{ MessageTag.GenerateSuccess_v0, via.gui.MsgID.c33_em3150_0097 },
				{ MessageTag.GenerateSuccess_v1, via.gui.MsgID.c33_em3150_0098 },
				{ MessageTag.LMFAO_v0, via.gui.MsgID.c33_em3150_1400 },
				{ MessageTag.LMFAO_v1, via.gui.MsgID.c33_em3150_1500 },
				{ MessageTag.DiscoveryPL_v0, via.gui.MsgID.c33_em3150_0079 },
				{ MessageTag.DiscoveryPL_v1, via.gui.MsgID.c33_em3150_0081 },
				{ MessageTag.SneakDiscovery_v0, via.gui.MsgID.c33_em3150_8100 },
				{ MessageTag.SneakDiscovery_v1, via.gui.MsgID.c33_em3150_8110 },
				{ MessageTag.SneakDiscovery_v2, via.gui.MsgID.c33_em3150_8120 },
				{ MessageTag.SneakDiscoveryUp, via.gui.MsgID.c33_em3150_8130 },
				{ MessageTag.HighTension_v0, via.gui.MsgID.c33_em3150_8140 },
				{ MessageTag.HighTension_v1, via.gui.MsgID.c33_em3150_8150 },
				{ MessageTag.HighTension_v2, via.gui.MsgID.c33_em3150_8160 },
				{ MessageTag.HighTension_v3, via.gui.MsgID.c33_em3150_8170 },
				{ MessageTag.HighTension_v4, via.gui.MsgID.c33_em3150_8180 },
				{ MessageTag.HighTension_v5, via.gui.MsgID.c33_em3150_8190 }
			};

		/// <summary>
		/// Message Guids.
		/// </summary>
		/// <param name="tag"> User strongly-typed message tag.</param>
		/// <returns>The corresponding Guid</returns>
		public static System.Guid getMessageId(MessageTag tag)
		{
			// Every declared member currently has an entry, so this check fails only for two kinds
			// of value: an integer cast to MessageTag outside the declared range, or a member
			// added to the enum without a matching dictionary line. For example,
			// getMessageId((MessageTag)49) takes the Empty path below.
			if (MessageDic.ContainsKey( tag ))
			{
				// The indexer is reached only after the key check. Calling the indexer without
				// that check would throw KeyNotFoundException for a missing tag instead of falling
				// through to the Empty return.
				return MessageDic[ tag ];
			}
			// A missing mapping does not raise an exception. It shows up only as a Guid.Empty
			// result, which a caller has to compare against to detect that no message id exists
			// for the tag.
			return System.Guid.Empty;
		}

		/// <summary>
		/// Holds message lists by situation.
		/// </summary>
		public class MessageListPack
		{
			/// <summary>
			/// Holds messages for NoSensed
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > NoSensedMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.SearchPL_v0,Em3600Message.MessageTag.SearchPL_v1,Em3600Message.MessageTag.SearchPL_v2,Em3600Message.MessageTag.SearchPL_v3,Em3600Message.MessageTag.SearchPL_v4,Em3600Message.MessageTag.SearchPL_v5
			};
			/// <summary>
			/// Holds messages for WallMove
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > WallMoveMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.WalkWall_v0,Em3600Message.MessageTag.WalkWall_v1,Em3600Message.MessageTag.WalkWall_v2
			};
			/// <summary>
			/// Holds messages for CellStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > CellStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.CellStart_v0,Em3600Message.MessageTag.CellStart_v1
			};
			/// <summary>
			/// Holds messages for CellDeath
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > CellDeathMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.CellDeathThroes,Em3600Message.MessageTag.DeathThroes
			};
			/// <summary>
			/// Holds messages for ChokeStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > ChokeStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.ChokeStart_v0
			};
			/// <summary>
			/// Holds messages for ChokeDeath
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > ChokeDeathMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.ChokeDeathThroes,Em3600Message.MessageTag.DeathThroes
			};
			/// <summary>
			/// Holds messages for FloorStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > FloorStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.FloorStart_v0,Em3600Message.MessageTag.FloorStart_v1
			};
			/// <summary>
			/// Holds messages for FloorDeath
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > FloorDeathMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.FloorDeathThroes,Em3600Message.MessageTag.DeathThroes
			};
			/// <summary>
			/// Holds messages for WindowStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > WindowStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.WindowStart_v0,Em3600Message.MessageTag.WindowStart_v1
			};
			/// <summary>
			/// Holds messages for WindowDeath
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > WindowDeathMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.WindowDeathThroes,Em3600Message.MessageTag.DeathThroes
			};
			/// <summary>
			/// Holds messages for MountStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > MountStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.MountStart_v0,Em3600Message.MessageTag.MountStart_v1,Em3600Message.MessageTag.MountStart_v2
			};
			/// <summary>
			/// Holds messages for Bite
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > BiteMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.GrappleBite_v1
			};
			/// <summary>
			/// Holds messages for BiteHigh
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > BiteHighMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.GrappleBiteHigh_v0,Em3600Message.MessageTag.GrappleBiteHigh_v1,Em3600Message.MessageTag.GrappleBiteHigh_v2
			};
			/// <summary>
			/// Holds messages for Throw
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > ThrowMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
			};
			/// <summary>
			/// Holds messages for GenerateStart
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > GenerateStartMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.GenerateSwagger_v0,Em3600Message.MessageTag.GenerateSwagger_v1
			};
			/// <summary>
			/// Holds messages for GenerateSuccess
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > GenerateSuccessMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.GenerateSuccess_v0,Em3600Message.MessageTag.GenerateSuccess_v1
			};
			/// <summary>
			/// Holds messages for LMFAO
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > LMFAOMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.LMFAO_v0,Em3600Message.MessageTag.LMFAO_v1
			};
			/// <summary>
			/// Holds messages for SneakDiscoveryMessage
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > SneakDiscoveryMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.SneakDiscovery_v0,Em3600Message.MessageTag.SneakDiscovery_v1,Em3600Message.MessageTag.SneakDiscovery_v2,Em3600Message.MessageTag.SneakDiscoveryUp
			};
			/// <summary>
			/// Holds messages for DiscoveryMessage
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > DiscoveryMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.DiscoveryPL_v0,Em3600Message.MessageTag.DiscoveryPL_v1
			};
			/// <summary>
			/// Holds messages for HightTensionMessage
			/// </summary>
			public System.Collections.Generic.List< Em3600Message.MessageTag > HightTensionMessage = new System.Collections.Generic.List< Em3600Message.MessageTag >()
			{
				Em3600Message.MessageTag.HighTension_v0,Em3600Message.MessageTag.HighTension_v1,Em3600Message.MessageTag.HighTension_v2,Em3600Message.MessageTag.HighTension_v3,Em3600Message.MessageTag.HighTension_v4,Em3600Message.MessageTag.HighTension_v5
			};
		}
	}
}
