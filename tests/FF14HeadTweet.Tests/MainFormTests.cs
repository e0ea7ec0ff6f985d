/*
 * Drives MainForm as the program does, creating it and running its Load handler, then reads and
 * sets its controls and fields by name through the Field and Call helpers to check what the form
 * shows and saves. Settings reach the form through data/config.xml, written beforehand with
 * LoadXMLConfigure and SaveXMLConfigure and read back afterwards. PIN authorization runs against
 * the CoreTweet classes under stubs, whose Authorize writes the PIN into a local HTML page that
 * the tests read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calvivel.Lib.Configure;
using CoreTweet;
using FF14HeadTweetCommon;
using Xunit;

namespace FF14HeadTweet.Tests
{
    /// <summary>
    /// 設定画面の検査。
    /// </summary>
    public class MainFormTests : WorkFolder
    {
        private const string URL = "http://jp.finalfantasyxiv.com/lodestone/character/1234567/";

        /// <summary>
        /// プログラムと同じく、生成してLoadを呼ぶ。
        /// </summary>
        private static MainForm Open()
        {
            MainForm form = new MainForm();
            // The form is never shown, so its Load event does not fire on its own and the handler
            // is called directly.
            Call(form, "MainForm_Load", form, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void LoadShowsSavedSettingsAndPINState()
        {
            Configure c = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            c.LodestoneURL = URL;
            c.TweetMessage = "メッセージ";
            c.CharImageFile = "chara.png";
            c.AccessToken = "token";
            c.AccessTokenSecret = "secret";
            // Saved before the form opens so that MainForm_Load takes these values from the file.
            c.SaveXMLConfigure();
            using (MainForm form = Open())
            {
                Assert.Equal(URL, Field<TextBox>(form, "tbLodestoneURL").Text);
                Assert.Equal("メッセージ", Field<TextBox>(form, "tbTweetMsg").Text);
                Assert.Equal("chara.png", Field<TextBox>(form, "tbCharImage").Text);
                // Plain strings serve as tokens; only their presence matters for the state shown.
                Assert.Equal("設定済", Field<TextBox>(form, "tbPINCode").Text);
                Assert.False(Field<TextBox>(form, "tbPINCode").Enabled);
                Assert.Equal("リセット", Field<Button>(form, "btnPIN").Text);
            }

            // Clearing AccessToken alone puts the form back into the unauthorized state.
            c.AccessToken = "";
            c.SaveXMLConfigure();
            using (MainForm form = Open())
            {
                Assert.True(Field<TextBox>(form, "tbPINCode").Enabled);
                Assert.Equal("PIN取得", Field<Button>(form, "btnPIN").Text);
                // Stays disabled until btnPIN has opened an authorize page, as the next test
                // shows.
                Assert.False(Field<Button>(form, "btnPINSet").Enabled);
            }
        }

        [Fact]
        public void PINButtonResetsTokensThenOpensANewAuthorizePage()
        {
            using (MainForm form = Open())
            {
                //承認ページのPIN。
                Func<OAuth.OAuthSession> session = () => Field<OAuth.OAuthSession>(form, "oauthSession");
                // Both lambdas re-read the form's current session, so after btnPIN creates a new
                // one they read the PIN from the new page through its file path.
                Func<string> pin = () => Regex.Match(File.ReadAllText(session().AuthorizeUri.LocalPath), "PIN: <b>([0-9]+)").Groups[1].Value;
                //PIN設定と同じく認証済みにする。
                OAuth.GetTokens(session(), pin());
                // The form's own config object is edited so that SetPINCondition treats it as
                // authorized without the PIN steps.
                Configure config = Field<Configure>(form, "config");
                config.AccessToken = "token";
                config.AccessTokenSecret = "secret";
                Call(form, "SetPINCondition");

                // First click, in the authorized state, clears both tokens and saves the file,
                // which the reload confirms.
                Call(form, "btnPIN_Click", form, EventArgs.Empty);
                Configure saved = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
                Assert.Equal("", saved.AccessToken + saved.AccessTokenSecret);
                Assert.Equal("PIN取得", Field<Button>(form, "btnPIN").Text);

                // Second click, now unauthorized, starts a new session; GetTokens already consumed
                // the first request token, so only the new page's PIN can succeed.
                Call(form, "btnPIN_Click", form, EventArgs.Empty);
                Assert.True(Field<Button>(form, "btnPINSet").Enabled);
                //同じ実行のうちでも、新しい承認ページのPINで認証できる。
                Assert.NotNull(OAuth.GetTokens(session(), pin()));
            }
        }

        [Fact]
        public void ClosingWithCompleteSettingsSavesThem()
        {
            using (MainForm form = Open())
            {
                Configure config = Field<Configure>(form, "config");
                config.AccessToken = "token";
                config.AccessTokenSecret = "secret";
                Field<TextBox>(form, "tbLodestoneURL").Text = URL;
                Field<TextBox>(form, "tbTweetMsg").Text = "メッセージ";
                // Cancel starts false; a handler that refused to close would set it to true.
                FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Call(form, "MainForm_FormClosing", form, e);
                Assert.False(e.Cancel);
            }
            // Read after the form is disposed, so the check covers what the closing handler saved
            // to the file.
            Configure saved = AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            Assert.Equal(URL, saved.LodestoneURL);
            Assert.Equal("メッセージ", saved.TweetMessage);
        }

        [Fact]
        public void MessageCounterCountsCRLFAsOneAndTurnsRedOver100()
        {
            using (MainForm form = Open())
            {
                TextBox msg = Field<TextBox>(form, "tbTweetMsg");
                Label length = Field<Label>(form, "lbTweetMsglength");
                // 98 a's, CRLF and b make 101 characters in Text, but the counter shows 100
                // because the CRLF pair counts once; one more character gives 101 and turns the
                // text red.
                msg.Text = new string('a', 98) + "\r\nb";
                Assert.Equal("100/100", length.Text);
                Assert.Equal(SystemColors.WindowText, msg.ForeColor);
                msg.Text = msg.Text + "c";
                Assert.Equal("101/100", length.Text);
                Assert.Equal(Color.Red, msg.ForeColor);
            }
        }

        [Fact]
        public void ScheduleIsShownAfterRestartAndUnregistered()
        {
            using (MainForm form = Open())
            {
                // Registered in one form and checked in a second, so the schedule has to come from
                // the registered task rather than from form state.
                Field<TaskScheduleManager>(form, "tsManager").RegisterTask(7, 5);
            }
            using (MainForm form = Open())
            {
                // Hour 7 and minute 5 from RegisterTask(7, 5) are shown without zero padding.
                Assert.Equal("7時5分に設定されています。", Field<Label>(form, "lbTaskStatus").Text);
                Assert.Equal("解除する", Field<Button>(form, "btnSchedule").Text);
                Assert.False(Field<NumericUpDown>(form, "nudUpdateTimeHour").Enabled);

                // SetTaskCondition is called to refresh the labels after unregistering through the
                // manager directly.
                Field<TaskScheduleManager>(form, "tsManager").UnregisterTask();
                Call(form, "SetTaskCondition");
                Assert.Equal("設定されていません。", Field<Label>(form, "lbTaskStatus").Text);
                Assert.Equal("設定する", Field<Button>(form, "btnSchedule").Text);
                Assert.True(Field<NumericUpDown>(form, "nudUpdateTimeHour").Enabled);
            }
        }

        [Fact]
        public void ValidateConfigureNamesTheFirstProblem()
        {
            using (MainForm form = Open())
            {
                Configure config = Field<Configure>(form, "config");
                TextBox url = Field<TextBox>(form, "tbLodestoneURL");
                TextBox image = Field<TextBox>(form, "tbCharImage");
                TextBox msg = Field<TextBox>(form, "tbTweetMsg");
                // ValidateConfigure returns the message for the first failing check, or null when
                // all pass; the steps below fix one problem at a time in the order checked:
                // tokens, URL present, URL form, image file, message length.
                Func<object> validate = () => Call(form, "ValidateConfigure");

                config.AccessToken = "token";
                // Both tokens must be non-empty; AccessToken alone is not enough.
                Assert.Equal("Twitterの認証が完了していません。PINを設定してください。", validate());
                config.AccessTokenSecret = "secret";
                Assert.Equal("LodestoneキャラクターURLが設定されていません。", validate());
                // A non-numeric character id is rejected, while the https URL without a trailing
                // slash below passes, since the next message concerns the image.
                url.Text = "http://jp.finalfantasyxiv.com/lodestone/character/abc/";
                Assert.Equal("LodestoneキャラクターURLが不正です。", validate());
                url.Text = "https://jp.finalfantasyxiv.com/lodestone/character/1234567";
                image.Text = "none.png";
                Assert.Equal("指定されたキャラクタ画像ファイルが存在しません。", validate());
                // An empty file is enough, as this step only checks that the file exists.
                File.WriteAllText("chara.png", "");
                image.Text = "chara.png";
                // 101 characters fail and exactly 100 pass, the same limit the counter shows.
                msg.Text = new string('a', 101);
                Assert.Equal("ツイートメッセージが長すぎます。", validate());
                msg.Text = new string('a', 100);
                Assert.Null(validate());
            }
        }
    }
}
