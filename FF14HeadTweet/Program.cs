/*
 * Starts the settings window with visual styles on a single-threaded apartment thread and runs its
 * message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace FF14HeadTweet
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
