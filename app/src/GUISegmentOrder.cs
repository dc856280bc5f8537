/*
 * GUI segment order values running from 60 down to 20, with many members sharing a value.
 */
namespace app;

public enum GUISegmentOrder
{
    SaveIcon = 60,
    Calibration = 60,
    LoadingIcon = 58,
    GuideIconVR = 57,
    Cutin = 56,
    GuideIcon = 54,
    FirstBootMenu = 52,
    /// <summary>
    /// Option resolves to GameOver's value of 48, which is declared three lines below; changing
    /// GameOver also moves Option and StaffRoll.
    /// </summary>
    Option = GameOver,
    OptionDetail = 50,
    StaffRoll = GameOver,
    GameOver = 48,
    StaffRollBG = Pause,
    Pause = 46,
    Subtitle = 46,
    Fade = 44,
    BootFlow = 42,
    Title = 38,
    Tutorial = Objective,
    Objective = 37,
    TitleMenu = MapFrame,
    MapFrame = 36,
    FileViewer = Map,
    PharmacyDictionary = FileViewer,
    Map = 34,
    Puzzle = 34,
    DetailSearch = 34,
    Composition = 34,
    MapBg = 33,
    MultiSubMenu = 32,
    Inventorty = QuickSlot,
    QuickSlot = 31,
    KeyHelp = 28,
    WeaponInfo = 26,
    Reticle = 26,
    Damage = 20
}
