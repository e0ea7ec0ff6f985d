using System;
using Calvivel.Lib.Configure;

namespace FF14HeadTweetCommon
{
    /// <summary>
    /// FF14 HeadTweetの設定情報。
    /// </summary>
    public class Configure : AbstractConfigure
    {
        /// <summary>
        /// LodestoneキャラクターURL
        /// </summary>
        public string LodestoneURL { get; set; } = "";

        /// <summary>
        /// ツイートメッセージ
        /// </summary>
        public string TweetMessage { get; set; } = "";

        /// <summary>
        /// キャラクタ画像ファイル。空の場合はLodestoneから取得する。
        /// </summary>
        public string CharImageFile { get; set; } = "";

        /// <summary>
        /// アクセストークン（暗号化済）
        /// </summary>
        public string AccessToken { get; set; } = "";

        /// <summary>
        /// アクセストークンシークレット（暗号化済）
        /// </summary>
        public string AccessTokenSecret { get; set; } = "";

        /// <summary>
        /// このインストール固有の暗号化キー。初回に生成して設定ファイルに保存する。
        /// </summary>
        public string APUID { get; set; } = Guid.NewGuid().ToString();
    }
}
