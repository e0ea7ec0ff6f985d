// CoreTweet ライブラリと、その先の Twitter サービスの代替。
// サービス側の状態（リクエストトークンとPIN、発行したアクセストークン、画像、ツイート、固定ツイート）は
// カレントフォルダの twitter/ にファイルで保存する。
using System;
using System.IO;

namespace CoreTweet
{
    /// <summary>
    /// PIN方式のOAuth認証。
    /// </summary>
    public static class OAuth
    {
        /// <summary>
        /// 認証中のセッション。
        /// </summary>
        public class OAuthSession
        {
            public string ConsumerKey { get; set; }

            public string ConsumerSecret { get; set; }

            public string RequestToken { get; set; }

            /// <summary>
            /// PINを表示する承認ページ。
            /// </summary>
            public Uri AuthorizeUri { get; set; }
        }

        /// <summary>
        /// リクエストトークンとPINを発行し、PINを表示する承認ページを作る。
        /// </summary>
        public static OAuthSession Authorize(string consumerKey, string consumerSecret, string oauthCallback)
        {
            // Here the request token and PIN are made up locally and the PIN is written into a
            // local HTML page, whereas CoreTweet's Authorize obtains a request token from Twitter
            // and its AuthorizeUri points at Twitter's authorize page.
            string requestToken = Guid.NewGuid().ToString("N");
            string pin = new Random().Next(1000000, 10000000).ToString();
            TwitterService.Write("requests", requestToken, consumerKey + "\n" + pin);
            string page = TwitterService.Write("authorize", requestToken + ".html",
                "<html><head><meta charset=\"utf-8\"><title>Authorize</title></head><body><p>PIN: <b>" + pin + "</b></p></body></html>");
            return new OAuthSession
            {
                ConsumerKey = consumerKey,
                ConsumerSecret = consumerSecret,
                RequestToken = requestToken,
                AuthorizeUri = new Uri(Path.GetFullPath(page))
            };
        }

        /// <summary>
        /// PINをアクセストークンに交換する。リクエストトークンは一度だけ使える。
        /// </summary>
        public static Tokens GetTokens(OAuthSession session, string oauthVerifier)
        {
            string[] request = TwitterService.Read("requests", session.RequestToken);
            if (request == null || request[0] != session.ConsumerKey || request[1] != oauthVerifier)
            {
                throw new TwitterException("Invalid or expired PIN.");
            }
            File.Delete(TwitterService.GetPath("requests", session.RequestToken));
            Tokens tokens = Tokens.Create(session.ConsumerKey, session.ConsumerSecret,
                Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"));
            TwitterService.Write("tokens", tokens.AccessToken, tokens.ConsumerKey + "\n" + tokens.AccessTokenSecret);
            return tokens;
        }
    }

    /// <summary>
    /// Twitterのエラー。
    /// </summary>
    public class TwitterException : Exception
    {
        public TwitterException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// twitter/ に置くサービス側の状態。
    /// </summary>
    internal static class TwitterService
    {
        internal static string GetPath(string kind, string name)
        {
            return Path.Combine("twitter", kind, name);
        }

        internal static string Write(string kind, string name, string text)
        {
            Directory.CreateDirectory(Path.Combine("twitter", kind));
            string path = GetPath(kind, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// 行毎に読み込む。なければnull。
        /// </summary>
        internal static string[] Read(string kind, string name)
        {
            return File.Exists(GetPath(kind, name)) ? File.ReadAllLines(GetPath(kind, name)) : null;
        }

        /// <summary>
        /// 次の連番。
        /// </summary>
        internal static long NextId(string kind)
        {
            Directory.CreateDirectory(Path.Combine("twitter", kind));
            return Directory.GetFiles(Path.Combine("twitter", kind)).Length + 1;
        }
    }
}
