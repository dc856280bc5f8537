/*
 * Traces, through debug.traceLine, each callback a MotionManager fires for seven motion tags, so
 * the order of phases in the log can be checked. On start, the component looks up the
 * MotionManager on its own game object and passes it seven registration methods. Each registration
 * method receives an AddTagHandlerParam, adds the hash of one tag name, and fills all sixteen
 * CourseHandler slots: eight update-phase slots and eight Late slots. Every handler writes its
 * phase, tag name, layer index and State. Separately, update traces frame counters while layer 0
 * reports that its motion has ended. The handlers are static fields shared by all instances,
 * except the Run and LateRun handlers for "third", which read the instance's manager.
 */
using app;
using static app.MotionDelegate;
using via;

/// <summary>
/// Overrides doStart to register handlers and update to poll layer 0; the handlers themselves do
/// nothing but trace.
/// </summary>
class TestMotionDelegate : DoomsBehavior
{
    /// <summary>
    /// Assigned only in doStart, so update and the "third" Run/LateRun lambdas depend on doStart
    /// having run first. Those lambdas read this field when they are called, not when they are
    /// registered.
    /// </summary>
    MotionManager MotManager;
    protected override void doStart()
    {
        base.doStart();
        // The manager must be a component of this same game object, because the next line uses the
        // result without a check.
        MotManager = GameObject.getComponent<MotionManager>();
        // The seven methods are passed as delegates and are not called here, so no tag is
        // registered until the manager calls each one with an AddTagHandlerParam. The order is
        // first, Test, first2, second, third, ManagerLayerTest, ManagerBankTest. Removing an entry
        // removes every trace line for that tag.
        MotManager.addOwnerDelegates(registerTest, registerTestTest, registerTest2, registerTest3, registerTest4, registerTest5, registerTest6);
    }
    public override void update()
    {
        // Only layer 0 is checked. The line repeats on every update for as long as isMotionEnd(0)
        // stays true, not just once. It prints the scene frame count, the current motion frame and
        // the end frame, so the frame at which the end flag turns on can be compared with the end
        // frame. For example, a frame count of 120 with motion frame 59 and end frame 60 shows the
        // flag turning on one frame before the last frame.
        if (MotManager.isMotionEnd(0))
            via.debug.traceLine($"{SceneManager.CurrentScene.FrameCount} {MotManager.getMotionFrame(0)} {MotManager.getMotionEndFrame(0)}");
    }

