/*
 * Fires registered per-tag callbacks as the tags reported for each motion layer appear, persist
 * and disappear. Callers register handler sets through addDelegates, which files them into four
 * tag-hash-to-Course tables. The table depends on the exit mode and on whether a handler belongs
 * to the update pass or the lateUpdate pass. restart must supply the Motion and tag manager before
 * update or lateUpdate do anything. Each pass keeps one LayerProcess per layer, which compares the
 * manager's previous and current tags, starts a pooled TagProcess for each newly seen registered
 * tag, and moves tags that vanish into fade-out and then to their end. Each TagProcess fires
 * Enter, Fadein, EndFadein, Run, Exit, Fadeout and EndFadeout in that order, and finish ends
 * whatever is still alive.
 */
using System;
using System.Collections.Generic;
using via;
using via.motion;

namespace app
{
  /// <summary>
  /// モーション開始や終了などのイベントでデリゲートを呼ぶクラス
  /// </summary>
  public class MotionDelegate
  {
    /// <summary>
    /// fadein, updateかfadeoutかの選択。条件式などを明確にしたいときに使う
    /// </summary>
    public enum HandlerState
    {
      /// <summary>開始直後。Fadein -> Updateと呼ばれる</summary>
      Fadein,

      /// <summary>更新中。Updateと呼ばれる</summary>
      Update,

      /// <summary>終了時。Update -> Fadeoutと呼ばれる</summary>
      Fadeout,

      /// <summary>終了時（他のタグやタイトルで終了した場合）。Fadeout -> Endと呼ばれる</summary>
      End,
    }
    /// <summary>コースのハンドラ</summary>
    public delegate void CourseHandler(HandlerArg arg);

    /// <summary>ハンドラの呼び出し時の引数</summary>
    public class HandlerArg
    {
      /// <summary>HandlerState</summary>
      public HandlerState State;
      /// <summary>今のタグのハッシュ (mmtr name) </summary>
      public uint TagHash;
      /// <summary>今のレイヤーの番号</summary>
      public int LayerIndex;
      /// <summary>今のレイヤーの番号 (uint)</summary>
      public uint LayerIndexUnsigned;
    }
    /// <summary>ハンドラ登録時の優先度</summary>
    public enum Priority
    {
      /// <summary>
      /// Each value is an index into Course's per-priority handler arrays; Course.call walks them
      /// from index 0 upward, so for one event High handlers run before Middle, and Middle before
      /// Low.
      /// </summary>
      High,
      Middle,
      Low,
      /// <summary>
      /// Num is the length Course uses for its arrays (three slots), not a usable priority;
      /// registering with it would index one past the end of those arrays.
      /// </summary>
      [Obsolete("Numは使用しないでください")]
      Num,
    }
    /// <summary>タグ終了時の挙動</summary>
    public enum ExitModeEnum
    {
      /// <summary>通常時の終了。他のタグ・登録されていない別タグで終わるとき</summary>
      OtherTag,

      /// <summary>TransitionIDが変化したとき</summary>
      TransitionOfMotion,
    }

    /// <summary>
    /// ハンドラワーカー
    /// </summary>
    public MotionDelegate()
    {

    }

