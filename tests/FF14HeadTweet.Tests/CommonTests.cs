/*
 * Checks the settings file round trip and token encryption through Configure and Util. The first
 * test expects no saved settings at its start, then saves and reloads twice to show each save
 * keeps earlier values and adds new ones. The second encrypts with one APUID and shows that
 * another APUID cannot give the text back, whether decryption throws or yields other bytes.
 */
using System.IO;
using System.Security.Cryptography;
using Calvivel.Lib.Configure;
using FF14HeadTweetCommon;
using Xunit;

namespace FF14HeadTweet.Tests
{
    /// <summary>
    /// 設定ファイルとトークンの暗号化。
    /// </summary>
    public class CommonTests : WorkFolder
    {
        [Fact]
        public void SettingsStartEmptyAndAreLoadedAsSaved()
        {
            Configure c = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            Assert.Equal("", c.LodestoneURL);
            Assert.Equal("", c.AccessToken);
            Assert.NotEqual("", c.APUID);
            // Two new Configure objects get different APUIDs because the property initializer
            // calls Guid.NewGuid for each instance.
            Assert.NotEqual(c.APUID, new Configure().APUID);

            c.TweetMessage = "メッセージ";
            c.AccessToken = "token";
            c.SaveXMLConfigure();
            Configure loaded = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            Assert.Equal("メッセージ", loaded.TweetMessage);
            Assert.Equal("token", loaded.AccessToken);
            Assert.Equal(c.APUID, loaded.APUID);

            loaded.LodestoneURL = "url";
            loaded.SaveXMLConfigure();
            Assert.Equal("url", AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml").LodestoneURL);
        }

        [Fact]
        public void TokenIsReadBackOnlyWithItsAPUID()
        {
            string key = new Configure().APUID;
            string encrypted = Util.EncryptString("access-token", key);
            Assert.DoesNotContain("access-token", encrypted);
            Assert.Equal("access-token", Util.DecryptString(encrypted, key));

            string other;
            try
            {
                other = Util.DecryptString(encrypted, new Configure().APUID);
            }
            catch (CryptographicException)
            {
                other = null;
            }
            Assert.NotEqual("access-token", other);
        }
    }
}
