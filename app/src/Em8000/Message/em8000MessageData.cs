/*
 * Holds the fixed set of messages for one message list, each with an index, a name and a GUID,
 * plus static tables that let callers look them up by Tag, follow one message to the next and
 * fetch the candidate tags of a TagRandomGroup. The methods fit together this way: tags from
 * getTagListFromRandomGroup resolve through getMessageInfo to an entry, and getConnectTag on that
 * entry gives the next tag, or Tag.None at the end of a chain. All tables are built once during
 * type initialization, and nothing here modifies them afterwards.
 */
using System.Collections.Generic;
using via.gui;

namespace app.Em8000.Message
{
    /// <summary>
    /// Immutable record of one message: the setters are private and the only constructor assigns
    /// all four values, so the -1, empty-string and Guid.Empty defaults are always overwritten.
    /// </summary>
    public class Em8000MessageInfo
    {
        // データ
        public int Index { get; private set; } = -1;
        public string ListName { get; private set; } = "";
        public string Name { get; private set; } = "";
        public System.Guid GUID { get; private set; } = System.Guid.Empty;

        public Em8000MessageInfo(string listName, int index, string name, System.Guid guid)
        {
            Index = index;
            ListName = listName;
            Name = name;
            GUID = guid;
        }
    }
    
    public static class Em8000MessageData
    {
        /// <summary>
        /// Shared by every Container entry as its list name.
        /// </summary>
        private const string MessageListName = "ch03_scenario_mes";

        /// <summary>
        /// Tag-to-entry table used by getMessageInfo; only tags listed here resolve, so any other
        /// tag, such as None, yields null.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Tag, Em8000MessageInfo> Units
            = new System.Collections.Generic.Dictionary<Tag, Em8000MessageInfo>()
            {
                // 生成
                { Tag.Generate_A_0, Container.Generate_A_0 },
                { Tag.Generate_B_0, Container.Generate_B_0 },
                { Tag.Generate_C_0, Container.Generate_C_0 },
                { Tag.Generate_C_1, Container.Generate_C_1 },
                // 移動
                { Tag.Move_A_0, Container.Move_A_0 },
                { Tag.Move_A_1, Container.Move_A_1 },
                { Tag.Move_A_2, Container.Move_A_2 },
                // 攻撃
                { Tag.AttackScissors_A_0, Container.AttackScissors_A_0 },
                { Tag.AttackScissors_B_0, Container.AttackScissors_B_0 },
                { Tag.AttackHit_A_0, Container.AttackHit_A_0 },
                { Tag.AttackHit_B_0, Container.AttackHit_B_0 },
                { Tag.AttackMiss_A_0, Container.AttackMiss_A_0 },
                { Tag.AttackGuard_A_0, Container.AttackGuard_A_0 },
                // 死亡
                { Tag.Dead_A_0, Container.Dead_A_0 },
            };

