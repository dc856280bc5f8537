/*
 * Runs a one-shot platform break as a state machine that advances once per call. startBreak, or
 * startRelationalBreak when a linked platform breaks, creates a ProcessBreak, has the
 * BreakablePlatform component accept the break, starts the same break on related controllers and
 * runs the first step at once. Each later doUpdate handles one state of Call, Start, Update, End
 * and Complete, running the matching virtual hook before advancing, and drops the process after
 * Complete. All reads and writes of the current process happen under one lock, and doAwake must
 * have run so the platform component is set.
 */
using System.Collections.Generic;
using via;
using via.attribute;
namespace app
{
  [UpdateOrder(0)]
  [Browsable(false)]
  public class BreakablePlatformControllerBase : DoomsUpdater
  {
    /// <summary>
    /// Guards MyProcessBreak across the start methods and doProcess, which can reach the same
    /// process.
    /// </summary>
    private object MyLockProcessBreak = new object();
    /// <summary>
    /// Only startBreak checks this flag, so a relational break from a linked platform still goes
    /// ahead when it is false.
    /// </summary>
    [DataMember]
    private bool MyIsBreakable = true;
    /// <summary>
    /// Objects whose controllers get startRelationalBreak with the same limit time when this
    /// platform starts breaking.
    /// </summary>
    [DataMember]
    private List<GameObjectRef> ObjRefRelationalBreakTargetList = new List<GameObjectRef>();
    protected BreakablePlatform MyBreakablePlatform;
    /// <summary>
    /// Null while idle, so a non-null value means a break is in progress and any second start is
    /// refused.
    /// </summary>
    private BreakablePlatformControllerBase.ProcessBreak MyProcessBreak;

    public virtual bool IsBreakable
    {
      get => this.MyIsBreakable;
      protected set => this.MyIsBreakable = value;
    }

    protected override void doAwake()
    {
      base.doAwake();
      this.MyBreakablePlatform = this.GameObject.getComponent<BreakablePlatform>();
    }

    protected override void doUpdate()
    {
      base.doUpdate();
      this.doProcess();
    }

    public bool startBreak(float limitTime)
    {
      if (!this.IsBreakable)
        return false;
      lock (this.MyLockProcessBreak)
      {
        if (this.MyProcessBreak != null)
        {
          debug.errorLine("[" + this.ToString() + "]startBreak() : MyProcessBreak is not null !!");
          return false;
        }
        this.MyProcessBreak = new BreakablePlatformControllerBase.ProcessBreak(limitTime);
        if (this.MyProcessBreak.State == BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID)
        {
          debug.errorLine("[" + this.ToString() + "]startBreak() : MyProcessBreak's State is INVALID !!");
          return false;
        }
        if (!this.MyBreakablePlatform.setBreak())
        {
          debug.errorLine("[" + this.ToString() + "]startBreak() : MyBreakablePlatform.startBreak() == false !!");
          // Dropping the rejected process lets a later start try again; without it the controller
          // would refuse every later start.
          this.MyProcessBreak = null;
          return false;
        }
        // This runs under our own lock, which C# lets the same thread take again. So in a cycle
        // where A lists B and B lists A, B's call back into A sees A's process already set, logs
        // and returns false, and the chain stops.
        this.checkStartRelationalBreak(limitTime);
        // Handles the Call state at once, so onBreakCall fires during this call and the next
        // doUpdate starts from Start.
        this.doProcess();
      }
      return true;
    }

    public void setBreakable(bool isBreakable) => this.IsBreakable = isBreakable;

    /// <summary>
    /// Same steps as startBreak, but with no IsBreakable check, so a break started elsewhere
    /// spreads even to platforms marked unbreakable.
    /// </summary>
    public bool startRelationalBreak(float limitTime)
    {
      lock (this.MyLockProcessBreak)
      {
        if (this.MyProcessBreak != null)
        {
          debug.errorLine("[" + this.ToString() + "]startRelationalBreak() : MyProcessBreak is not null !!");
          return false;
        }
        this.MyProcessBreak = new BreakablePlatformControllerBase.ProcessBreak(limitTime);
        if (this.MyProcessBreak.State == BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID)
        {
          debug.errorLine("[" + this.ToString() + "]startRelationalBreak() : MyProcessBreak's State is INVALID !!");
          return false;
        }
        if (!this.MyBreakablePlatform.setBreak())
        {
          debug.errorLine("[" + this.ToString() + "]startRelationalBreak() : MyBreakablePlatform.startBreak() == false !!");
          this.MyProcessBreak = null;
          return false;
        }
        this.checkStartRelationalBreak(limitTime);
        this.doProcess();
      }
      return true;
    }

