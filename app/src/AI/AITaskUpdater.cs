/*
 * Holds a list of AITask objects and passes each lifecycle call on to every task, in the order the
 * tasks were added. Within a frame, updateBefore runs before the action decision and updateAfter
 * after it. suspend and resume are guarded by a flag, so repeated calls reach the tasks only once
 * per change of state. Adding a task calls its setup, removing it calls its clean, and cleanup
 * cleans every task before emptying the list.
 */
using System.Collections.Generic;
using via;
using via.navigation;

namespace app.AI
{
    public class AITaskUpdater
    {
        // サスペンド(更新停止)したかどうか
        private bool IsSuspend = false;

        private List<AITask> TaskList = new List<AITask>();

        /// <summary>
        /// 全タスクを再スタート
        /// </summary>
        public void restart()
        {
            TaskList.ForEach( t =>
            {
                t.restart();
            });
        }

        /// <summary>
        /// 全タスク情報をクリア
        /// </summary>
        public void clear()
        {
            TaskList.ForEach(t =>
            {
                t.clear();
            });
        }

        /// <summary>
        /// 全タスク更新を一時停止
        /// </summary>
        public void suspend()
        {
            if (IsSuspend == false)
            {
                TaskList.ForEach(t =>
                {
                    t.suspend();
                });

                IsSuspend = true;
            }
        }
        /// <summary>
        /// 全タスク更新を再開
        /// </summary>
        public void resume()
        {
            if (IsSuspend == true)
            {
                TaskList.ForEach(t =>
                {
                    t.resume();
                });

                IsSuspend = false;
            }
        }

        /// <summary>
        /// 行動判断の前に更新
        /// </summary>
        public void updateBefore()
        {
            TaskList.ForEach(t =>
            {
                t.updateBefore();
            });
        }

        /// <summary>
        /// 行動判断の結果を用いて更新
        /// </summary>
        public void updateAfter()
        {
            TaskList.ForEach(t =>
            {
                t.updateAfter();
            });
        }

        /// <summary>
        /// タスク追加
        /// </summary>
        public void addTask(AITask task)
        {
            if (task != null)
            {
                TaskList.Add(task);
                // setup runs only after the task is in the list, so it already takes part in the
                // lifecycle calls that follow.
                task.setup();
            }
        }
        /// <summary>
        /// タスク削除
        /// </summary>
        public void removeTask(AITask task)
        {
            if (task != null)
            {
                // clean is called even when the task was not in the list, because the result of
                // Remove is ignored.
                TaskList.Remove(task);
                task.clean();
            }
        }

        /// <summary>
        /// 全削除
        /// </summary>
        public void cleanup()
        {
            TaskList.ForEach(t =>
            {
                t.clean();
            });
            // The list is emptied only after every task has been cleaned.
            TaskList.Clear();
        }
    }
}
