/*
 * Runs each test inside its own random temporary folder that is made the current directory and is
 * deleted again on Dispose. Parallel runs are disabled because they would share one current
 * directory. Field and Call let tests read private instance fields and invoke private instance
 * methods by name.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

// テストはカレントフォルダを切り替えるため、並列に実行しない。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FF14HeadTweet.Tests
{
    /// <summary>
    /// 一時フォルダをカレントフォルダにしてテストする。data/ tmp/ logs/ tasks/ twitter/ はここに作られる。
    /// </summary>
    public abstract class WorkFolder : IDisposable
    {
        /// <summary>
        /// Captured during field initialization, before the constructor switches the current
        /// directory.
        /// </summary>
        private string previous = Directory.GetCurrentDirectory();

        protected string Folder { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected WorkFolder()
        {
            Directory.CreateDirectory(this.Folder);
            Directory.SetCurrentDirectory(this.Folder);
        }

        public virtual void Dispose()
        {
            // The old directory is restored before the recursive delete, because the folder cannot
            // be removed while it is still current.
            Directory.SetCurrentDirectory(this.previous);
            Directory.Delete(this.Folder, true);
        }

        /// <summary>
        /// 非公開のフィールドを取得する。
        /// </summary>
        protected static T Field<T>(object target, string name)
        {
            // If no such field exists, GetField returns null and this line throws a
            // NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// 非公開のメソッドを呼び出す。
        /// </summary>
        protected static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