    /// <summary>ハンドラ登録</summary>
    private void addEnterForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      // Every add helper has this shape and differs only in the target array; += combines with any
      // handler already in that slot, so registering twice for the same tag and priority keeps
      // both, and they run in registration order.
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.Enter[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addFadeinForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.Fadein[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addEndFadeinForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.EndFadein[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addRunForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.Run[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addRunFullForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.RunFull[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addExitForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.Exit[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addFadeoutForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.Fadeout[(int)prio] += handler);
    }
    /// <summary>ハンドラ登録</summary>
    private void addEndFadeoutForTag(uint tagHash, Dictionary<uint, Course> tagCourses, Priority prio, CourseHandler handler)
    {
      doSomethingToCourse(tagHash, tagCourses, (Course course) => course.EndFadeout[(int)prio] += handler);
    }

    /// <summary>
    /// 各関数に設定するデリゲートを登録する
    /// </summary>
    /// <param name="handler">新しくハンドラを登録するとき、最初に呼ばれる</param>
    public void addDelegates(params Action<AddTagHandlerParam>[] handler)
    {
      // Each callback is handled to completion, filling its own cleared parameter object and being
      // filed into the tables, before the next callback runs.
      foreach (var h in handler)
      {
        addDelegatesInternal(h);
      }
    }

    /// <summary>
    /// 再開始
    /// </summary>
    /// <param name="motion">対象のMotion</param>
    /// <param name="tagManager">今のタグを記録しているやつ</param>
    public void restart(Motion motion, MotionDelegateTagManager tagManager, Predicate<int> restartDisableLayerHandler = null)
    {
      // update and lateUpdate return immediately until both of these are set, so restart must come
      // before any per-frame work.
      Motion = motion;
      TagManager = tagManager;
      // Processes removed here are dropped without finish, so no EndFadeout handlers fire for
      // them; with a null predicate every layer's processes are dropped, and a layer is kept only
      // when the predicate returns true for its layer number.
      restartInternal(LayerProcesses, restartDisableLayerHandler);
      restartInternal(LateLayerProcesses, restartDisableLayerHandler);
      restartInternal(LayerOneMotionProcesses, restartDisableLayerHandler);
      restartInternal(LateLayerOneMotionProcesses, restartDisableLayerHandler);
    }

    // awake の後に入れる。更新のタイミングは他で更新してて、TagManagerが先に走ってればどこでもいいんです
    /// <summary>
    /// 更新
    /// </summary>
    public void update(Predicate<int> updatePermitter)
    {
      if (Motion == null) return;
      if (TagManager == null) return;

      // Order matters: shiftProcesses creates the LayerProcess for every layer the motion returns,
      // and the later steps look processes up with the dictionary indexer, which throws for a
      // layer that has none. Within a frame, ended tags get EndFadeout first, then fading tags get
      // Fadeout, then live tags get Run.
      shiftProcesses(updatePermitter, LayerProcesses, TagCourses, ExitModeEnum.OtherTag);
      // One-motion processes take the same steps but end their tags on transition triggers instead
      // of on tag changes.
      shiftProcesses(updatePermitter, LayerOneMotionProcesses, OneMotionTagCourses, ExitModeEnum.TransitionOfMotion);
      clearEndedProcesses(updatePermitter, LayerProcesses);
      clearEndedProcesses(updatePermitter, LayerOneMotionProcesses);
      updatePreviousProcesses(updatePermitter, LayerProcesses);
      updatePreviousProcesses(updatePermitter, LayerOneMotionProcesses);
      updateCurrentProcesses(updatePermitter, LayerProcesses, TagCourses);
      updateCurrentProcesses(updatePermitter, LayerOneMotionProcesses, OneMotionTagCourses);
      // Runs last because it relies on the isUpdated flags that shiftProcesses set this pass to
      // find layers the motion no longer returns.
      removeInvalidProcesses(LayerProcesses);
      removeInvalidProcesses(LayerOneMotionProcesses);
    }

    // render の前に入れる。他で更新してようが、lateMotionが走ってればOK
    /// <summary>
    /// 更新2。更新に使用する情報はupdateの時から更新されない
    /// </summary>
    public void lateUpdate(Predicate<int> updatePermitter)
    {
      if (Motion == null) return;
      if (TagManager == null) return;

      // Same sequence as update but over the late process and course tables, so Late handlers fire
      // here and never in update.
      shiftProcesses(updatePermitter, LateLayerProcesses, LateTagCourses, ExitModeEnum.OtherTag);
      shiftProcesses(updatePermitter, LateLayerOneMotionProcesses, OneMotionLateTagCourses, ExitModeEnum.TransitionOfMotion);
      clearEndedProcesses(updatePermitter, LateLayerProcesses);
      clearEndedProcesses(updatePermitter, LateLayerOneMotionProcesses);
      updatePreviousProcesses(updatePermitter, LateLayerProcesses);
      updatePreviousProcesses(updatePermitter, LateLayerOneMotionProcesses);
      updateCurrentProcesses(updatePermitter, LateLayerProcesses, LateTagCourses);
      updateCurrentProcesses(updatePermitter, LateLayerOneMotionProcesses, OneMotionLateTagCourses);
      removeInvalidProcesses(LateLayerProcesses);
      removeInvalidProcesses(LateLayerOneMotionProcesses);
    }

    /// <summary>
    /// 終了
    /// </summary>
    public void finish(Predicate<int> finishPermitter)
    {
      // Late processes are ended before the regular ones, and within each table layers go in
      // ascending layer number. The processes stay in their tables with emptied lists.
      finishInternal(LateLayerProcesses, finishPermitter);
      finishInternal(LateLayerOneMotionProcesses, finishPermitter);
      finishInternal(LayerProcesses, finishPermitter);
      finishInternal(LayerOneMotionProcesses, finishPermitter);
    }
    /// <summary>
    /// タグ登録に使用するハッシュを求める
    /// </summary>
    public static uint makeHash(string str)
    {
      // Courses are matched by exact uint equality against the TagHash of the tag manager's
      // TagInfo entries, so a hash used to register must equal the one reported for that tag.
      return via.str.makeHash(str);
    }


    /// <summary>
    /// デリゲート登録に使う情報の抽象基底
    /// </summary>
    public abstract class AddHandlerParamBase<T> where T : IComparable
    {
      /// <summary>この情報を使用してハンドラを登録するタグのハッシュ</summary>
      public List<T> Hashes = new List<T>();

      /// <summary>登録時の優先度</summary>
      public Priority Priority = Priority.Middle;

      /// <summary>
      /// タグ終了時の挙動
      /// OtherTag は、他のタグが検出されたときや登録されていないタグが検出されたときにendHandlersを呼ぶ
      /// TransitionOfMotion は、TransitionOfMotion というやつが変更されたらendHandlersを呼ぶ
      /// </summary>
      public ExitModeEnum ExitMode;

      /// <summary>開始時のハンドラ</summary>
      public CourseHandler Enter;
      /// <summary>終了開始直後のハンドラ</summary>
      public CourseHandler Fadein;
      /// <summary>終了開始->ループするタグ（ヒルマックス起動->ヒルマックス起動 IDLEみたいな）の終了</summary>
      public CourseHandler EndFadein;
      /// <summary>1Ｆの更新ハンドラ</summary>
      public CourseHandler Run;
      /// <summary>1Ｆの更新ハンドラ（fadein -> run -> fadeoutで発火）</summary>
      public CourseHandler RunFull;
      /// <summary>終了終了（モーションが別のものになったとき。ヒルマックスモードに変えたら、ヒルマックスタグ->通常時タグになる。そのとき）のハンドラ</summary>
      public CourseHandler Exit;
      /// <summary>終了終了（モーションが別のものになったとき）のハンドラ</summary>
      public CourseHandler Fadeout;
      /// <summary>終了終了時のハンドラ</summary>
      public CourseHandler EndFadeout;


      /// <summary>開始時のハンドラ</summary>
      public CourseHandler LateEnter;
      /// <summary>終了開始直後のハンドラ</summary>
      public CourseHandler LateFadein;
      /// <summary>終了開始->ループするタグ（ヒルマックス起動->ヒルマックス起動 IDLEみたいな）の終了</summary>
      public CourseHandler LateEndFadein;
      /// <summary>1Ｆの更新ハンドラ</summary>
      public CourseHandler LateRun;
      /// <summary>1Ｆの更新ハンドラ（fadein -> run -> fadeoutで発火）</summary>
      public CourseHandler LateRunFull;
      /// <summary>終了終了（モーションが別のものになったとき。ヒルマックスモードに変えたら、ヒルマックスタグ->通常時タグになる。そのとき）のハンドラ</summary>
      public CourseHandler LateExit;
      /// <summary>終了終了（モーションが別のものになったとき）のハンドラ</summary>
      public CourseHandler LateFadeout;
      /// <summary>終了終了時のハンドラ</summary>
      public CourseHandler LateEndFadeout;

      /// <summary>
      /// 重複しないハッシュごとにハンドラを一回呼ぶ
      /// </summary>
      public void ForEach(Action<T> handler)
      {
        // Removes duplicates with a linear scan using CompareTo, so the work grows with the square
        // of the count. For Hashes [5, 7, 5] the handler runs for 5 and then 7, and the second 5
        // is skipped, which keeps a repeated hash from combining the same handlers into a course
        // twice.
        List<T> done = new List<T>();
        foreach (var hash in Hashes)
        {
          bool found = false;
          foreach (var d in done)
          {
            if (d.CompareTo(hash) == 0)
            {
              found = true;
            }
          }
          if (found == false)
          {
            handler(hash);
            done.Add(hash);
          }
        }
      }

      /// <summary>
      /// クリアする
      /// </summary>
      public void clear()
      {
        // Restores the defaults a new object has: no hashes, Middle priority, OtherTag exit mode,
        // and every handler null.
        Hashes.Clear();
        Priority = Priority.Middle;
        ExitMode = ExitModeEnum.OtherTag;
        Enter = null;
        Fadein = null;
        EndFadein = null;
        Run = null;
        RunFull = null;
        Exit = null;
        Fadeout = null;
        EndFadeout = null;
        LateEnter = null;
        LateFadein = null;
        LateEndFadein = null;
        LateRun = null;
        LateRunFull = null;
        LateExit = null;
        LateFadeout = null;
        LateEndFadeout = null;
      }
    }
    /// <summary>タグのデリゲート登録用</summary>
    public class AddTagHandlerParam : AddHandlerParamBase<uint>
    {
    }

    /// <summary>
    /// Parameter objects come from a pool used as a stack, with TagHandlerParamTop as the next free
    /// slot. If the callback itself calls addDelegates, the nested call takes the next slot and the
    /// outer object is not overwritten. The pool only grows, up to the deepest nesting seen.
    /// </summary>
    private void addDelegatesInternal(Action<AddTagHandlerParam> handler)
    {
      var size = TagHandlerParamPool.Count;
      if (TagHandlerParamTop >= size)
      {
        TagHandlerParamPool.Add(new AddTagHandlerParam());
      }

      var addParam = TagHandlerParamPool[TagHandlerParamTop];
      TagHandlerParamTop += 1;

      // Cleared on both sides of use, so the callback starts from defaults and the pooled object
      // keeps no handler references afterward.
      addParam.clear();
      handler(addParam);
      // Filing happens after the callback returns, so only the field values the callback finally
      // left are registered.
      addDelegatesInternal(addParam);
      addParam.clear();

      TagHandlerParamTop -= 1;
    }

    private void addDelegatesInternal(AddTagHandlerParam addParam)
    {
      Dictionary<uint, Course> tagCourses = TagCourses;
      Dictionary<uint, Course> lateTagCourses = LateTagCourses;
      // TransitionOfMotion handlers go to the one-motion tables, which the LayerOneMotion process
      // tables drive; all other handlers use the tag-change tables. The same choice covers both
      // the regular and the Late handlers.
      if (addParam.ExitMode == ExitModeEnum.TransitionOfMotion)
      {
        tagCourses = OneMotionTagCourses;
        lateTagCourses = OneMotionLateTagCourses;
      }
      // Every non-null handler is filed for every distinct hash at one priority; null fields are
      // skipped, so a course gains only the events the caller set.
      addParam.ForEach((hash) =>
      {
        if (addParam.Enter != null)
        {
          this.addEnterForTag(hash, tagCourses, addParam.Priority, addParam.Enter);
        }
        if (addParam.Fadein != null)
        {
          this.addFadeinForTag(hash, tagCourses, addParam.Priority, addParam.Fadein);
        }
        if (addParam.EndFadein != null)
        {
          this.addEndFadeinForTag(hash, tagCourses, addParam.Priority, addParam.EndFadein);
        }
        if (addParam.Run != null)
        {
          this.addRunForTag(hash, tagCourses, addParam.Priority, addParam.Run);
        }
        if (addParam.RunFull != null)
        {
          this.addRunFullForTag(hash, tagCourses, addParam.Priority, addParam.RunFull);
        }
        if (addParam.Exit != null)
        {
          this.addExitForTag(hash, tagCourses, addParam.Priority, addParam.Exit);
        }
        if (addParam.Fadeout != null)
        {
          this.addFadeoutForTag(hash, tagCourses, addParam.Priority, addParam.Fadeout);
        }
        if (addParam.EndFadeout != null)
        {
          this.addEndFadeoutForTag(hash, tagCourses, addParam.Priority, addParam.EndFadeout);
        }

        // Late handlers land in the late table of the same exit mode, and only lateUpdate fires
        // them.
        if (addParam.LateEnter != null)
        {
          this.addEnterForTag(hash, lateTagCourses, addParam.Priority, addParam.LateEnter);
        }
        if (addParam.LateFadein != null)
        {
          this.addFadeinForTag(hash, lateTagCourses, addParam.Priority, addParam.LateFadein);
        }
        if (addParam.LateEndFadein != null)
        {
          this.addEndFadeinForTag(hash, lateTagCourses, addParam.Priority, addParam.LateEndFadein);
        }
        if (addParam.LateRun != null)
        {
          this.addRunForTag(hash, lateTagCourses, addParam.Priority, addParam.LateRun);
        }
        if (addParam.LateRunFull != null)
        {
          this.addRunFullForTag(hash, lateTagCourses, addParam.Priority, addParam.LateRunFull);
        }
        if (addParam.LateExit != null)
        {
          this.addExitForTag(hash, lateTagCourses, addParam.Priority, addParam.LateExit);
        }
        if (addParam.LateFadeout != null)
        {
          this.addFadeoutForTag(hash, lateTagCourses, addParam.Priority, addParam.LateFadeout);
        }
        if (addParam.LateEndFadeout != null)
        {
          this.addEndFadeoutForTag(hash, lateTagCourses, addParam.Priority, addParam.LateEndFadeout);
        }
      });
    }


    /// <summary>
    /// ノードの数だけモーション検出処理を作る（shift = コースからプロセスを作る）
    /// </summary> 
    private void shiftProcesses(
      Predicate<int> permitter,
      Dictionary<TreeLayer, LayerProcess> processes,
      Dictionary<uint, Course> tagCourses,
      ExitModeEnum exitMode
      )
    {
      // Walks layer indices 0 to Layer.Count - 1; getLayerApp can return null for an index, and
      // such a layer gets no process this pass.
      for (int i = 0; i < Motion.Layer.Count; i++)
      {
        bool permitted = true;
        if (permitter != null)
        {
          if (permitter(i) == false)
          {
            permitted = false;
          }
        }

        var layer = Motion.getLayerApp(i);
        if (layer != null)
        {
          LayerProcess curProcess;
          if (processes.TryGetValue(layer, out curProcess) == false)
          {
            // A process takes its exit mode from the table it is created for and keeps it; the
            // first time a layer is seen, its process is created even if the layer is not
            // permitted.
            curProcess = new LayerProcess(exitMode);
            processes.Add(layer, curProcess);
          }
          if (curProcess != null)
          {
            if (permitted == true)
            {
              curProcess.update(layer, TagManager, tagCourses);
            }
            else
            {
              // A layer that is not permitted only has its isUpdated flag set, so
              // removeInvalidProcesses keeps its process and its lists unchanged instead of
              // finishing it.
              curProcess.update();
            }
          }
        }
      }
    }

    /// <summary>
    /// 終了したモーション検出処理を片付ける
    /// </summary> 
    private void clearEndedProcesses(Predicate<int> permitter, Dictionary<TreeLayer, LayerProcess> processes)
    {
      for (int i = 0; i < Motion.Layer.Count; i++)
      {
        bool permitted = true;
        if (permitter != null)
        {
          if (permitter(i) == false)
          {
            permitted = false;
          }
        }
        if (permitted == true)
        {
          var layer = Motion.getLayerApp(i);
          if (layer != null)
          {
            // Present because shiftProcesses ran earlier in the same pass for this layer.
            LayerProcess curProcess = processes[layer];
            curProcess.clearEnded(layer);
          }
        }
      }
    }

    /// <summary>
    /// 終わり処理
    /// </summary> 
    private void updatePreviousProcesses(Predicate<int> permitter, Dictionary<TreeLayer, LayerProcess> processes)
    {
      for (int i = 0; i < Motion.Layer.Count; i++)
      {
        bool permitted = true;
        if (permitter != null)
        {
          if (permitter(i) == false)
          {
            permitted = false;
          }
        }
        if (permitted == true)
        {
          var layer = Motion.getLayerApp(i);
          if (layer != null)
          {
            LayerProcess curProcess = processes[layer];
            // Fadeout fires every frame for every process still fading out, until that process
            // leaves the previous list.
            curProcess.updatePrevious(layer);
          }
        }
      }
    }

    /// <summary>
    /// 更新
    /// </summary> 
    private void updateCurrentProcesses(
      Predicate<int> permitter,
      Dictionary<TreeLayer, LayerProcess> processes,
      Dictionary<uint, Course> tagCourses
      )
    {
      for (int i = 0; i < Motion.Layer.Count; i++)
      {
        bool permitted = true;
        if (permitter != null)
        {
          if (permitter(i) == false)
          {
            permitted = false;
          }
        }
        if (permitted == true)
        {
          var layer = Motion.getLayerApp(i);
          if (layer != null)
          {
            LayerProcess curProcess = processes[layer];
            // Starts new tags and runs live ones, reading the NewTags list that
            // LayerProcess.update filled earlier in this pass.
            curProcess.updateCurrent(layer, TagManager, tagCourses);
          }
        }
      }
    }

    /// <summary>モーションを見てないのを終わらせる</summary>
    private void removeInvalidProcesses(Dictionary<TreeLayer, LayerProcess> processes)
    {
      var invalidProcesses = new List<TreeLayer>();
      foreach (var layerProcess in processes)
      {
        var tagProcess = layerProcess.Value;
        // 更新していないので、endをとばす
        if (tagProcess.isUpdated == false)
        {
          // finish fires EndFadeout for whatever the layer still holds; this is how the tags of a
          // layer the motion stops returning get ended.
          tagProcess.finish();
          invalidProcesses.Add(layerProcess.Key);
        }
        // フラグを戻しておく
        tagProcess.clearUpdated();
      }
      foreach (var layer in invalidProcesses)
      {
        processes.Remove(layer);
      }
    }

    /// <summary>  再開始する前に不要なプロセスを排除しておく  </summary>
    private void restartInternal(Dictionary<TreeLayer, LayerProcess> processes, Predicate<int> restartDisableLayerHandler)
    {
      // Keys are collected first and removed after the loop because a Dictionary cannot be changed
      // while its Keys are being enumerated.
      List<TreeLayer> invalidLayers = new List<TreeLayer>();

      foreach (var key in processes.Keys)
      {
        if (restartDisableLayerHandler == null || restartDisableLayerHandler((int)key.LayerNo) == false)
        {
          invalidLayers.Add(key);
        }
      }
      foreach (var layer in invalidLayers)
      {
        processes.Remove(layer);
      }
    }

    /// <summary>終了処理</summary>
    private void finishInternal(Dictionary<TreeLayer, LayerProcess> processes, Predicate<int> finishPermitter)
    {
      // Keys are copied into a list so they can be sorted by LayerNo; processes whose layer number
      // the predicate rejects are left running.
      var done = new List<TreeLayer>(processes.Keys);

      // 順番に処理したいので、ソート。レイヤ番号で処理する
      done.Sort((a, b) => a.LayerNo.CompareTo(b.LayerNo));
      for (int i = 0; i < done.Count; i++)
      {
        TreeLayer layer = done[i];
        if (finishPermitter == null || finishPermitter((int)layer.LayerNo) == true)
        {
          var process = processes[layer];
          process.finish();
        }
      }
    }

    /// <summary>ジャンプテーブルへの登録</summary>
    private void doSomethingToCourse(uint hash, Dictionary<uint, Course> tagCourses, Action<Course> doSomething)
    {
      // A Course is created on the first registration for a hash and never removed, so a tag hash
      // keeps its handlers for the life of this object.
      Course course = null;
      if (tagCourses.ContainsKey(hash) == true)
      {
        course = tagCourses[hash];
      }
      else
      {
        course = new Course();
        tagCourses[hash] = course;
      }
      doSomething(course);
    }

    /// <summary>
    /// レイヤの更新処理。関数ごとに、ハンドラをキューにして、ブレンド率に応じて呼び出しを行う
    /// </summary>
    private class LayerProcess
    {

      /// <summary>
      /// Set by either update overload and cleared by clearUpdated at the end of each pass; a false
      /// value at removal time means the layer was not visited this pass.
      /// </summary>
      public bool isUpdated
      {
        get;
        private set;
      }
      private MotionDelegate.ExitModeEnum ExitMode;
      /// <summary>
      /// Processes whose tag left the current tags and is now fading out; they stay here while the
      /// tag manager still lists their tag as previous.
      /// </summary>
      private List<TagProcess> PreviousProcesses = new List<TagProcess>();
      /// <summary>
      /// Live processes, one for each current tag that has a registered course.
      /// </summary>
      private List<TagProcess> CurrentProcesses = new List<TagProcess>();
      /// <summary>
      /// Not a list of its own: after update it refers to whichever list TempProcesses then holds,
      /// and that list's non-null entries are the processes to end this frame.
      /// </summary>
      private List<TagProcess> EndedProcesses;
      /// <summary>
      /// Current tags that have no live process, queued by update and started by updateCurrent.
      /// </summary>
      private List<MotionDelegateTagManager.TagInfo> NewTags = new List<MotionDelegateTagManager.TagInfo>();
      /// <summary>
      /// Scratch list that update swaps with the other two lists; it is normally empty between
      /// frames.
      /// </summary>
      private List<TagProcess> TempProcesses = new List<TagProcess>();
      /// <summary>
      /// Every TagProcess this layer has created; entries in state None are reused, and the pool
      /// never shrinks.
      /// </summary>
      private List<TagProcess> ProcessPool = new List<TagProcess>();

      public LayerProcess(ExitModeEnum exitMode)
      {
        ExitMode = exitMode;
      }

      public void update()
      {
        isUpdated = true;
      }

      public void update(TreeLayer layer, MotionDelegateTagManager tagManager, Dictionary<uint, Course> tagCourses)
      {
        isUpdated = true;
        NewTags.Clear();
        var prevTags = tagManager.getPreviousTags(layer);
        var curTags = tagManager.getCurrentTags(layer);
        // When the manager has no tag lists for this layer, the lists are left as they are and
        // NewTags stays empty, so nothing starts or moves this frame.
        if (prevTags == null || curTags == null)
        {
          return;
        }

        // Example: last frame A was live, and now curTags is [B] and prevTags is [A]. B has no
        // process, so it is queued in NewTags; A moves to PreviousProcesses and keeps fading out,
        // and nothing ends. Once prevTags no longer lists A, A is left over in the second match
        // and becomes an ended process.
        if (ExitMode == ExitModeEnum.OtherTag)
        {
          // 終了するやつは同じやつが来たら、引数で受け取ったハッシュ配列から外す
          // 終了するやつは終了処理。終了開始処理は↑でやる
          // curTags を 外しながらコピー
          shiftProcessesFromTags(CurrentProcesses, TempProcesses, curTags, (tag) => { NewTags.Add(tag); });
          // CurrentProcess から外されたものを PreviousProcesses に入れる。発火されずに、終了にいくのを待つ
          foreach (var p in CurrentProcesses)
          {
            if (p != null)
            {
              PreviousProcesses.Add(p);
            }
          }
          // After the swap, CurrentProcesses holds the matched processes in current-tag order, and
          // TempProcesses holds the old list, whose remaining entries are already in
          // PreviousProcesses; the next match clears it.
          Util.swap(ref CurrentProcesses, ref TempProcesses);

          // prevTagsがなくなれば終了処理が発火してOK
          shiftProcessesFromTags(PreviousProcesses, TempProcesses, prevTags, null);
          // PreviousProcesses now holds only processes whose tag is still a previous tag; the
          // leftovers in TempProcesses are the ones that end.
          Util.swap(ref PreviousProcesses, ref TempProcesses);
        }
        else
        {
          // On a trigger the lists rotate. The old previous list becomes TempProcesses and so the
          // ended list. The old current list becomes PreviousProcesses and fades out.
          // CurrentProcesses takes the emptied scratch list. Every current tag is then queued as
          // new, so a tag present on both sides of the transition gets a fresh process.
          if (tagManager.IsTransitionTriggered(layer) == true)
          {
            // ここで両方スワップしないと起動モーションのところがわかんなくなる
            Util.swap(ref PreviousProcesses, ref TempProcesses);
            Util.swap(ref CurrentProcesses, ref PreviousProcesses);

            // curTags を その まま Current に コピー
            NewTags.AddRange(curTags);
          }
          else
          {
            // prevTagsがなくなれば終了処理が発火してOK
            shiftProcessesFromTags(PreviousProcesses, TempProcesses, prevTags, null);
            Util.swap(ref PreviousProcesses, ref TempProcesses);
          }
        }
        // Taken after the swaps, so it points at the list that now holds the leftovers; clearEnded
        // ends them and updateCurrent clears the same list again.
        EndedProcesses = TempProcesses;
      }

      /// <summary>
      /// Ends each leftover with EndFadeout and returns it to the pool through clear, which sets
      /// its state to None.
      /// </summary>
      public void clearEnded(TreeLayer layer)
      {
        if (EndedProcesses == null)
        {
          return;
        }
        foreach (var p in EndedProcesses)
        {
          if (p != null)
          {
            p.endFadeout();
            p.clear();
          }
        }
        EndedProcesses.Clear();
      }

      public void updatePrevious(TreeLayer layer)
      {
        foreach (var t in PreviousProcesses)
        {
          t.fadeout();
        }
      }

      public void updateCurrent(TreeLayer layer, MotionDelegateTagManager tagManager, Dictionary<uint, Course> tagCourses)
      {
        var isInterpolating = tagManager.IsInterpolatingForTag(layer);
        // In OtherTag mode this gives live processes that are still fading in their EndFadein at
        // once on a transition; in TransitionOfMotion mode update has just emptied
        // CurrentProcesses, so this loop does nothing.
        if (tagManager.IsTransitionTriggered(layer) == true)
        {
          foreach (var t in CurrentProcesses)
          {
            // RunはEndFadein確定みたいなタグである想定
            t.endFadein();
          }
        }

        foreach (var newTag in NewTags)
        {
          // Tags with no registered course get no process and are dropped when NewTags is cleared
          // at the end of this call.
          if (tagCourses.ContainsKey(newTag.TagHash) == true)
          {
            var c = tagCourses[newTag.TagHash];
            TagProcess process = null;
            foreach (var p in ProcessPool)
            {
              if (p.IsAvailable == true)
              {
                process = p;
                break;
              }
            }
            if (process == null)
            {
              process = new TagProcess();
              ProcessPool.Add(process);
            }
            // A reused process is reset to Waiting here, and run below moves it on with Enter in
            // the same call.
            process.setup(layer, newTag.TagHash, c);
            CurrentProcesses.Add(process);
          }
        }
        // New and existing live processes run in one loop, so a tag that starts this frame gets
        // Enter, then Fadein or EndFadein, then Run, all in this call.
        foreach (var t in CurrentProcesses)
        {
          t.run(isInterpolating);
        }

        NewTags.Clear();
        // Emptying TempProcesses here keeps it empty between frames, which the transition swap in
        // update depends on.
        TempProcesses.Clear();
      }


      public void clearUpdated()
      {
        this.isUpdated = false;
      }

      /// <summary>
      /// 破棄処理のみ。残ってるEndを全部呼ぶ。終了時に呼ぶ
      /// </summary>
      public void finish()
      {
        // Previous processes are ended before current ones; both lists are emptied, while the pool
        // keeps the cleared processes.
        foreach (var process in PreviousProcesses)
        {
          process.endFadeout();
          process.clear();
        }
        foreach (var process in CurrentProcesses)
        {
          process.endFadeout();
          process.clear();
        }
        PreviousProcesses.Clear();
        CurrentProcesses.Clear();
      }

      /// <summary>
      /// 文字列配列の index 番目と、 TagProc の配列をマッチングさせる
      /// </summary>
      private void shiftProcessesFromTags(List<TagProcess> remain, List<TagProcess> next, IEnumerable<MotionDelegateTagManager.TagInfo> tags, Action<MotionDelegateTagManager.TagInfo> notFoundHandler)
      {
        // Each tag takes the first unmatched process with its hash and leaves a null in its place,
        // so the entries still non-null in remain are those whose tag is missing from tags. If a
        // hash appears twice in tags, the second copy matches a second process or, failing that,
        // goes to notFoundHandler.
        next.Clear();
        foreach (var tag in tags)
        {
          if (tag != null)
          {
            // 現状の処理は線形探索
            // tagInfo.Tagとtag と一致しててnullでないものをさがす
            bool found = false;
            for (int i = 0; i < remain.Count; i++)
            {
              if (remain[i] != null && remain[i].TagHash == tag.TagHash)
              {
                next.Add(remain[i]);
                remain[i] = null;
                found = true;
                break;
              }
            }
            if (found == false)
            {
              if (notFoundHandler != null)
              {
                notFoundHandler(tag);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// タグの更新処理。ハンドラをキューにして、ブレンド率に応じて呼び出しを行う
    /// </summary>
    private class TagProcess
    {

      public uint TagHash { private set; get; }

      /// <summary>
      /// Lifecycle: None (free in the pool), Waiting after setup, FadingIn once Enter fires,
      /// Running once EndFadein fires, FadingOut once Exit fires, and back to None on endFadeout or
      /// clear; each step fires its handlers once.
      /// </summary>
      private enum CourseState
      {
        None,
        Waiting,
        FadingIn,
        Running,
        FadingOut,
      }
      /// <summary>
      /// One argument object per process, changed in place before each call and passed to every
      /// handler, so a handler that keeps it will see later values.
      /// </summary>
      private HandlerArg Arg = new HandlerArg();
      private Course TargetCourse;
      private TagProcess.CourseState State;
      private TreeLayer Layer;
      public bool IsAvailable
      {
        get { return State == CourseState.None; }
      }

      public void copyFrom(TagProcess src)
      {
        TagHash = src.TagHash;
        TargetCourse = src.TargetCourse;
        State = src.State;
        Layer = src.Layer;
      }

      /// <summary>
      /// Arg.State starts at Fadein; run changes it to Update on the first frame without
      /// interpolation.
      /// </summary>
      public void setup(TreeLayer layer, uint id, Course course)
      {
        State = CourseState.Waiting;
        TagHash = id;
        TargetCourse = course;
        Layer = layer;
        Arg.TagHash = id;
        Arg.State = HandlerState.Fadein;
        setIndex();
      }

      /// <summary>
      /// Arg is not reset here; it keeps its last values until setup overwrites them.
      /// </summary>
      public void clear()
      {
        State = CourseState.None;
        TagHash = 0;
        TargetCourse = null;
        Layer = null;
      }

      /// <summary>
      /// The state check makes EndFadein fire at most once per lifecycle, and the enter call before
      /// it means a process that never ran still gets Enter first.
      /// </summary>
      public void endFadein()
      {
        setIndex();
        // Only Fadein becomes Update, so a process already at Fadeout or End keeps that state when
        // exit calls this.
        if (Arg.State == MotionDelegate.HandlerState.Fadein)
        {
          Arg.State = MotionDelegate.HandlerState.Update;
        }
        enter();

        if (State == CourseState.FadingIn)
        {
          if (TargetCourse != null)
          {
            TargetCourse.callEndFadein(Arg);
          }
          State = CourseState.Running;
        }
      }

      /// <summary>
      /// Example for a tag that appears during a two-frame blend: in frame 1, run(true) fires Enter
      /// and Fadein with State Fadein; frame 2 fires Fadein again; in frame 3, run(false) switches
      /// State to Update and fires EndFadein. Run and RunFull fire on all three frames and on every
      /// frame after. If the tag appears with no blend, Enter already sees Update and Fadein never
      /// fires.
      /// </summary>
      public void run(bool isInterpolating)
      {
        setIndex();
        // 補間中でなく、かつFadeInの終了をみせたくないタグ（！＝起動）の場合に、フェーズを変えてしまう
        if (isInterpolating == false && Arg.State == MotionDelegate.HandlerState.Fadein)
        {
          Arg.State = MotionDelegate.HandlerState.Update;
        }

        enter();
        if (isInterpolating == true)
        {
          fadein();
        }
        else
        {
          endFadein();
        }
        // run, runFull
        if (TargetCourse != null)
        {
          TargetCourse.callRun(Arg);
          TargetCourse.callRunFull(Arg);
        }
      }

      /// <summary>
      /// Exit fires on the first call, after any Enter and EndFadein that had not fired yet;
      /// Fadeout and RunFull then fire on this call and every later one, and Run is not called
      /// while fading out.
      /// </summary>
      public void fadeout()
      {
        setIndex();
        if (Arg.State != MotionDelegate.HandlerState.End)
        {
          Arg.State = MotionDelegate.HandlerState.Fadeout;
        }
        exit();
        if (TargetCourse != null)
        {
          TargetCourse.callFadeout(Arg);
          TargetCourse.callRunFull(Arg);
        }
      }

      /// <summary>
      /// A process still in Waiting never fired Enter, so it ends without handlers. Otherwise State
      /// becomes End before exit runs, so any EndFadein or Exit not yet fired now fires with State
      /// End, followed by EndFadeout.
      /// </summary>
      public void endFadeout()
      {
        setIndex();
        if (this.State == CourseState.Waiting)
        {
          return;
        }
        Arg.State = HandlerState.End;
        if (TargetCourse != null)
        {
          exit();
          TargetCourse.callEndFadeout(Arg);
        }
        State = CourseState.None;
      }

      /// <summary>
      /// When no layer is set, Arg keeps its previous layer numbers.
      /// </summary>
      private void setIndex()
      {
        if (Layer == null)
        {
          return;
        }
        Arg.LayerIndex = (int)Layer.LayerNo;
        Arg.LayerIndexUnsigned = Layer.LayerNo;
      }

      /// <summary>
      /// Enter fires only from Waiting, so the repeated calls from run, endFadein and exit fire it
      /// once.
      /// </summary>
      private void enter()
      {
        if (State == CourseState.Waiting)
        {
          if (TargetCourse != null)
          {
            TargetCourse.callEnter(Arg);
          }
          State = CourseState.FadingIn;
        }
      }

      /// <summary>
      /// Fadein repeats on every interpolating frame while in FadingIn, and stops firing once the
      /// process is Running.
      /// </summary>
      private void fadein()
      {
        if (State == CourseState.FadingIn)
        {
          if (TargetCourse != null)
          {
            TargetCourse.callFadein(Arg);
          }
        }
      }

      /// <summary>
      /// Goes through endFadein first, so Exit never comes before EndFadein.
      /// </summary>
      private void exit()
      {
        endFadein();
        if (State == CourseState.Running)
        {
          if (TargetCourse != null)
          {
            TargetCourse.callExit(Arg);
          }
          State = CourseState.FadingOut;
        }
      }
    }

    /// <summary>
    /// Course ごとの呼ぶデリゲートを保持
    /// </summary>
    private class Course
    {
      /// <summary>
      /// One slot per priority, each holding a multicast delegate; a slot stays null until
      /// something registers at that priority.
      /// </summary>
      public CourseHandler[] Enter = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] Fadein = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] EndFadein = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] Run = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] RunFull = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] Fadeout = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] Exit = new CourseHandler[(int)Priority.Num];
      public CourseHandler[] EndFadeout = new CourseHandler[(int)Priority.Num];

      public void callEnter(HandlerArg arg)
      {
        call(Enter, arg);
      }
      public void callFadein(HandlerArg arg)
      {
        call(Fadein, arg);
      }
      public void callEndFadein(HandlerArg arg)
      {
        call(EndFadein, arg);
      }
      public void callRun(HandlerArg arg)
      {
        call(Run, arg);
      }
      public void callRunFull(HandlerArg arg)
      {
        call(RunFull, arg);
      }
      public void callFadeout(HandlerArg arg)
      {
        call(Fadeout, arg);
      }
      public void callExit(HandlerArg arg)
      {
        call(Exit, arg);
      }
      public void callEndFadeout(HandlerArg arg)
      {
        call(EndFadeout, arg);
      }
      /// <summary>
      /// Walks the slots from High to Low and skips empty ones; a handler that throws stops the
      /// remaining slots for that event.
      /// </summary>
      private void call(CourseHandler[] handlers, HandlerArg arg)
      {
        for (int i = 0; i < (int)Priority.Num; i++)
        {
          if (handlers[i] != null)
          {
            handlers[i](arg);
          }
        }
      }
    }
    /// <summary>
    /// Stack of reusable registration objects; TagHandlerParamTop counts how many of them nested
    /// addDelegates calls are using.
    /// </summary>
    private List<AddTagHandlerParam> TagHandlerParamPool = new List<AddTagHandlerParam>();
    private int TagHandlerParamTop;
    /// <summary>
    /// Per-layer processes keyed by layer object; the Late tables are driven only by lateUpdate,
    /// and the OneMotion tables hold TransitionOfMotion processes.
    /// </summary>
    private Dictionary<TreeLayer, LayerProcess> LayerProcesses = new Dictionary<TreeLayer, LayerProcess>();
    private Dictionary<TreeLayer, LayerProcess> LateLayerProcesses = new Dictionary<TreeLayer, LayerProcess>();
    private Dictionary<TreeLayer, LayerProcess> LayerOneMotionProcesses = new Dictionary<TreeLayer, LayerProcess>();
    private Dictionary<TreeLayer, LayerProcess> LateLayerOneMotionProcesses = new Dictionary<TreeLayer, LayerProcess>();
    /// <summary>
    /// Tag-hash-to-Course tables; the table a handler lands in depends on its exit mode and on
    /// whether it came from a Late field.
    /// </summary>
    private Dictionary<uint, Course> TagCourses = new Dictionary<uint, Course>();
    private Dictionary<uint, Course> LateTagCourses = new Dictionary<uint, Course>();
    private Dictionary<uint, Course> OneMotionTagCourses = new Dictionary<uint, Course>();
    private Dictionary<uint, Course> OneMotionLateTagCourses = new Dictionary<uint, Course>();
    private Motion Motion;
    private MotionDelegateTagManager TagManager;
  }
}
