/*
 * Tests the scheduled and on-demand tweet paths end to end against a local LodestoneServer that
 * all HTTP traffic reaches through the default web proxy. Each test first authorizes and saves an
 * encrypted configuration through SaveAuthorizedConfigure, then runs Executer or
 * HeadTweetOperator. It then inspects what landed in the work folder: status files under
 * twitter/statuses, the pin record, generated images in tmp and the logs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Calvivel.Lib.Configure;
using CoreTweet;
using FF14HeadTweetCommon;
using FF14HeadTweetTask;
using Lodestone;
using Xunit;

namespace FF14HeadTweet.Tests
{
    /// <summary>
    /// ツイート（いますぐ更新と自動ツイート）。Lodestoneの代替をプロキシにして、CoreTweetの代替に認証したトークンで行う。
    /// </summary>
    public class TweetTests : WorkFolder
    {
        private LodestoneServer server;

        /// <summary>
        /// The base WorkFolder constructor runs first, so the tmp and logs folders created here sit
        /// inside the fresh temporary folder.
        /// </summary>
        public TweetTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port, which is read back and
            // released so the server can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            this.server = new LodestoneServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site"));
            this.server.Start();
            // Every WebRequest that uses the default proxy is routed to the local server, so the
            // test never leaves the machine.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            Directory.CreateDirectory("tmp");
            Directory.CreateDirectory("logs");
        }

        public override void Dispose()
        {
            // The server is stopped before the base Dispose deletes the work folder it may still
            // be serving from.
            this.server.Stop();
            base.Dispose();
        }

        /// <summary>
        /// 設定画面と同じく認証し、暗号化したトークンを data/config.xml に保存する。
        /// </summary>
        private static Configure SaveAuthorizedConfigure(string characterId, string charImageFile)
        {
            OAuth.OAuthSession session = OAuth.Authorize("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET", "oob");
            // If the regex finds no PIN, Groups[1].Value is an empty string and GetTokens receives
            // it as the PIN.
            string pin = Regex.Match(File.ReadAllText(session.AuthorizeUri.LocalPath), "PIN: <b>([0-9]+)").Groups[1].Value;
            Tokens tokens = OAuth.GetTokens(session, pin);
            Configure c = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            // Both tokens are encrypted with the configuration's APUID as the key before being
            // saved.
            c.AccessToken = Util.EncryptString(tokens.AccessToken, c.APUID);
            c.AccessTokenSecret = Util.EncryptString(tokens.AccessTokenSecret, c.APUID);
            c.LodestoneURL = "http://jp.finalfantasyxiv.com/lodestone/character/" + characterId + "/";
            c.TweetMessage = "今日のステータス";
            c.CharImageFile = charImageFile;
            c.SaveXMLConfigure();
            return c;
        }

        private static string[] Statuses()
        {
            // A missing folder yields an empty array, so Assert.Empty and Assert.Single can run
            // without a DirectoryNotFoundException.
            return Directory.Exists("twitter/statuses") ? Directory.GetFiles("twitter/statuses") : new string[0];
        }

        [Fact]
        public void ScheduledRunTweetsPinsAndClearsOldFiles()
        {
            SaveAuthorizedConfigure("1234567", "");
            foreach (string dir in new[] { "tmp", "logs" })
            {
                File.WriteAllText(dir + "/old.txt", "");
                // The old files are dated 30 days plus one minute back and the new ones 29 days
                // back, so a cutoff near 30 days must delete the first and keep the second.
                File.SetLastWriteTime(dir + "/old.txt", DateTime.Now.AddDays(-30).AddMinutes(-1));
                File.WriteAllText(dir + "/new.txt", "");
                File.SetLastWriteTime(dir + "/new.txt", DateTime.Now.AddDays(-29));
            }

            new Executer().Run();

            string status = Assert.Single(Statuses());
            // The assertions expect the media file name on the first line of a status file and the
            // tweet text on the second.
            string[] lines = File.ReadAllLines(status);
            Assert.Contains("今日のステータス " + HeadTweetOperator.TOOL_URL + " #FF14Stats", lines[1]);
            Assert.Equal(Path.GetFileNameWithoutExtension(status), File.ReadAllText("twitter/pinned.txt"));
            byte[] media = File.ReadAllBytes("twitter/media/" + lines[0]);
            using (Image image = Image.FromStream(new MemoryStream(media)))
            {
                Assert.Equal(506, image.Width);
            }
            // The uploaded media must match byte for byte one of the PNGs left in tmp.
            Assert.Contains(Directory.GetFiles("tmp", "*.png"), f => File.ReadAllBytes(f).SequenceEqual(media));
            Assert.False(File.Exists("tmp/old.txt") || File.Exists("logs/old.txt"));
            Assert.True(File.Exists("tmp/new.txt") && File.Exists("logs/new.txt"));
            string log = string.Concat(Directory.GetFiles("logs", "*.log").Select(File.ReadAllText));
            Assert.Contains("[I] 古いファイルの削除を行います。", log);
            Assert.Contains("[I] 自動ツイートを行いました。", log);
        }

        [Fact]
        public void CharImageFileIsDrawnResizedInsteadOfThePagesImage()
        {
            Color colour = Color.FromArgb(255, 10, 200, 30);
            using (Bitmap chara = new Bitmap(50, 60))
            {
                using (Graphics g = Graphics.FromImage(chara))
                {
                    g.Clear(colour);
                }
                chara.Save("chara.png");
            }
            Configure c = SaveAuthorizedConfigure("1234567", Path.GetFullPath("chara.png"));

            // With false as the second argument, the test expects one status to be posted and no
            // pinned.txt to be written.
            new HeadTweetOperator().Tweet(c, false);

            using (Bitmap image = new Bitmap(Directory.GetFiles("tmp", "*.png").Single()))
            {
                int found = 0;
                for (int y = 0; y < image.Height; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        found += image.GetPixel(x, y).ToArgb() == colour.ToArgb() ? 1 : 0;
                    }
                }
                // The range runs from 57,120 to 59,072 pixels, which covers a solid block of about
                // 206 by 282 pixels give or take two pixels per side.
                Assert.InRange(found, 204 * 280, 208 * 284);
            }
            Assert.Single(Statuses());
            Assert.False(File.Exists("twitter/pinned.txt"));
        }

        [Fact]
        public void MissingCharacterPageTweetsNothingAndLogsAnError()
        {
            // This character id is expected to produce a 404 response, which must end up in the
            // error log with nothing tweeted.
            SaveAuthorizedConfigure("7654321", "");

            new Executer().Run();

            Assert.Empty(Statuses());
            string log = string.Concat(Directory.GetFiles("logs", "*.log").Select(File.ReadAllText));
            Assert.Contains("[E] 自動ツイートに失敗しました。", log);
            Assert.Contains("404", log);
        }
    }
}