    /// <summary>
    /// Handles exactly one state per call, so a normal break takes at least five calls; each hook
    /// runs before its transition and sees the state it is named for.
    /// </summary>
    private void doProcess()
    {
      lock (this.MyLockProcessBreak)
      {
        if (this.MyProcessBreak == null)
          return;
        switch (this.MyProcessBreak.State)
        {
          case BreakablePlatformControllerBase.ProcessBreak.ProcessState.Call:
            this.onBreakCall(this.MyProcessBreak);
            this.MyProcessBreak.call();
            break;
          case BreakablePlatformControllerBase.ProcessBreak.ProcessState.Start:
            this.onBreakStart(this.MyProcessBreak);
            this.MyProcessBreak.start();
            break;
          case BreakablePlatformControllerBase.ProcessBreak.ProcessState.Update:
            this.onBreakUpdate(this.MyProcessBreak);
            // Can leave the state at Update for many frames until the timer runs out.
            this.MyProcessBreak.update();
            break;
          case BreakablePlatformControllerBase.ProcessBreak.ProcessState.End:
            this.onBreakEnd(this.MyProcessBreak);
            this.MyProcessBreak.end();
            break;
          case BreakablePlatformControllerBase.ProcessBreak.ProcessState.Complete:
            this.onBreakComplete(this.MyProcessBreak);
            this.MyProcessBreak.complete();
            // complete() has already marked the process finished; clearing the reference is what
            // allows a new break to start.
            this.MyProcessBreak = null;
            break;
        }
      }
    }

    /// <summary>
    /// Skips empty references, missing objects and objects without a controller, and ignores
    /// whether each relational start succeeded.
    /// </summary>
    private void checkStartRelationalBreak(float limitTime) => this.ObjRefRelationalBreakTargetList.ForEach(objRef =>
    {
      if (objRef.IsEmpty)
        return;
      GameObject target = objRef.Target;
      if (target == null)
        return;
      BreakablePlatformControllerBase component = target.getComponent<BreakablePlatformControllerBase>();
      if (component == null)
        return;
      component.startRelationalBreak(limitTime);
    });

    /// <summary>
    /// The five hooks do nothing here; subclasses override them to act at each stage of the break.
    /// </summary>
    protected virtual void onBreakCall(BreakablePlatformControllerBase.ProcessBreak process)
    {
    }

    protected virtual void onBreakStart(BreakablePlatformControllerBase.ProcessBreak process)
    {
    }

    protected virtual void onBreakUpdate(BreakablePlatformControllerBase.ProcessBreak process)
    {
    }

    protected virtual void onBreakEnd(BreakablePlatformControllerBase.ProcessBreak process)
    {
    }

    protected virtual void onBreakComplete(BreakablePlatformControllerBase.ProcessBreak process)
    {
    }

    [DisplayName("【デバッグ】破壊する")]
    [Action]
    public void debugAction_StartBreak()
    {
    }

    /// <summary>
    /// Tracks one break's stage and timer. Each transition method accepts only its own state,
    /// logging and setting INVALID otherwise, so calls must follow Call, Start, Update, End,
    /// Complete in order.
    /// </summary>
    protected class ProcessBreak
    {
      private BreakablePlatformControllerBase.ProcessBreak.ProcessState MyState;
      /// <summary>
      /// Replaced by the constructor's argument, so this default is never read.
      /// </summary>
      private float MyLimitTime = 1f;
      /// <summary>
      /// Seconds spent in the Update state so far, clamped to LimitTime once it is reached.
      /// </summary>
      private float MyTime;

      public BreakablePlatformControllerBase.ProcessBreak.ProcessState State
      {
        get => this.MyState;
        private set => this.MyState = value;
      }

      public float LimitTime
      {
        get => this.MyLimitTime;
        private set => this.MyLimitTime = value;
      }

      public float Time
      {
        get => this.MyTime;
        private set => this.MyTime = value;
      }

      public ProcessBreak(float limitTime)
      {
        this.LimitTime = limitTime;
        this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.Call;
      }

      public void call()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.Call)
        {
          debug.errorLine("[" + this.ToString() + "]State is note Call : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.Start;
      }

      public void start()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.Start)
        {
          debug.errorLine("[" + this.ToString() + "]State is note Start : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.Update;
      }

      /// <summary>
      /// With LimitTime 0.5 and 0.2 s frames, Time goes 0.2, 0.4, 0.6, is clamped to 0.5, and the
      /// state becomes End on the third Update frame.
      /// </summary>
      public void update()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.Update)
        {
          debug.errorLine("[" + this.ToString() + "]State is note Update : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
        {
          // A limit of zero or less stops the timer, so only finishUpdate can move the process on
          // to End.
          if ((double) this.LimitTime <= 0.0)
            return;
          this.Time += via.Application.ElapsedSecond;
          if ((double) this.LimitTime > (double) this.Time)
            return;
          this.Time = this.LimitTime;
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.End;
        }
      }

      /// <summary>
      /// Moves to End at once whatever the timer shows.
      /// </summary>
      public void finishUpdate()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.Update)
        {
          debug.errorLine("[" + this.ToString() + "]State is note Update : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.End;
      }

      public void end()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.End)
        {
          debug.errorLine("[" + this.ToString() + "]State is note End : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.Complete;
      }

      /// <summary>
      /// Success also leaves the state at INVALID, which marks the process as used up.
      /// </summary>
      public void complete()
      {
        if (this.State != BreakablePlatformControllerBase.ProcessBreak.ProcessState.Complete)
        {
          debug.errorLine("[" + this.ToString() + "]State is note Complete : " + this.State.ToString());
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
        }
        else
          this.State = BreakablePlatformControllerBase.ProcessBreak.ProcessState.INVALID;
      }

      /// <summary>
      /// INVALID is the first member, so it is also the value an unset state holds.
      /// </summary>
      public enum ProcessState
      {
        INVALID,
        Call,
        Start,
        Update,
        End,
        Complete,
      }
    }
  }
}
