/*
 * Loads a settings object of any derived type from an XML file with XmlSerializer, or makes a
 * default one when the file is absent, and remembers the path so SaveXMLConfigure writes back to
 * the same file. The path is set only by LoadXMLConfigure, so an instance created with new has
 * nothing to save to.
 */
using System.IO;
using System.Xml.Serialization;

namespace Calvivel.Lib.Configure
{
    /// <summary>
    /// XMLファイルに保存する設定情報の基底クラス。
    /// </summary>
    public abstract class AbstractConfigure
    {
        /// <summary>
        /// 読み込み元のファイルパス。保存先にもなる。
        /// </summary>
        private string path;

        /// <summary>
        /// 設定ファイルを読み込む。
        /// ファイルがない場合は新しい設定情報を返す。
        /// </summary>
        /// <typeparam name="T">設定情報の型</typeparam>
        /// <param name="path">設定ファイルのパス</param>
        /// <returns>設定情報</returns>
        public static T LoadXMLConfigure<T>(string path) where T : AbstractConfigure, new()
        {
            T config;
            //ファイルがあれば読み込む。
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    config = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
            }
            else
            {
                config = new T();
            }
            // Set after both branches because XmlSerializer handles public members only, so this
            // private field is never stored in or read from the file.
            config.path = path;
            return config;
        }

        /// <summary>
        /// 読み込み元のファイルに設定情報を保存する。
        /// </summary>
        public void SaveXMLConfigure()
        {
            //フォルダがなければ作る。
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(this.path)));
            // FileMode.Create truncates an existing file, so a shorter document leaves no trailing
            // bytes of the old one.
            using (FileStream fs = new FileStream(this.path, FileMode.Create))
            {
                new XmlSerializer(this.GetType()).Serialize(fs, this);
            }
        }
    }
}
