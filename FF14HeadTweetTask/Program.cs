using Calvivel.Lib.Configure;
using FF14HeadTweetCommon;
using System;

namespace FF14HeadTweetTask
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any exception escaping Run is logged, and the process exits with code 1.
            try
            {
                Executer executer = new Executer();
                executer.Run();
            }
            catch (Exception e)
            {
                Util.WriteLog("E", "自動ツイートの実行時に例外が発生しました。", e);
                Environment.ExitCode = 1;
            }
        }
    }
}