    /// <summary>
    /// Update-phase handlers for the "first" tag. Each is a static delegate built once for the
    /// type, and each prints "upda:", then the phase, the tag text and the callback's layer and
    /// State. The field names do not track the phase, so go by the printed text. For example, Enter
    /// on layer 1 prints "upda: Enter first    layer 1   State " followed by arg.State.
    /// </summary>
    static CourseHandler upda = (arg) => { debug.traceLine($"upda: Enter first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uped = (arg) => { debug.traceLine($"upda: Fadein first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uper = (arg) => { debug.traceLine($"upda: EndFadein first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upds = (arg) => { debug.traceLine($"upda: Run first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upd = (arg) => { debug.traceLine($"upda: RunFull first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upae = (arg) => { debug.traceLine($"upda: Exit first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upad = (arg) => { debug.traceLine($"upda: Fadeout first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upar = (arg) => { debug.traceLine($"upda: EndFadeout first    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase counterparts for "first", printed with a "late:" prefix. Having both prefixes
    /// lets the log show whether a phase fired in the update pass, the late pass, or both.
    /// </summary>
    static CourseHandler late = (arg) => { debug.traceLine($"late: Enter first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd = (arg) => { debug.traceLine($"late: Fadein first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latr = (arg) => { debug.traceLine($"late: EndFadein first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latds = (arg) => { debug.traceLine($"late: Run first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd2 = (arg) => { debug.traceLine($"late: RunFull first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latae = (arg) => { debug.traceLine($"late: Exit first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latad = (arg) => { debug.traceLine($"late: Fadeout first    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latar = (arg) => { debug.traceLine($"late: EndFadeout first    layer {arg.LayerIndex}   State {arg.State}"); };
    /// <summary>
    /// Registers the tag "first" and is the only registration method that sets ExitMode. The other
    /// six leave ExitMode at whatever value the param already holds.
    /// </summary>
    void registerTest(AddTagHandlerParam param)
    {
        // Only one hash is added, so these handlers respond to this single tag name. A tag added
        // more than once would depend on how the manager handles duplicates.
        param.Hashes.Add(makeHash("first"));
        // TransitionOfMotion applies to this registration only, so "first" can end differently
        // from the other tags in the log.
        param.ExitMode = ExitModeEnum.TransitionOfMotion;

        // Each slot gets the handler whose text names the same phase. A mismatch here would log
        // the wrong phase name, not raise an error.
        param.Enter = upda;
        param.Fadein = uped;
        param.EndFadein = uper;
        param.Run = upds;
        // RunFull gets upd, whose text reads RunFull, while Run gets upds. The short names differ
        // by one letter, so check the printed text when editing.
        param.RunFull = upd;
        param.Exit = upae;
        param.Fadeout = upad;
        param.EndFadeout = upar;

        // Late slots are filled in the same phase order as the update slots, and every Late slot
        // is assigned.
        param.LateEnter = late;
        param.LateFadein = latd;
        param.LateEndFadein = latr;
        param.LateRun = latds;
        // latd2 prints RunFull, while latd prints Fadein. As above, the field names are not a
        // reliable guide to the phase.
        param.LateRunFull = latd2;
        param.LateExit = latae;
        param.LateFadeout = latad;
        param.LateEndFadeout = latar;
    }

    /// <summary>
    /// Update-phase handlers for the "Test" tag. The format is the same as for "first", with "Test"
    /// as the tag text.
    /// </summary>
    static CourseHandler Testa = (arg) => { debug.traceLine($"upda: Enter Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testd = (arg) => { debug.traceLine($"upda: Fadein Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testr = (arg) => { debug.traceLine($"upda: EndFadein Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Tests = (arg) => { debug.traceLine($"upda: Run Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Test = (arg) => { debug.traceLine($"upda: RunFull Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testae = (arg) => { debug.traceLine($"upda: Exit Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testad = (arg) => { debug.traceLine($"upda: Fadeout Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testar = (arg) => { debug.traceLine($"upda: EndFadeout Test    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "Test". Testla is RunFull and testlas is Run, the same one-letter
    /// pattern as for "first".
    /// </summary>
    static CourseHandler testlaa = (arg) => { debug.traceLine($"late: Enter Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlad = (arg) => { debug.traceLine($"late: Fadein Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlar = (arg) => { debug.traceLine($"late: EndFadein Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlas = (arg) => { debug.traceLine($"late: Run Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testla = (arg) => { debug.traceLine($"late: RunFull Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlae = (arg) => { debug.traceLine($"late: Exit Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlado = (arg) => { debug.traceLine($"late: Fadeout Test    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlaro = (arg) => { debug.traceLine($"late: EndFadeout Test    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Registers "Test" with all sixteen slots. ExitMode is not set, so this tag uses the param's
    /// existing value.
    /// </summary>
    void registerTestTest(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("Test"));
        param.Enter = Testa;
        param.Fadein = Testd;
        param.EndFadein = Testr;
        param.Run = Tests;
        param.RunFull = Test;
        param.Exit = Testae;
        param.Fadeout = Testad;
        param.EndFadeout = Testar;

        // Late slots for "Test", in the same phase order as the update slots above.
        param.LateEnter = testlaa;
        param.LateFadein = testlad;
        param.LateEndFadein = testlar;
        param.LateRun = testlas;
        param.LateRunFull = testla;
        param.LateExit = testlae;
        param.LateFadeout = testlado;
        param.LateEndFadeout = testlaro;
    }
    /// <summary>
    /// Update-phase handlers for the "first2" tag. The tag text "first2" tells these lines apart
    /// from the "first" ones in the log.
    /// </summary>
    static CourseHandler Testa2 = (arg) => { debug.traceLine($"upda: Enter first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testd2 = (arg) => { debug.traceLine($"upda: Fadein first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testr2 = (arg) => { debug.traceLine($"upda: EndFadein first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Tests2 = (arg) => { debug.traceLine($"upda: Run first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Test2 = (arg) => { debug.traceLine($"upda: RunFull first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testae2 = (arg) => { debug.traceLine($"upda: Exit first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testad2 = (arg) => { debug.traceLine($"upda: Fadeout first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testar2 = (arg) => { debug.traceLine($"upda: EndFadeout first2    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "first2".
    /// </summary>
    static CourseHandler testlaa2 = (arg) => { debug.traceLine($"late: Enter first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlad2 = (arg) => { debug.traceLine($"late: Fadein first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlar2 = (arg) => { debug.traceLine($"late: EndFadein first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlas2 = (arg) => { debug.traceLine($"late: Run first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testla2 = (arg) => { debug.traceLine($"late: RunFull first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlae2 = (arg) => { debug.traceLine($"late: Exit first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlado2 = (arg) => { debug.traceLine($"late: Fadeout first2    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlaro2 = (arg) => { debug.traceLine($"late: EndFadeout first2    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Registers "first2" with every slot filled and ExitMode left untouched.
    /// </summary>
    void registerTest2(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("first2"));

        param.Enter = Testa2;
        param.Fadein = Testd2;
        param.EndFadein = Testr2;
        param.Run = Tests2;
        param.RunFull = Test2;
        param.Exit = Testae2;
        param.Fadeout = Testad2;
        param.EndFadeout = Testar2;

        // Late slots for "first2", one handler per phase, matched by printed text.
        param.LateEnter = testlaa2;
        param.LateFadein = testlad2;
        param.LateEndFadein = testlar2;
        param.LateRun = testlas2;
        param.LateRunFull = testla2;
        param.LateExit = testlae2;
        param.LateFadeout = testlado2;
        param.LateEndFadeout = testlaro2;
    }

    /// <summary>
    /// Update-phase handlers for the "second" tag. The suffix 3 on the field names keeps them apart
    /// from the "first" fields they mirror.
    /// </summary>
    static CourseHandler upda3 = (arg) => { debug.traceLine($"upda: Enter second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uped3 = (arg) => { debug.traceLine($"upda: Fadein second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uper3 = (arg) => { debug.traceLine($"upda: EndFadein second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upds3 = (arg) => { debug.traceLine($"upda: Run second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upd3 = (arg) => { debug.traceLine($"upda: RunFull second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upae3 = (arg) => { debug.traceLine($"upda: Exit second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upad3 = (arg) => { debug.traceLine($"upda: Fadeout second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upar3 = (arg) => { debug.traceLine($"upda: EndFadeout second    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "second". latd23 is the RunFull handler.
    /// </summary>
    static CourseHandler late3 = (arg) => { debug.traceLine($"late: Enter second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd3 = (arg) => { debug.traceLine($"late: Fadein second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latr3 = (arg) => { debug.traceLine($"late: EndFadein second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latds3 = (arg) => { debug.traceLine($"late: Run second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd23 = (arg) => { debug.traceLine($"late: RunFull second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latae3 = (arg) => { debug.traceLine($"late: Exit second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latad3 = (arg) => { debug.traceLine($"late: Fadeout second    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latar3 = (arg) => { debug.traceLine($"late: EndFadeout second    layer {arg.LayerIndex}   State {arg.State}"); };
    /// <summary>
    /// Registers "second" with the same slot layout as registerTest and ExitMode left untouched.
    /// </summary>
    void registerTest3(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("second"));

        param.Enter = upda3;
        param.Fadein = uped3;
        param.EndFadein = uper3;
        param.Run = upds3;
        param.RunFull = upd3;
        param.Exit = upae3;
        param.Fadeout = upad3;
        param.EndFadeout = upar3;

        // Late slots for "second".
        param.LateEnter = late3;
        param.LateFadein = latd3;
        param.LateEndFadein = latr3;
        param.LateRun = latds3;
        param.LateRunFull = latd23;
        param.LateExit = latae3;
        param.LateFadeout = latad3;
        param.LateEndFadeout = latar3;
    }

    /// <summary>
    /// Update-phase handlers for the "third" tag. upds32 and latds32 are not assigned to slots
    /// directly; registerTest4 calls them from inside lambdas.
    /// </summary>
    static CourseHandler upda32 = (arg) => { debug.traceLine($"upda: Enter third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uped32 = (arg) => { debug.traceLine($"upda: Fadein third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler uper32 = (arg) => { debug.traceLine($"upda: EndFadein third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upds32 = (arg) => { debug.traceLine($"upda: Run third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upd32 = (arg) => { debug.traceLine($"upda: RunFull third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upae32 = (arg) => { debug.traceLine($"upda: Exit third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upad32 = (arg) => { debug.traceLine($"upda: Fadeout third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler upar32 = (arg) => { debug.traceLine($"upda: EndFadeout third    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "third". latd232 is RunFull.
    /// </summary>
    static CourseHandler late32 = (arg) => { debug.traceLine($"late: Enter third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd32 = (arg) => { debug.traceLine($"late: Fadein third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latr32 = (arg) => { debug.traceLine($"late: EndFadein third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latds32 = (arg) => { debug.traceLine($"late: Run third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latd232 = (arg) => { debug.traceLine($"late: RunFull third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latae32 = (arg) => { debug.traceLine($"late: Exit third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latad32 = (arg) => { debug.traceLine($"late: Fadeout third    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler latar32 = (arg) => { debug.traceLine($"late: EndFadeout third    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Registers "third". It differs from the others in that Run and LateRun are wrapped to also
    /// trace the manager's interpolation progress.
    /// </summary>
    void registerTest4(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("third"));

        param.Enter = upda32;
        param.Fadein = uped32;
        param.EndFadein = uper32;
        // First prints getInterpolatingNormalizedTime for the callback's layer, then calls upds32,
        // so each Run call produces two lines: the interpolation line comes first, then the usual
        // Run line. The lambda uses the instance field MotManager, so it is a new delegate tied to
        // this instance each time registerTest4 runs, unlike the static handlers. If it were
        // called before doStart set MotManager, it would dereference null.
        param.Run = (arg) => { debug.traceLine($"upda: Interpolating:{MotManager.getInterpolatingNormalizedTime(arg.LayerIndex)}");  upds32(arg); };
        // RunFull is not wrapped, so interpolation is traced only from the Run callbacks.
        param.RunFull = upd32;
        param.Exit = upae32;
        param.Fadeout = upad32;
        param.EndFadeout = upar32;

        param.LateEnter = late32;
        param.LateFadein = latd32;
        param.LateEndFadein = latr32;
        // The Late version of the wrapper on Run: it traces interpolation for arg.LayerIndex with
        // a "late:" prefix, then calls latds32 for the normal line.
        param.LateRun = (arg) => { debug.traceLine($"late: Interpolating:{MotManager.getInterpolatingNormalizedTime(arg.LayerIndex)}"); latds32(arg); };
        param.LateRunFull = latd232;
        param.LateExit = latae32;
        param.LateFadeout = latad32;
        param.LateEndFadeout = latar32;
    }
    /// <summary>
    /// Update-phase handlers for the "ManagerLayerTest" tag, in the same format as the others.
    /// </summary>
    static CourseHandler Testa42 = (arg) => { debug.traceLine($"upda: Enter ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testd42 = (arg) => { debug.traceLine($"upda: Fadein ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testr42 = (arg) => { debug.traceLine($"upda: EndFadein ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Tests42 = (arg) => { debug.traceLine($"upda: Run ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Test42 = (arg) => { debug.traceLine($"upda: RunFull ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testae42 = (arg) => { debug.traceLine($"upda: Exit ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testad42 = (arg) => { debug.traceLine($"upda: Fadeout ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testar42 = (arg) => { debug.traceLine($"upda: EndFadeout ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "ManagerLayerTest".
    /// </summary>
    static CourseHandler testlaa42 = (arg) => { debug.traceLine($"late: Enter ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlad42 = (arg) => { debug.traceLine($"late: Fadein ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlar42 = (arg) => { debug.traceLine($"late: EndFadein ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlas42 = (arg) => { debug.traceLine($"late: Run ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testla42 = (arg) => { debug.traceLine($"late: RunFull ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlae42 = (arg) => { debug.traceLine($"late: Exit ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlado42 = (arg) => { debug.traceLine($"late: Fadeout ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlaro42 = (arg) => { debug.traceLine($"late: EndFadeout ManagerLayerTest    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Registers "ManagerLayerTest" with all sixteen slots and ExitMode left untouched.
    /// </summary>
    void registerTest5(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("ManagerLayerTest"));

        param.Enter = Testa42;
        param.Fadein = Testd42;
        param.EndFadein = Testr42;
        param.Run = Tests42;
        param.RunFull = Test42;
        param.Exit = Testae42;
        param.Fadeout = Testad42;
        param.EndFadeout = Testar42;

        // Late slots for "ManagerLayerTest".
        param.LateEnter = testlaa42;
        param.LateFadein = testlad42;
        param.LateEndFadein = testlar42;
        param.LateRun = testlas42;
        param.LateRunFull = testla42;
        param.LateExit = testlae42;
        param.LateFadeout = testlado42;
        param.LateEndFadeout = testlaro42;
    }
    /// <summary>
    /// Update-phase handlers for the "ManagerBankTest" tag, in the same format as the others.
    /// </summary>
    static CourseHandler Testa63 = (arg) => { debug.traceLine($"upda: Enter ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testd63 = (arg) => { debug.traceLine($"upda: Fadein ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testr63 = (arg) => { debug.traceLine($"upda: EndFadein ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Tests63 = (arg) => { debug.traceLine($"upda: Run ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Test63 = (arg) => { debug.traceLine($"upda: RunFull ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testae63 = (arg) => { debug.traceLine($"upda: Exit ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testad63 = (arg) => { debug.traceLine($"upda: Fadeout ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler Testar63 = (arg) => { debug.traceLine($"upda: EndFadeout ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Late-phase handlers for "ManagerBankTest".
    /// </summary>
    static CourseHandler testlaa63 = (arg) => { debug.traceLine($"late: Enter ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlad63 = (arg) => { debug.traceLine($"late: Fadein ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlar63 = (arg) => { debug.traceLine($"late: EndFadein ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlas63 = (arg) => { debug.traceLine($"late: Run ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testla63 = (arg) => { debug.traceLine($"late: RunFull ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlae63 = (arg) => { debug.traceLine($"late: Exit ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlado63 = (arg) => { debug.traceLine($"late: Fadeout ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };
    static CourseHandler testlaro63 = (arg) => { debug.traceLine($"late: EndFadeout ManagerBankTest    layer {arg.LayerIndex}   State {arg.State}"); };

    /// <summary>
    /// Registers "ManagerBankTest", the last of the seven methods passed in doStart, with all
    /// sixteen slots and ExitMode left untouched.
    /// </summary>
    void registerTest6(AddTagHandlerParam param)
    {
        param.Hashes.Add(makeHash("ManagerBankTest"));

        param.Enter = Testa63;
        param.Fadein = Testd63;
        param.EndFadein = Testr63;
        param.Run = Tests63;
        param.RunFull = Test63;
        param.Exit = Testae63;
        param.Fadeout = Testad63;
        param.EndFadeout = Testar63;

        // Late slots for "ManagerBankTest". Every slot in this registration points to a static
        // handler, with no wrapping.
        param.LateEnter = testlaa63;
        param.LateFadein = testlad63;
        param.LateEndFadein = testlar63;
        param.LateRun = testlas63;
        param.LateRunFull = testla63;
        param.LateExit = testlae63;
        param.LateFadeout = testlado63;
        param.LateEndFadeout = testlaro63;
    }
}
