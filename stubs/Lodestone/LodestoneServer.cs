// Lodestone（jp.finalfantasyxiv.com と img2.finalfantasyxiv.com）の代替のWebサーバ。
// HTTPプロキシとして動き、http://HOST/PATH の要求に ROOT/HOST/PATH のファイルを返す。
// PATH が / で終わるときは index.html を返し、ファイルがなければ 404 を返す。
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Lodestone
{
    public class LodestoneServer
    {
        private HttpListener listener = new HttpListener();

        private string root;

        public LodestoneServer(int port, string root)
        {
            this.root = root;
            this.listener.Prefixes.Add("http://*:" + port + "/");
        }

        /// <summary>
        /// 起動してバックグラウンドで要求を待つ。
        /// </summary>
        public void Start()
        {
            this.listener.Start();
            new Thread(this.Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    this.Respond(this.listener.GetContext());
                }
            }
            catch (Exception)
            {
                //停止された。
            }
        }

        private void Respond(HttpListenerContext context)
        {
            Uri url = context.Request.Url;
            string path = Path.Combine(this.root, url.Host, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/'));
            if (path.EndsWith("/"))
            {
                path = path + "index.html";
            }
            using (HttpListenerResponse response = context.Response)
            {
                if (!File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] body = File.ReadAllBytes(path);
                // Every file not ending in .html is sent as image/png, while a real web server
                // labels each file by its actual type.
                response.ContentType = path.EndsWith(".html") ? "text/html; charset=utf-8" : "image/png";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// Lodestone.exe [ポート]。bin/site/ のファイルを返す。
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
            new LodestoneServer(port, root).Start();
            Console.WriteLine("Lodestone stand-in: http_proxy=http://127.0.0.1:" + port + "/ serves " + root);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