        /// <summary>
        /// Each field is created once during type initialization, and these exact instances are the
        /// keys of UnitsConnection, so callers must pass the object returned by getMessageInfo or
        /// taken from here.
        /// </summary>
        public static class Container
        {
            // 出現
            public static readonly Em8000MessageInfo Appear_A_0 = new Em8000MessageInfo(MessageListName, 564, "c32_em3050_6180", MsgID.c32_em3050_6180);
            // 生成
            public static readonly Em8000MessageInfo Generate_A_0 = new Em8000MessageInfo(MessageListName, 379, "c32_em3050_1300", MsgID.c32_em3050_1300);
            public static readonly Em8000MessageInfo Generate_B_0 = new Em8000MessageInfo(MessageListName, 380, "c32_em3050_1305", MsgID.c32_em3050_1305);
            public static readonly Em8000MessageInfo Generate_C_0 = new Em8000MessageInfo(MessageListName, 381, "c32_em3050_1310", MsgID.c32_em3050_1310);
            public static readonly Em8000MessageInfo Generate_C_1 = new Em8000MessageInfo(MessageListName, 382, "c32_em3050_1315", MsgID.c32_em3050_1315);
            // 移動
            public static readonly Em8000MessageInfo Move_A_0 = new Em8000MessageInfo(MessageListName, 383, "c32_em3050_1320", MsgID.c32_em3050_1320);
            public static readonly Em8000MessageInfo Move_A_1 = new Em8000MessageInfo(MessageListName, 384, "c32_em3050_1325", MsgID.c32_em3050_1325);
            public static readonly Em8000MessageInfo Move_A_2 = new Em8000MessageInfo(MessageListName, 385, "c32_em3050_1330", MsgID.c32_em3050_1330);
            // コア回収
            public static readonly Em8000MessageInfo CoreRecovery_A_0 = new Em8000MessageInfo(MessageListName, 567, "c32_em3050_6210", MsgID.c32_em3050_6210);
            public static readonly Em8000MessageInfo CoreRecovery_B_0 = new Em8000MessageInfo(MessageListName, 568, "c32_em3050_6220", MsgID.c32_em3050_6220);
            // ジャック ロスト
            public static readonly Em8000MessageInfo Lost_A_0 = new Em8000MessageInfo(MessageListName, 569, "c32_em3050_6230", MsgID.c32_em3050_6230);
            public static readonly Em8000MessageInfo Lost_B_0 = new Em8000MessageInfo(MessageListName, 570, "c32_em3050_6240", MsgID.c32_em3050_6240);
            // 攻撃
            public static readonly Em8000MessageInfo AttackScissors_A_0 = new Em8000MessageInfo(MessageListName, 573, "c32_em3050_6270", MsgID.c32_em3050_6270);
            public static readonly Em8000MessageInfo AttackScissors_B_0 = new Em8000MessageInfo(MessageListName, 574, "c32_em3050_6280", MsgID.c32_em3050_6280);
            public static readonly Em8000MessageInfo AttackHit_A_0 = new Em8000MessageInfo(MessageListName, 408, "c32_em3050_1380", MsgID.c32_em3050_1380);
            public static readonly Em8000MessageInfo AttackHit_B_0 = new Em8000MessageInfo(MessageListName, 409, "c32_em3050_1385", MsgID.c32_em3050_1385);
            public static readonly Em8000MessageInfo AttackMiss_A_0 = new Em8000MessageInfo(MessageListName, 407, "c32_em3050_1375", MsgID.c32_em3050_1375);
            public static readonly Em8000MessageInfo AttackGuard_A_0 = new Em8000MessageInfo(MessageListName, 575, "c32_em3050_6290", MsgID.c32_em3050_6290);
            // 死亡
            public static readonly Em8000MessageInfo Dead_A_0 = new Em8000MessageInfo(MessageListName, 576, "c32_em3050_6300", MsgID.c32_em3050_6300);
        }

        /// <summary>
        /// Candidate tags per group, read through UnitsRandomGroup; these arrays must stay declared
        /// above UnitsRandomGroup, because static initializers run in textual order and an array
        /// declared later would still be null when that table is built.
        /// </summary>
        private static readonly Tag[] UnitsRandomGroupArray_Generate = new[]
        {
            Tag.Generate_A_0, Tag.Generate_B_0, Tag.Generate_C_0,
        };
        /// <summary>
        /// Only Move_A_0 is a starting candidate; Move_A_1 and Move_A_2 are reached through
        /// UnitsConnection.
        /// </summary>
        private static readonly Tag[] UnitsRandomGroupArray_Move = new[]
        {
            Tag.Move_A_0,
        };
        private static readonly Tag[] UnitsRandomGroupArray_CoreRecovery = new[]
        {
            Tag.CoreRecovery_A_0, Tag.CoreRecovery_B_0,
        };
        private static readonly Tag[] UnitsRandomGroupArray_Lost = new[]
        {
            Tag.Lost_A_0, Tag.Lost_B_0,
        };
        private static readonly Tag[] UnitsRandomGroupArray_AttackScissors = new[]
        {
            Tag.AttackScissors_A_0, Tag.AttackScissors_B_0,
        };
        private static readonly Tag[] UnitsRandomGroupArray_AttackHit = new[]
        {
            Tag.AttackHit_A_0, Tag.AttackHit_B_0,
        };
        private static readonly Tag[] UnitsRandomGroupArray_AttackMiss = new[]
        {
            Tag.AttackMiss_A_0,
        };
        /// <summary>
        /// Empty, so getTagListFromRandomGroup returns null for TagRandomGroup.Finish rather than
        /// an empty list.
        /// </summary>
        private static readonly Tag[] UnitsRandomGroupArray_Finish = new Tag[]
        {
            // 追撃はナシ
        };

