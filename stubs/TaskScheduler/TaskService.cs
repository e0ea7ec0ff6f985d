// Windows タスクスケジューラ（TaskScheduler パッケージ）の代替。Windows 以外でビルドするときに使う。
// 登録したタスクを tasks/ にXMLで保存するだけで、タスクを実行はしない。
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// タスクスケジューラ。
    /// </summary>
    public class TaskService
    {
        public static TaskService Instance { get; } = new TaskService();

        public TaskFolder RootFolder { get; } = new TaskFolder();

        /// <summary>
        /// 登録されているすべてのタスク。
        /// </summary>
        public IEnumerable<Task> AllTasks
        {
            // Returns only tasks saved under tasks/ by this stub, while the package's AllTasks
            // enumerates every task registered in Windows Task Scheduler.
            get
            {
                List<Task> tasks = new List<Task>();
                if (Directory.Exists(TaskFolder.DIR))
                {
                    foreach (string file in Directory.GetFiles(TaskFolder.DIR, "*.xml"))
                    {
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                        {
                            tasks.Add((Task)new XmlSerializer(typeof(Task)).Deserialize(fs));
                        }
                    }
                }
                return tasks;
            }
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }
    }

    /// <summary>
    /// タスクのフォルダ。タスク毎に tasks/名前.xml に保存する。
    /// </summary>
    public class TaskFolder
    {
        internal const string DIR = "tasks";

        public void RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            Directory.CreateDirectory(DIR);
            using (FileStream fs = new FileStream(GetFile(path), FileMode.Create))
            {
                new XmlSerializer(typeof(Task)).Serialize(fs, new Task { Name = path, Definition = definition });
            }
        }

        public void DeleteTask(string name, bool exceptionOnNotExists)
        {
            if (exceptionOnNotExists && !File.Exists(GetFile(name)))
            {
                throw new FileNotFoundException("タスクがありません。", name);
            }
            File.Delete(GetFile(name));
        }

        private static string GetFile(string name)
        {
            return Path.Combine(DIR, name + ".xml");
        }
    }

    public class Task
    {
        public string Name { get; set; }

        public TaskDefinition Definition { get; set; }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; set; } = new RegistrationInfo();

        public List<Trigger> Triggers { get; set; } = new List<Trigger>();

        public TaskSettings Settings { get; set; } = new TaskSettings();

        public ActionCollection Actions { get; set; } = new ActionCollection();
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
    }

    public class TaskSettings
    {
        public bool StartWhenAvailable { get; set; }
    }

    [XmlInclude(typeof(DailyTrigger))]
    public class Trigger
    {
        public DateTime StartBoundary { get; set; }
    }

    public class DailyTrigger : Trigger
    {
        public DailyTrigger()
        {
        }

        public DailyTrigger(short daysInterval)
        {
            this.DaysInterval = daysInterval;
        }

        public short DaysInterval { get; set; }
    }

    public class ActionCollection : List<ExecAction>
    {
        public ExecAction Add(string path, string arguments, string workingDirectory)
        {
            ExecAction action = new ExecAction { Path = path, Arguments = arguments, WorkingDirectory = workingDirectory };
            this.Add(action);
            return action;
        }
    }

    public class ExecAction
    {
        public string Path { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }
    }
}
