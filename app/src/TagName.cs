/*
 * Holds tag string constants grouped as actors and cameras, effects, sound, timeline, enemy
 * spawning and AI map objects. Each value is spelled exactly like its constant's name, so a
 * constant can be renamed only if the string stays the same for code that matches by the string.
 */
using via;

namespace app
{
    public static class TagName
    {
        public const string Player = "Player";
        public const string Enemy = "Enemy";
        public const string Weapon = "Weapon";
        public const string Item = "Item";
        public const string Prop = "Prop";
        public const string PlayerCamera = "PlayerCamera";
        public const string DebugCamera = "DebugCamera";
        public const string GrappleBeacon = "GrappleBeacon";

        /// <summary>
        /// This effect tag stands alone in its group.
        /// </summary>
        public const string VFXRoot = "VFXRoot";

        /// <summary>
        /// The sound tags keep lowercase names with underscores in both the identifier and the
        /// value.
        /// </summary>
        public const string snd_stage = "snd_stage";
        public const string snd_system = "snd_system";
        public const string snd_scene_state = "snd_scene_state";

        public const string PostTimeLineContainer = "PostTimeLineContainer";

        /// <summary>
        /// The enemy spawning tags come first here, followed by the AI map and storage tags.
        /// </summary>
        public const string EnemySpawnInfo = "EnemySpawnInfo";
        public const string EnemyGenerator = "EnemyGenerator";
        public const string EnemyPool = "EnemyPool";
        public const string EnemyDeadbody = "EnemyDeadbody";
        public const string AIMap = "AIMap";
        public const string AIMapLink = "AIMapLink";
        public const string AIMapEffectorDoor = "AIMapEffectorDoor";
        /// <summary>
        /// Only this tag carries an enemy name in its value.
        /// </summary>
        public const string AIMap_Em3600 = "AIMap_Em3600";
        public const string Souko = "Souko";
        public const string AIMapBury = "AIMapBury";
        public const string AIMapBreakable = "AIMapBreakable";
        public const string NoSave_FolderActive = "NoSave_FolderActive";

    }
}
