// CoreTweet の Tokens と、ツイートに使うAPIの代替。状態は twitter/ に保存する（OAuth.cs を参照）。
using System.Collections.Generic;
using System.IO;

namespace CoreTweet
{
    /// <summary>
    /// アクセストークン。APIの呼び出し毎に、このサービスが発行したものかを確かめる。
    /// </summary>
    public class Tokens
    {
        public string ConsumerKey { get; private set; }

        public string ConsumerSecret { get; private set; }

        public string AccessToken { get; private set; }

        public string AccessTokenSecret { get; private set; }

        public MediaApi Media { get; private set; }

        public StatusesApi Statuses { get; private set; }

        public AccountApi Account { get; private set; }

        public static Tokens Create(string consumerKey, string consumerSecret, string accessToken, string accessSecret)
        {
            Tokens tokens = new Tokens { ConsumerKey = consumerKey, ConsumerSecret = consumerSecret, AccessToken = accessToken, AccessTokenSecret = accessSecret };
            tokens.Media = new MediaApi(tokens);
            tokens.Statuses = new StatusesApi(tokens);
            tokens.Account = new AccountApi(tokens);
            return tokens;
        }

        /// <summary>
        /// 発行していないトークンを拒否する。
        /// </summary>
        internal void Check()
        {
            string[] issued = TwitterService.Read("tokens", this.AccessToken ?? "");
            if (issued == null || issued[0] != this.ConsumerKey || issued[1] != this.AccessTokenSecret)
            {
                throw new TwitterException("Invalid or expired token.");
            }
        }
    }

    /// <summary>
    /// APIの基底クラス。
    /// </summary>
    public abstract class Api
    {
        protected Tokens tokens;

        internal Api(Tokens tokens)
        {
            this.tokens = tokens;
        }
    }

    public class MediaUploadResult
    {
        public long MediaId { get; set; }
    }

    public class StatusResponse
    {
        public long Id { get; set; }
    }

    /// <summary>
    /// 画像のアップロード。twitter/media/ID.拡張子 に保存する。
    /// </summary>
    public class MediaApi : Api
    {
        internal MediaApi(Tokens tokens) : base(tokens)
        {
        }

        public MediaUploadResult Upload(FileInfo media)
        {
            this.tokens.Check();
            // Ids here count the files already stored, so uploads get 1, 2, 3 in turn, unlike
            // CoreTweet, where Twitter assigns the id; statuses below are numbered the same way.
            long id = TwitterService.NextId("media");
            media.CopyTo(TwitterService.GetPath("media", id + media.Extension));
            return new MediaUploadResult { MediaId = id };
        }
    }

    /// <summary>
    /// ツイート。twitter/statuses/ID.txt に、1行目に画像のファイル名、2行目以降に本文を保存する。
    /// </summary>
    public class StatusesApi : Api
    {
        internal StatusesApi(Tokens tokens) : base(tokens)
        {
        }

        public StatusResponse Update(string status, IEnumerable<long> media_ids)
        {
            this.tokens.Check();
            List<string> files = new List<string>();
            foreach (long mediaId in media_ids)
            {
                string[] found = Directory.GetFiles(Path.Combine("twitter", "media"), mediaId + ".*");
                if (found.Length == 0)
                {
                    throw new TwitterException("Invalid media id: " + mediaId);
                }
                files.Add(Path.GetFileName(found[0]));
            }
            long id = TwitterService.NextId("statuses");
            TwitterService.Write("statuses", id + ".txt", string.Join(" ", files) + "\n" + status);
            return new StatusResponse { Id = id };
        }
    }

    /// <summary>
    /// 固定ツイート。twitter/pinned.txt にツイートのIDを保存する。
    /// </summary>
    public class AccountApi : Api
    {
        internal AccountApi(Tokens tokens) : base(tokens)
        {
        }

        public void PinTweet(long id)
        {
            this.tokens.Check();
            if (TwitterService.Read("statuses", id + ".txt") == null)
            {
                throw new TwitterException("No status found with that ID: " + id);
            }
            File.WriteAllText(Path.Combine("twitter", "pinned.txt"), id.ToString());
        }
    }
}
