/*
 * Looks up, for a damage Tag, the action or flinch motion to play, using three tag-keyed tables
 * built once when the class is first used. The Common, Hand and Axe getters all read the same
 * common table, and the Scissors getter reads its own table. The motion getter ignores its Mode
 * and reads the single flinch table. Every getter goes through find, so a tag missing from a table
 * yields null, which callers must handle.
 */
using System.Collections.Generic;

namespace app.Em8000.Damage
{
	/// <summary>
	/// What a damage Tag (chosen by Em8000DamageDecider) turns into for each Mode. The Hand, Axe and
	/// Common forms play the common damage action (app.Em3000.Action.Damage.Type); the Scissors form
	/// plays the Em8000 damage action (Em8000Damage.Type). The Small_ tags are the additive flinches
	/// of motion bank 40, numbered as the decider numbers them (knee-break flinches share motion 0).
	/// A tag without an entry gives null.
	/// </summary>
	public static class Em8000DamageID
	{
		/// <summary>
		/// Immutable pair of a tag and its common damage action type; the table holds one shared
		/// instance per tag, so a getter returns the same object every time for that tag.
		/// </summary>
		public class DamageActionInfoCommon
		{
			public readonly Tag Tag;
			public readonly app.Em3000.Action.Damage.Type Type;
			public DamageActionInfoCommon(Tag tag, app.Em3000.Action.Damage.Type type) { Tag = tag; Type = type; }
		}

		public class DamageActionInfoScissors
		{
			public readonly Tag Tag;
			public readonly app.Em8000.Action.Em8000Damage.Type Type;
			public DamageActionInfoScissors(Tag tag, app.Em8000.Action.Em8000Damage.Type type) { Tag = tag; Type = type; }
		}

		public class DamageMotionInfo
		{
			public readonly Tag Tag;
			public readonly int MotionID;
			public DamageMotionInfo(Tag tag, int motionID) { Tag = tag; MotionID = motionID; }
		}

		/// <summary>
		/// Hand and Axe below read the same table, so for any tag the three getters return the very
		/// same object; giving one form its own reactions needs a separate table.
		/// </summary>
		public static DamageActionInfoCommon getDamageActionInfoCommon(Tag tag) { return find(CommonActions, tag); }
		public static DamageActionInfoCommon getDamageActionInfoHand(Tag tag) { return find(CommonActions, tag); }
		public static DamageActionInfoCommon getDamageActionInfoAxe(Tag tag) { return find(CommonActions, tag); }
		/// <summary>
		/// Reads only ScissorsActions; Tag.Down, for example, has no entry there, so this returns
		/// null even though the common getters give the Down action.
		/// </summary>
		public static DamageActionInfoScissors getDamageActionInfoScissors(Tag tag) { return find(ScissorsActions, tag); }

		/// <summary>
		/// Every mode plays its flinches from the same bank 40 numbering.
		/// </summary>
		public static DamageMotionInfo getDamageMotionInfo(Mode mode, Tag tag) { return find(SmallMotions, tag); }

