/*
 * Runs one scheduled pass: loads settings from data/config.xml, deletes month-old files in tmp and
 * logs, then posts a tweet through HeadTweetOperator, logging each step. Tweet failures are logged
 * and swallowed, but config or cleanup exceptions escape Run.
 */
using Calvivel.Lib.Configure;
using FF14HeadTweetCommon;
using System;
using System.Collections.Generic;
using System.IO;
using Calvivel.Lib.Twitter;

namespace FF14HeadTweetTask
{
    public class Executer
    {
        public void Run()
        {
            Configure c = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            Util.WriteLog("I","古いファイルの削除を行います。",null);
            ClearOldFiles();

            Util.WriteLog("I", "自動ツイートを行います。", null); 
            HeadTweetOperator op = new HeadTweetOperator();
            try
            {
                op.Tweet(c, true);
                Util.WriteLog("I", "自動ツイートを行いました。", null);
            }
            catch(Exception e)
            {
                Util.WriteLog("E", "自動ツイートに失敗しました。", e);
            }
        }

        private void ClearOldFiles()
        {
            ClearOldFilesHelper("tmp");
            ClearOldFilesHelper("logs");
        }
        /// <summary>
        /// The relative directory resolves against the current working directory; if it is missing,
        /// GetFiles throws.
        /// </summary>
        private void ClearOldFilesHelper(string dir)
        {
            List<FileInfo> deleteTargets = new List<FileInfo>();

            DateTime currentTime = DateTime.Now;
            foreach (FileInfo fi in new DirectoryInfo(dir).GetFiles())
            {
                DateTime lastModified = fi.LastWriteTime;
                // The limit is 3600 × 24 × 30 = 2,592,000 seconds, so a file last written exactly
                // 30 days ago is deleted.
                if (currentTime.Subtract(lastModified).TotalSeconds >= (3600l * 24 * 30)) // 30 day
                {
                    deleteTargets.Add(fi);
                }                                
            }

            foreach( FileInfo fi in deleteTargets)
            {
                // A file that fails to delete is skipped silently and retried on the next run.
                try
                {
                    fi.Delete();
                }
                catch(Exception)
                {
                }
            }

        }
    }
}
