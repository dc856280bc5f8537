/*
 * Holds string constants that name AI map attributes, navigation maps and waypoint maps.
 * MapAttribute groups attribute names, and MapName nests Nav and Way classes so a map name is
 * written as MapName.Nav.x or MapName.Way.x. The values are literals, so an identifier and its
 * string can differ, and a lookup uses the string.
 */
using via;

namespace app.AI.Map
{
    public static class MapAttribute
    {
        /// <summary>
        /// Every MapAttribute value is spelled exactly like its constant's name.
        /// </summary>
        public const string LinkUpDown = "LinkUpDown";
        public const string Breakable = "Breakable";
        public const string Break = "Break";
        public const string Bury = "Bury";
        public const string BugGenerator = "BugGenerator";
        public const string Door = "Door";
        public const string DoorLocked = "DoorLocked";
        public const string DoorOpened = "DoorOpened";
        public const string DoorClosed = "DoorClosed";
        public const string AroundPillar = "AroundPillar";
    }
    public static class MapName
    {
        public static class Nav
        {
            /// <summary>
            /// Each Nav value drops the constant's _nav suffix, and FF030_AIMap_nav maps to
            /// lowercase "ff030_AIMap".
            /// </summary>
            public const string c01_AIMap_nav = "c01_AIMap";
            public const string c03_AIMap_nav = "c03_AIMap";
            public const string c03_4_AIMap_nav = "c03_4_AIMap";
            public const string c03_GreenHouseMap_nav = "c03_GreenHouseMap";
            public const string c04_1_AIMap_nav = "c04_1_AIMap";
            public const string c04_2_AIMap_nav = "c04_2_AIMap";
            public const string FF030_AIMap_nav = "ff030_AIMap";
        }
        public static class Way
        {
            /// <summary>
            /// This Way value keeps its _way suffix. The c04_1 values below drop it and use a
            /// hyphen, as in "c04-1_Quick_Haikai01_AIMap".
            /// </summary>
            public const string c03_AIMap_em3000_wander_way = "c03_AIMap_em3000_wander_way";
            public const string c03_4_BesiegeWaypoint = "c03_4_BesiegeWaypoint";
            public const string c03_4_Besiege_waypoint_2Fto1F = "c03_4_Besiege_waypoint_2Fto1F";
            public const string c04_1_Quick_Haikai01_AIMap_way = "c04-1_Quick_Haikai01_AIMap";
            public const string c04_1_Quick_Haikai02_AIMap_way = "c04-1_Quick_Haikai02_AIMap";
            public const string c04_1_Quick_Haikai03_AIMap_way = "c04-1_Quick_Haikai03_AIMap";
        }
    }
}