		/// <summary>
		/// TryGetValue keeps a miss from throwing, and the class constraint is what lets null be
		/// returned for that case.
		/// </summary>
		static T find<T>(Dictionary<Tag, T> table, Tag tag) where T : class
		{
			T info;
			return table.TryGetValue(tag, out info) ? info : null;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key, and these tables are built in static
		/// initializers, so listing a tag twice would make the first use of the class fail with a
		/// TypeInitializationException. The key selector lets one helper build all three tables.
		/// </summary>
		static Dictionary<Tag, T> make<T>(System.Func<T, Tag> key, params T[] infos)
		{
			var table = new Dictionary<Tag, T>();
			foreach (var info in infos) table.Add(key(info), info);
			return table;
		}

		/// <summary>
		/// Standing and Run_ tags map to separate types (Run_Mid_Head_F gives MidHeadFRun,
		/// Mid_Head_F gives MidHeadF), and this is the only table with a Down entry.
		/// </summary>
		static readonly Dictionary<Tag, DamageActionInfoCommon> CommonActions = make(i => i.Tag,
			new DamageActionInfoCommon(Tag.Mid_Head_F, app.Em3000.Action.Damage.Type.MidHeadF),
			new DamageActionInfoCommon(Tag.Mid_Head_FL, app.Em3000.Action.Damage.Type.MidHeadFL),
			new DamageActionInfoCommon(Tag.Mid_Head_FR, app.Em3000.Action.Damage.Type.MidHeadFR),
			new DamageActionInfoCommon(Tag.Mid_Head_B, app.Em3000.Action.Damage.Type.MidHeadB),
			new DamageActionInfoCommon(Tag.Mid_Head_L, app.Em3000.Action.Damage.Type.MidHeadL),
			new DamageActionInfoCommon(Tag.Mid_Head_R, app.Em3000.Action.Damage.Type.MidHeadR),
			new DamageActionInfoCommon(Tag.Mid_Body_F, app.Em3000.Action.Damage.Type.MidBodyF),
			new DamageActionInfoCommon(Tag.Mid_Body_B, app.Em3000.Action.Damage.Type.MidBodyB),
			new DamageActionInfoCommon(Tag.Mid_Body_L, app.Em3000.Action.Damage.Type.MidBodyL),
			new DamageActionInfoCommon(Tag.Mid_Body_R, app.Em3000.Action.Damage.Type.MidBodyR),
			new DamageActionInfoCommon(Tag.Mid_Leg_L, app.Em3000.Action.Damage.Type.MidLegL),
			new DamageActionInfoCommon(Tag.Mid_Leg_R, app.Em3000.Action.Damage.Type.MidLegR),
			new DamageActionInfoCommon(Tag.Run_Mid_Head_F, app.Em3000.Action.Damage.Type.MidHeadFRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Head_B, app.Em3000.Action.Damage.Type.MidHeadBRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Head_L, app.Em3000.Action.Damage.Type.MidHeadLRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Head_R, app.Em3000.Action.Damage.Type.MidHeadRRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Body_F, app.Em3000.Action.Damage.Type.MidBodyFRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Body_B, app.Em3000.Action.Damage.Type.MidBodyBRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Body_L, app.Em3000.Action.Damage.Type.MidBodyLRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Body_R, app.Em3000.Action.Damage.Type.MidBodyRRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Leg_L, app.Em3000.Action.Damage.Type.MidLegLRun),
			new DamageActionInfoCommon(Tag.Run_Mid_Leg_R, app.Em3000.Action.Damage.Type.MidLegRRun),
			new DamageActionInfoCommon(Tag.Down, app.Em3000.Action.Damage.Type.Down));

		/// <summary>
		/// Several tags collapse onto one type: Mid_Head_F, Mid_Head_FL and Mid_Head_FR all give
		/// MHeadF. Each Run_ tag gives the same type as its standing twin, so Scissors has no
		/// separate running reactions.
		/// </summary>
		static readonly Dictionary<Tag, DamageActionInfoScissors> ScissorsActions = make(i => i.Tag,
			new DamageActionInfoScissors(Tag.Mid_Head_F, app.Em8000.Action.Em8000Damage.Type.MHeadF),
			new DamageActionInfoScissors(Tag.Mid_Head_FL, app.Em8000.Action.Em8000Damage.Type.MHeadF),
			new DamageActionInfoScissors(Tag.Mid_Head_FR, app.Em8000.Action.Em8000Damage.Type.MHeadF),
			new DamageActionInfoScissors(Tag.Mid_Head_B, app.Em8000.Action.Em8000Damage.Type.MHeadB),
			new DamageActionInfoScissors(Tag.Mid_Head_L, app.Em8000.Action.Em8000Damage.Type.MHeadL),
			new DamageActionInfoScissors(Tag.Mid_Head_R, app.Em8000.Action.Em8000Damage.Type.MHeadR),
			new DamageActionInfoScissors(Tag.Mid_Body_F, app.Em8000.Action.Em8000Damage.Type.MBodyF),
			new DamageActionInfoScissors(Tag.Mid_Body_B, app.Em8000.Action.Em8000Damage.Type.MBodyB),
			new DamageActionInfoScissors(Tag.Mid_Body_L, app.Em8000.Action.Em8000Damage.Type.MBodyL),
			new DamageActionInfoScissors(Tag.Mid_Body_R, app.Em8000.Action.Em8000Damage.Type.MBodyR),
			new DamageActionInfoScissors(Tag.Mid_Leg_L, app.Em8000.Action.Em8000Damage.Type.MidLegLC32F),
			new DamageActionInfoScissors(Tag.Mid_Leg_R, app.Em8000.Action.Em8000Damage.Type.MidLegRC32F),
			new DamageActionInfoScissors(Tag.Run_Mid_Head_F, app.Em8000.Action.Em8000Damage.Type.MHeadF),
			new DamageActionInfoScissors(Tag.Run_Mid_Head_B, app.Em8000.Action.Em8000Damage.Type.MHeadB),
			new DamageActionInfoScissors(Tag.Run_Mid_Head_L, app.Em8000.Action.Em8000Damage.Type.MHeadL),
			new DamageActionInfoScissors(Tag.Run_Mid_Head_R, app.Em8000.Action.Em8000Damage.Type.MHeadR),
			new DamageActionInfoScissors(Tag.Run_Mid_Body_F, app.Em8000.Action.Em8000Damage.Type.MBodyF),
			new DamageActionInfoScissors(Tag.Run_Mid_Body_B, app.Em8000.Action.Em8000Damage.Type.MBodyB),
			new DamageActionInfoScissors(Tag.Run_Mid_Body_L, app.Em8000.Action.Em8000Damage.Type.MBodyL),
			new DamageActionInfoScissors(Tag.Run_Mid_Body_R, app.Em8000.Action.Em8000Damage.Type.MBodyR),
			new DamageActionInfoScissors(Tag.Run_Mid_Leg_L, app.Em8000.Action.Em8000Damage.Type.MidLegLC32F),
			new DamageActionInfoScissors(Tag.Run_Mid_Leg_R, app.Em8000.Action.Em8000Damage.Type.MidLegRC32F));

		/// <summary>
		/// Motion ids are not contiguous: Small_Chest_BL and Small_Chest_BR use 86 and 87, while
		/// Small_Chest_L continues at 6, so an id cannot be derived from a tag's position. The four
		/// knee-break tags use 0, the same id as Small_Head_F.
		/// </summary>
		static readonly Dictionary<Tag, DamageMotionInfo> SmallMotions = make(i => i.Tag,
			new DamageMotionInfo(Tag.Small_Head_F, 0),
			new DamageMotionInfo(Tag.Small_Head_B, 1),
			new DamageMotionInfo(Tag.Small_Head_L, 2),
			new DamageMotionInfo(Tag.Small_Head_R, 3),
			new DamageMotionInfo(Tag.Small_Chest_FL, 4),
			new DamageMotionInfo(Tag.Small_Chest_FR, 5),
			new DamageMotionInfo(Tag.Small_Chest_BL, 86),
			new DamageMotionInfo(Tag.Small_Chest_BR, 87),
			new DamageMotionInfo(Tag.Small_Chest_L, 6),
			new DamageMotionInfo(Tag.Small_Chest_R, 7),
			new DamageMotionInfo(Tag.Small_Stomach_F, 8),
			new DamageMotionInfo(Tag.Small_Stomach_B, 9),
			new DamageMotionInfo(Tag.Small_Stomach_L, 10),
			new DamageMotionInfo(Tag.Small_Stomach_R, 11),
			new DamageMotionInfo(Tag.Small_LeftArm_F, 12),
			new DamageMotionInfo(Tag.Small_LeftArm_B, 13),
			new DamageMotionInfo(Tag.Small_LeftArm_L, 14),
			new DamageMotionInfo(Tag.Small_LeftArm_R, 15),
			new DamageMotionInfo(Tag.Small_RightArm_F, 16),
			new DamageMotionInfo(Tag.Small_RightArm_B, 17),
			new DamageMotionInfo(Tag.Small_RightArm_L, 18),
			new DamageMotionInfo(Tag.Small_RightArm_R, 19),
			new DamageMotionInfo(Tag.Small_LeftLeg_F, 20),
			new DamageMotionInfo(Tag.Small_LeftLeg_B, 21),
			new DamageMotionInfo(Tag.Small_LeftLeg_L, 22),
			new DamageMotionInfo(Tag.Small_LeftLeg_R, 23),
			new DamageMotionInfo(Tag.Small_RightLeg_F, 24),
			new DamageMotionInfo(Tag.Small_RightLeg_B, 25),
			new DamageMotionInfo(Tag.Small_RightLeg_L, 26),
			new DamageMotionInfo(Tag.Small_RightLeg_R, 27),
			new DamageMotionInfo(Tag.Small_KneeBreak_F, 0),
			new DamageMotionInfo(Tag.Small_KneeBreak_B, 0),
			new DamageMotionInfo(Tag.Small_KneeBreak_L, 0),
			new DamageMotionInfo(Tag.Small_KneeBreak_R, 0));
	}
}
