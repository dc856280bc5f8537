/*
 * Scene start and end event IDs; these names carry no SND_ prefix.
 */
namespace app.wwise {
    internal class TRIGGER_SND_SETSTATE_CHAPTER1 : TRIGGER_BASE {
        //!< イベント:df_scene_start
        public const uint DF_SCENE_START = 4256684920;
        //!< イベント:df_scene_end
        public const uint DF_SCENE_END = 3826062624;
    }
}
