/*
 * Wraps one set of CoreTweet tokens, built once in the constructor, and posts a single tweet with
 * one image: the image is uploaded first, its media id is attached to the new status, and that
 * status's id is then used to pin it when asked.
 */
using System.IO;
using CoreTweet;

namespace Calvivel.Lib.Twitter
{
    /// <summary>
    /// CoreTweetを使ったツイート処理。
    /// </summary>
    public class TwitterClient
    {
        /// <summary>
        /// アクセストークン
        /// </summary>
        private Tokens tokens;

        public TwitterClient(string consumerKey, string consumerSecret, string accessToken, string accessTokenSecret)
        {
            this.tokens = Tokens.Create(consumerKey, consumerSecret, accessToken, accessTokenSecret);
        }

        /// <summary>
        /// 画像付きでツイートする。
        /// </summary>
        /// <param name="message">ツイート本文</param>
        /// <param name="imageFile">画像ファイル</param>
        /// <param name="pin">固定ツイートにするかどうか</param>
        public void TweetWithImage(string message, string imageFile, bool pin)
        {
            //画像のアップロード。
            MediaUploadResult media = this.tokens.Media.Upload(media: new FileInfo(imageFile));
            //ツイート。
            StatusResponse status = this.tokens.Statuses.Update(status: message, media_ids: new long[] { media.MediaId });
            //固定ツイートにする。
            if (pin)
            {
                // Pinning needs the id returned by Update, so it can only follow a successful
                // post.
                this.tokens.Account.PinTweet(id: status.Id);
            }
        }
    }
}
