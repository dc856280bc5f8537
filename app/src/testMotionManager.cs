/*
 * A test behavior for MotionManager tag handlers. doStart registers registerProcess, which adds
 * the hash of "Hoge" and a Run handler that traces a running count. update steps through external
 * tasks: when Rno is even and Timer.checkUpdate(false) is true, it calls setExternalTask(NextTask)
 * and makes Rno odd. A handler's Exit then makes Rno even again. The Layer, Bank and Jack handlers
 * clear the external task once layer 0's motion ends.
 */
using via;
using via.motion;
using app;
using MotionManager = app.MotionManager;

[via.attribute.MenuCategoryAttribute("Behavior/Test/Ralmelin/")]
internal class TestMotionManager : DoomsBehavior
{


    MotionManager.TaskSetting LayerTask = new MotionManager.TaskSetting();
    MotionManager.TaskSetting BankTask = new MotionManager.TaskSetting();
    MotionManager.TaskSetting JackTask = new MotionManager.TaskSetting();
    MotionManager TargetManager;
    Motion Motion;
    Motion TargetMotion;
    MotionDelegate Delegate;
    MotionManager.TaskSetting NextTask;

    int Rno = 0;

    TinyTimer Timer = new TinyTimer();
    /// <summary>
    /// The hash is computed once when the object is built and reused by registerProcess.
    /// </summary>
    uint TestHash = MotionDelegate.makeHash("Hoge");

    protected override void doStart()
    {
        base.doStart();

        // コンポーネント取得と、デリゲートの初期化登録
        MotionManager MManager = GameObject.getComponent<MotionManager>();
        MManager.addOwnerDelegates(registerProcess);
    }

    void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(TestHash);
        // The counter is local to each registerProcess call, so every registration gets its own
        // count, which the lambda keeps alive between runs.
        int runCount = 0;

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            runCount++;
            debug.traceLine(runCount.ToString());
        };

    }

        public override void update()
        {

            if (TargetManager == null)
            {
                return;
            }

            // An even Rno means no task is running. Starting a task bumps Rno to odd, and the Exit
            // of the Layer or Bank handler bumps it back.
            if (Rno % 2 == 0 && Timer.checkUpdate(false))
            {
                TargetManager.setExternalTask(NextTask);
                Rno++;
                // Timer is re-armed after each task start, so the next task also waits for
                // checkUpdate.
                Timer.set(2f, false, TinyTimer.Mode.Up);
            }


            debug.traceLine(TargetMotion.Layer[0].BlendMode.ToString());
        }


    private void registerTestLayer(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(MotionDelegate.makeHash("ManagerLayerTest"));

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("TestLayer Enter!");
        };

        param.EndFadein = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("TestLayer EndFadein");
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("Interpolating:" + TargetManager.getInterpolatingNormalizedTime(arg.LayerIndex));
            // Once layer 0's motion has ended, the external task is cleared.
            if (TargetManager.isMotionEnd(0))
            {
                TargetManager.clearExternalTask();
            }
        };

        param.Exit = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("Clear Layer!");
            Rno++;
            // The task after Layer is Jack. Jack's Exit changes neither Rno nor NextTask, so the
            // sequence does not advance past Jack.
            NextTask = JackTask;
        };
    }

    private void registerTestBank(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(MotionDelegate.makeHash("ManagerBankTest"));

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("TestBank Enter!");
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            if (TargetManager.isMotionEnd(0))
            {
                TargetManager.clearExternalTask();
            }
        };

        param.Exit = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("Clear Bank!");
            Rno++;
            NextTask = JackTask;
        };



    }

    private void registerTestJack(MotionDelegate.AddTagHandlerParam param)
    {
        param.Hashes.Add(MotionDelegate.makeHash("ManagerJackTest"));

        param.Enter = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("TestJack Enter!");
        };

        param.Run = (MotionDelegate.HandlerArg arg) =>
        {
            if (TargetManager.isMotionEnd(0))
            {
                TargetManager.clearExternalTask();
            }
        };

        param.Exit = (MotionDelegate.HandlerArg arg) =>
        {
            debug.traceLine("Clear Jack!");
        };
    }
}
