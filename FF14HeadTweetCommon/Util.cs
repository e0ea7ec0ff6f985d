/*
 * Shared helpers: a daily log appender, a digit check and string encryption with a key derived
 * from any text. EncryptString and DecryptString form a pair that both build their AES through
 * CreateAes, so the same key text yields the same 256-bit key, while the random IV made at
 * encryption travels as the first block of the Base64 output.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace FF14HeadTweetCommon
{
    /// <summary>
    /// 共通処理。
    /// </summary>
    public class Util
    {
        /// <summary>
        /// logs/ の日毎のファイルにログを追記する。
        /// </summary>
        /// <param name="level">レベル（I:情報 E:エラー）</param>
        /// <param name="message">メッセージ</param>
        /// <param name="e">例外。なければnull</param>
        public static void WriteLog(string level, string message, Exception e)
        {
            DateTime now = DateTime.Now;
            String line = now.ToString("yyyy/MM/dd HH:mm:ss") + " [" + level + "] " + message + Environment.NewLine;
            if (e != null)
            {
                line = line + e.ToString() + Environment.NewLine;
            }
            Directory.CreateDirectory("logs");
            // The file name comes from the same now as the timestamp, so an entry near midnight
            // goes in the file of its own date.
            File.AppendAllText("logs/" + now.ToString("yyyyMMdd") + ".log", line, Encoding.UTF8);
        }

        /// <summary>
        /// 数値かどうか。
        /// </summary>
        public static bool IsNumeric(string value)
        {
            // At least one ASCII digit with no length limit; an empty string is false, and $ also
            // matches before a final newline, so "12\n" passes.
            return Regex.IsMatch(value, "^[0-9]+$");
        }

        /// <summary>
        /// 文字列を暗号化する。
        /// </summary>
        /// <param name="plain">平文</param>
        /// <param name="key">暗号化キー</param>
        /// <returns>暗号文（IVを先頭に付けてBase64にしたもの）</returns>
        public static string EncryptString(string plain, string key)
        {
            using (Aes aes = CreateAes(key))
            {
                byte[] data = Encoding.UTF8.GetBytes(plain);
                byte[] encrypted = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                // Aes.Create supplies a random IV, so encrypting the same text twice differs;
                // prepending it lets DecryptString recover it.
                return Convert.ToBase64String(aes.IV.Concat(encrypted).ToArray());
            }
        }

        /// <summary>
        /// EncryptStringで暗号化した文字列を復号する。
        /// </summary>
        /// <param name="encrypted">暗号文</param>
        /// <param name="key">暗号化キー</param>
        /// <returns>平文</returns>
        public static string DecryptString(string encrypted, string key)
        {
            byte[] data = Convert.FromBase64String(encrypted);
            using (Aes aes = CreateAes(key))
            {
                // BlockSize is 128 bits, so the first 16 bytes are the IV and the ciphertext
                // starts at offset 16.
                aes.IV = data.Take(aes.BlockSize / 8).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, aes.IV.Length, data.Length - aes.IV.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>
        /// キーのハッシュを鍵にしたAESを生成する。
        /// </summary>
        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so the key is AES-256 whatever the length of the
                // key text.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }
    }
}
