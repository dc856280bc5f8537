/*
 * Holds the menu category path strings. Each one is a full literal beginning with "Behavior/", and
 * child paths repeat their parent's text instead of building on it. Editing Root, Enemy or Props
 * therefore changes no other constant, and each path must be edited on its own.
 */
using via;

namespace app
{
    public static class MenuCategoryName
    {
        /// <summary>
        /// The section paths here end with a slash, so a name appended to one, such as Player +
        /// "Pl0000", forms a child path.
        /// </summary>
        public const string Root    = "Behavior/";
        public const string System  = "Behavior/System/";
        public const string Player  = "Behavior/Player/";
        public const string Enemy   = "Behavior/Enemy/";
        public const string AI      = "Behavior/AI/";
        public const string Level   = "Behavior/Level/";
        public const string UI      = "Behavior/UI/";
        public const string Props   = "Behavior/Props/";
        /// <summary>
        /// The three prop paths each add one folder under Props.
        /// </summary>
        public const string PropsDoor = "Behavior/Props/Door/";
        public const string PropsFloorDoor = "Behavior/Props/FloorDoor/";
        public const string PropsLadder = "Behavior/Props/Ladder/";

        /// <summary>
        /// Each enemy constant is Enemy plus its own name and a slash, for example Em3000 is
        /// "Behavior/Enemy/Em3000/".
        /// </summary>
        public const string Em0000  = "Behavior/Enemy/Em0000/";
        public const string Em0010  = "Behavior/Enemy/Em0010/";
        public const string Em2000  = "Behavior/Enemy/Em2000/";
        public const string Em2100  = "Behavior/Enemy/Em2100/";
        public const string Em3000  = "Behavior/Enemy/Em3000/";
        public const string Em3100  = "Behavior/Enemy/Em3100/";
        public const string Em3600  = "Behavior/Enemy/Em3600/";
        public const string Em3700  = "Behavior/Enemy/Em3700/";
        public const string Em4000  = "Behavior/Enemy/Em4000/";
        public const string Em4100  = "Behavior/Enemy/Em4100/";
        public const string Em4200  = "Behavior/Enemy/Em4200/";
        public const string Em5400  = "Behavior/Enemy/Em5400/";
        public const string Em5510  = "Behavior/Enemy/Em5510/";
        public const string Em5520  = "Behavior/Enemy/Em5520/";
        public const string Em5530  = "Behavior/Enemy/Em5530/";
        public const string Em5540  = "Behavior/Enemy/Em5540/";
        public const string Em5552  = "Behavior/Enemy/Em5552/";
        public const string Em5570  = "Behavior/Enemy/Em5570/";
        public const string Em8000  = "Behavior/Enemy/Em8000/";
        public const string Em8100  = "Behavior/Enemy/Em8100/";
        public const string Em8500  = "Behavior/Enemy/Em8500/";
        public const string Em8510  = "Behavior/Enemy/Em8510/";
        public const string Em8520  = "Behavior/Enemy/Em8520/";
        public const string Em8530  = "Behavior/Enemy/Em8530/";
        public const string Em8540  = "Behavior/Enemy/Em8540/";
        public const string Em8550  = "Behavior/Enemy/Em8550/";
        public const string Em8900  = "Behavior/Enemy/Em8900/";
        public const string Em8910  = "Behavior/Enemy/Em8910/";
        public const string Em8940  = "Behavior/Enemy/Em8940/";
        public const string Em8950  = "Behavior/Enemy/Em8950/";
        public const string Em9200  = "Behavior/Enemy/Em9200/";

        /// <summary>
        /// Weapon, Animation and Ingame have no trailing slash, so Weapon + "Gun" gives
        /// "Behavior/WeaponsGun". Weapon's folder is spelled "Weapons".
        /// </summary>
        public const string Weapon  = "Behavior/Weapons";
        public const string Animation  = "Behavior/Animation";
        public const string Ingame = "Behavior/Ingame";
        /// <summary>
        /// The effect data, manager and zone paths nest under EffectRoot.
        /// </summary>
        public const string EffectRoot = "Behavior/Effect/";
        public const string EffectData = "Behavior/Effect/Data/";
        public const string EffectManager = "Behavior/Effect/Manager/";
        public const string EffectZone = "Behavior/Effect/Zone/";
        /// <summary>
        /// The five entries that follow nest one folder under Test, each ending with a slash.
        /// </summary>
        public const string Test = "Behavior/Test/";
        public const string TestFentelin = "Behavior/Test/Fentelin/";
        public const string TestObmera = "Behavior/Test/Obmera/";
        public const string TestBelderio = "Behavior/Test/Belderio/";
        public const string TestRalmelin = "Behavior/Test/Ralmelin/";
        public const string TestGaldator = "Behavior/Test/Galdator/";
    }
}
