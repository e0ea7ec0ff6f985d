using Calvivel.Lib.Configure;
using FF14HeadTweetCommon;
using System;

namespace FF14HeadTweetTask
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any exception escaping Run is swallowed, so the process always exits normally.
            try
            {
                Executer ex = new Executer();
                ex.Run();
            }
            catch (Exception)
            {
            }
        }
    }
}
