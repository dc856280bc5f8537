/*
 * Static facade over the native GUI system: every member is extern, so its body comes from the
 * runtime and no managed state lives here. hasInstance and Ready report on the native side,
 * getAssetLanguage and setAssetLanguage both address a Language through an AssetLanguage slot, and
 * loadFont, isLoadedFont and unloadFont handle fonts per Language. The Func properties store
 * delegates for tag handling and default list and grid input checks.
 */
namespace via.gui;

using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

[NativeType]
public static class GUISystem {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Language getAssetLanguage(AssetLanguage slot);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool isLoadedFont(Language language);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void loadFont(Language language);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void refreshText();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setAssetLanguage(AssetLanguage slot, Language lang);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void unloadFont(Language language);
    /// <summary>
    /// These extern properties carry no InternalCall attribute, yet their accessors are also
    /// supplied outside managed code.
    /// </summary>
    public static extern Type TypeInfo { get; }
    public static extern bool Ready { get; }
    public static extern bool ComponentDraw { get; set; }
    public static extern bool DebugDraw { get; set; }
    public static extern bool MemoEnable { get; }
    public static extern Language MessageLanguage { get; set; }
    /// <summary>
    /// Settable string hooks: IconTagEvent maps one string to a string, MessageTagEvent maps two
    /// strings to one.
    /// </summary>
    public static extern Func<string, string> IconTagEvent { get; set; }
    public static extern Func<string, string, string> MessageTagEvent { get; set; }
    /// <summary>
    /// Default input checks take a direction and return a bool, one for list input and one for grid
    /// input.
    /// </summary>
    public static extern Func<ListInputDirection, bool> DefaultListInputCheckEvent { get; set; }
    public static extern Func<GridInputDirection, bool> DefaultGridInputCheckEvent { get; set; }
    public static extern float SoftParticleDist { get; set; }
    public static extern bool DrawSafeArea { get; set; }
    public static extern float SafeAreaRatio { get; set; }
    public static extern bool UsePlayStateTrace { get; set; }
    public static extern bool UsePlaySoundTrace { get; set; }
    /// <summary>
    /// Marked obsolete with a message naming ParallelExecute, so any use compiles with a warning.
    /// </summary>
    [Obsolete("削除予定です。ParallelExecuteを使用してください")]
    public static extern bool SingleThread { get; set; }
    public static extern bool ParallelExecute { get; set; }
}
