/*
 * Manages one Windows Task Scheduler entry named "FF14 HeadTweet" that runs FF14HeadTweetTask.exe
 * each day. RegisterTask writes it into the root folder. GetTask and UnregisterTask search all
 * folders for the first task with exactly that case-sensitive name; UnregisterTask then deletes
 * that name from the root folder.
 */
using System;
using Microsoft.Win32.TaskScheduler;
using System.IO;

namespace FF14HeadTweet
{
    /// <summary>
    /// タスクスケジュールを管理する。
    /// </summary>
   public  class TaskScheduleManager
    {
        /// <summary>
        /// タスクを登録する。
        /// </summary>
        /// <param name="hour">時間</param>
        /// <param name="min">分</param>
        public void RegisterTask(int hour,int min)
        {
            //タスクの生成。
            TaskDefinition td = TaskService.Instance.NewTask();
            //詳細情報。
            td.RegistrationInfo.Description = "ツイッターの固定ツイートにFF14のステータス画像を設定します。";

            //稼働のタイミング。
            //毎日。
            DailyTrigger dt = new DailyTrigger(1);
            //実行時間。
            dt.StartBoundary = DateTime.Today + TimeSpan.FromHours(hour) + TimeSpan.FromMinutes(min);
            //日毎。
            dt.DaysInterval = 1;
            // For example, hour 20 and minute 30 give today at 20:30 as the start, repeated every
            // day; StartWhenAvailable starts a missed run once the machine is available again.
            td.Triggers.Add(dt);
            //コンディションの設定。
            td.Settings.StartWhenAvailable = true;
            //アクションの設定
            String path= Directory.GetCurrentDirectory();
            // The executable path is built from the current working directory rather than from
            // this program's location, adding a separator only when missing, e.g. "C:\Tools"
            // becomes "C:\Tools\FF14HeadTweetTask.exe"; the same directory is the task's start
            // directory.
            if (!path.EndsWith(@"\")&&
                !path.EndsWith("/"))
            {
                path = path + @"\";
            }
            path = path + "FF14HeadTweetTask.exe";
            td.Actions.Add(path,null,Directory.GetCurrentDirectory());

            //登録情報。
            TaskService.Instance.RootFolder.RegisterTaskDefinition("FF14 HeadTweet", td);

        }

        /// <summary>
        /// タスクの登録を解除する。
        /// 登録されていない場合は何もしない。
        /// </summary>
        public void UnregisterTask()
        {
            // The search covers every folder, but deletion is by name in the root folder; when
            // nothing matches, nothing is deleted.
            Task t = null;
            //すべてのタスクの取得。
            foreach (Task task in TaskService.Instance.AllTasks)
            {
                //名前が一致すれば、取得。
                if (task.Name.Equals("FF14 HeadTweet"))
                {
                    t = task;
                    break;
                }
            }
            //もし取得出来た場合は、削除。
            if (t != null)
            {
                TaskService.Instance.RootFolder.DeleteTask(t.Name,false);
            }
        }


        /// <summary>
        /// タスクの取得。
        /// </summary>
        /// <returns></returns>
        public Task GetTask()
        {
            // Returns the first task with the exact name, or null, which SetTaskCondition treats
            // as not scheduled.
            Task t = null;
            //すべてのタスクの取得。
            foreach (Task task in TaskService.Instance.AllTasks)
            {
                //名前が一致すれば、取得。
                if (task.Name.Equals("FF14 HeadTweet"))
                {
                    t = task;
                    break;
                }
            }
            return t;
        }
    }
}