        public static Em8000MessageInfo getMessageInfo(Tag tag)
        {
            // Avoids the indexer's KeyNotFoundException; a missing tag becomes null, which callers
            // must check.
            if (!Units.ContainsKey(tag))
            {
                return null;
            }

            return Units[tag];
        }

        /// <summary>
        /// Links an entry to the tag that follows it; Em8000MessageInfo does not override Equals or
        /// GetHashCode, so keys match by reference, and a new instance with identical fields finds
        /// nothing.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Em8000MessageInfo, Tag> UnitsConnection =
            new System.Collections.Generic.Dictionary<Em8000MessageInfo, Tag>()
            {
                { Container.Generate_C_0, Tag.Generate_C_1 },

                { Container.Move_A_0, Tag.Move_A_1 },
                { Container.Move_A_1, Tag.Move_A_2 },
            };

        /// <summary>
        /// Example: passing Container.Move_A_0 returns Move_A_1, resolving that with getMessageInfo
        /// and passing the result returns Move_A_2, and passing Move_A_2 returns Tag.None because
        /// it has no key, which ends the chain; Generate_C_1 is reached only this way, from
        /// Generate_C_0, since the Generate group lists just A_0, B_0 and C_0.
        /// </summary>
        public static Tag getConnectTag(Em8000MessageInfo info)
        {
            // A null info makes ContainsKey throw ArgumentNullException rather than return
            // Tag.None.
            if (!UnitsConnection.ContainsKey(info))
            {
                return Tag.None;
            }
            
            return UnitsConnection[info];
        }

        private static readonly System.Collections.Generic.Dictionary<TagRandomGroup, Tag[]> UnitsRandomGroup =
            new System.Collections.Generic.Dictionary<TagRandomGroup, Tag[]>()
            {
                { TagRandomGroup.Generate, UnitsRandomGroupArray_Generate},
                { TagRandomGroup.Move, UnitsRandomGroupArray_Move},
                { TagRandomGroup.CoreRecovery, UnitsRandomGroupArray_CoreRecovery},
                { TagRandomGroup.Lost, UnitsRandomGroupArray_Lost},
                { TagRandomGroup.AttackScissors, UnitsRandomGroupArray_AttackScissors},
                { TagRandomGroup.AttackHit, UnitsRandomGroupArray_AttackHit},
                { TagRandomGroup.AttackMiss, UnitsRandomGroupArray_AttackMiss},
                { TagRandomGroup.Finish, UnitsRandomGroupArray_Finish},
            };
        
        /// <summary>
        /// Returns a fresh List copy of the group's array on every call, so a caller may remove or
        /// reorder entries without changing the shared arrays.
        /// </summary>
        public static System.Collections.Generic.List<Tag> getTagListFromRandomGroup(TagRandomGroup randomGroupTag)
        {
            if (!UnitsRandomGroup.ContainsKey(randomGroupTag))
            {
                return null;
            }
            
            var tagArray = UnitsRandomGroup[randomGroupTag];

            // Guards against a null array value, which is what the table would hold if an array
            // were declared below it.
            if (tagArray == null)
            {
                return null;
            }
            
            var list = new System.Collections.Generic.List<Tag>();
            list.AddRange(tagArray);

            // An empty group such as Finish is reported as null, so callers get null both for an
            // unknown group and for a group with no candidates; for Generate the result is a
            // three-item list.
            if (list.Count == 0)
            {
                return null;
            }

            return list;
        }
    }
}
