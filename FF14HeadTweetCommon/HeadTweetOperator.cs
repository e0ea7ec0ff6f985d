/*
 * Builds a status card image for a game character from its Lodestone page and tweets it. Tweet
 * decrypts the stored tokens with the install key APUID, downloads the page HTML, takes the
 * portrait from the page's image link or from a local file, and passes both to DrawStatusImage.
 * That method scrapes the name, world and each class/job row with regular expressions, draws them
 * onto a PNG under tmp/ and returns its path for TwitterClient to upload. GetText is the shared
 * scraper for a single element found by its CSS class.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Calvivel.Lib.Twitter;

namespace FF14HeadTweetCommon
{
    /// <summary>
    /// Lodestoneのキャラクタ情報からステータス画像を作成してツイートする。
    /// </summary>
    public class HeadTweetOperator
    {
        /// <summary>
        /// ツイートに付与するツールURL。
        /// </summary>
        public const string TOOL_URL = "YOUR_TOOL_URL";

        /// <summary>
        /// ステータス画像の幅。
        /// </summary>
        private const int IMAGE_WIDTH = 506;

        /// <summary>
        /// ステータス画像のフォント。
        /// </summary>
        private const string FONT_NAME = "MS UI Gothic";

        /// <summary>
        /// ツイートを行う。
        /// </summary>
        /// <param name="config">設定情報</param>
        /// <param name="pin">固定ツイートにするかどうか</param>
        public void Tweet(Configure config, bool pin)
        {
            //アクセストークンの復号。
            string accessToken = Util.DecryptString(config.AccessToken, config.APUID);
            string accessTokenSecret = Util.DecryptString(config.AccessTokenSecret, config.APUID);

            string imageFile;
            using (WebClient wc = new WebClient())
            {
                // DownloadString decodes the page with this encoding; UTF-8 keeps non-ASCII
                // character names intact.
                wc.Encoding = Encoding.UTF8;
                //キャラクタページの取得。
                string html = wc.DownloadString(config.LodestoneURL);

                //キャラクタ画像の取得。空の場合はLodestoneから取得する。
                Image charImage;
                // Only an exactly empty path selects the download; a whitespace-only value is used
                // as a file name.
                if ("".Equals(config.CharImageFile))
                {
                    // Finds the first img after the element with class character__detail__image,
                    // across line breaks because of Singleline, and captures its src; with no
                    // match the group value is an empty string.
                    Match m = Regex.Match(html, "class=\"character__detail__image\".*?<img [^>]*src=\"([^\"]+)\"", RegexOptions.Singleline);
                    // The src is HTML-decoded first because attribute values carry entities such
                    // as &amp; that must be plain characters in the URL.
                    charImage = Image.FromStream(new MemoryStream(wc.DownloadData(WebUtility.HtmlDecode(m.Groups[1].Value))));
                }
                else
                {
                    charImage = Image.FromFile(config.CharImageFile);
                }
                // Disposes the portrait from either branch once drawing is finished; it is not
                // needed after DrawStatusImage.
                using (charImage)
                {
                    imageFile = this.DrawStatusImage(html, charImage);
                }
            }

            //ツイート。
            TwitterClient client = new TwitterClient("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET", accessToken, accessTokenSecret);
            // Message, tool URL and hashtag are joined with single spaces, so an empty
            // TweetMessage leaves a leading space.
            client.TweetWithImage(config.TweetMessage + " " + TOOL_URL + " #FF14Stats", imageFile, pin);
        }

        /// <summary>
        /// ステータス画像を作成して tmp/ に保存する。
        /// </summary>
        /// <param name="html">キャラクタページ</param>
        /// <param name="charImage">キャラクタ画像</param>
        /// <returns>保存したファイルのパス</returns>
        private string DrawStatusImage(string html, Image charImage)
        {
            //クラス・ジョブ毎のliを取得する。
            MatchCollection jobs = Regex.Matches(html, "<li[^>]*>((?:(?!</li>).)*character__job__level.*?)</li>", RegexOptions.Singleline);
            //ジョブは画像の下に3列で並べる。
            int rows = (jobs.Count + 2) / 3;

            // Height is a 10 px margin, the 284 px portrait and a 10 px gap (304), then 20 px per
            // job row and 10 px at the bottom; rows round up, so 7 jobs give (7 + 2) / 3 = 3 rows
            // and a height of 304 + 60 + 10 = 374.
            using (Bitmap image = new Bitmap(IMAGE_WIDTH, 304 + rows * 20 + 10))
            using (Graphics g = Graphics.FromImage(image))
            using (Font large = new Font(FONT_NAME, 16, FontStyle.Bold))
            using (Font small = new Font(FONT_NAME, 10))
            {
                //背景色。
                g.FillRectangle(Brushes.DarkSlateGray, 0, 0, image.Width, image.Height);
                //キャラクタ画像（208 x 284 にリサイズ、アス比無視）。
                g.DrawImage(charImage, 10, 10, 208, 284);
                //名前とワールド。
                g.DrawString(GetText(html, "frame__chara__name"), large, Brushes.White, 228, 16);
                // The world sits below the name, both to the right of the portrait, which ends at
                // x 218.
                g.DrawString(GetText(html, "frame__chara__world"), small, Brushes.LightGray, 230, 50);
                //クラス・ジョブとレベル。
                for (int i = 0; i < jobs.Count; i++)
                {
                    // Group 1 is the li's inner HTML, so the GetText calls below search only this
                    // job's markup, not the whole page.
                    string li = jobs[i].Groups[1].Value;
                    // Three columns 165 px apart starting at x 10 (10, 175, 340), level 120 px
                    // right of the name; for example i = 4 gives column 1, row 1, at (175, 324).
                    int x = 10 + (i % 3) * 165;
                    int y = 304 + (i / 3) * 20;
                    g.DrawString(GetText(li, "character__job__name"), small, Brushes.White, x, y);
                    g.DrawString(GetText(li, "character__job__level"), small, Brushes.White, x + 120, y);
                }

                Directory.CreateDirectory("tmp");
                // A path relative to the working directory, named by local time to the second in
                // yyyyMMddHHmmss form; the same path is returned for the upload.
                string file = Path.Combine("tmp", DateTime.Now.ToString("yyyyMMddHHmmss") + ".png");
                image.Save(file, ImageFormat.Png);
                return file;
            }
        }

        /// <summary>
        /// 指定のクラスを持つ要素のテキストを取得する。なければ空文字。
        /// </summary>
        private static string GetText(string html, string className)
        {
            // Matches the first element whose double-quoted class attribute holds className as a
            // whole space-separated word, and captures its content up to the closing tag of the
            // same name through the backreference \1; className is inserted as pattern text.
            Match m = Regex.Match(html, "<(\\w+)[^>]*class=\"(?:[^\"]* )?" + className + "(?: [^\"]*)?\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            // Inner tags are removed, entities decoded and whitespace trimmed; with no match
            // Groups[2].Value is empty, which gives the empty result.
            return WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim();
        }
    }
}
