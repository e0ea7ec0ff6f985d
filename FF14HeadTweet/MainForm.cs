/*
 * Settings window that edits the saved configuration (Lodestone character URL, tweet message and
 * an optional character image), gets Twitter access tokens through a PIN-based OAuth exchange, and
 * creates or removes the daily scheduled task through TaskScheduleManager. The configuration is
 * loaded once in the constructor and is shared by every handler. The text fields are copied back
 * into it and saved on a manual run and on close, while the image picker and the PIN handlers save
 * at once. Two buttons choose their action from their current caption, so SetPINCondition and
 * SetTaskCondition must run after each change to keep caption and state in step. ValidateConfigure
 * gates both the manual tweet and closing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using CoreTweet;
using Calvivel.Lib.Configure;
using FF14HeadTweetCommon;

namespace FF14HeadTweet
{
    /// <summary>
    /// 設定画面
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 設定情報
        /// </summary>
        private Configure config;

        /// <summary>
        /// Wraps the single scheduled task that runs the tweet job; SetTaskCondition reads it and
        /// btnSchedule_Click changes it.
        /// </summary>
        private TaskScheduleManager tsManager;

        /// <summary>
        /// ツイートセッション情報
        /// </summary>
        private OAuth.OAuthSession oauthSession;

        public MainForm()
        {
            // Controls are created first so that the Load handler can fill them; the configuration
            // path is relative, so it resolves against the working directory at startup.
            InitializeComponent();
            //設定ファイルロード。
            config= AbstractConfigure.LoadXMLConfigure<Configure>("data/config.xml");
            // The OAuth session is created here and again on reset, as a request token is exchanged
            // only once. The URL opened in btnPIN_Click and the
            // GetTokens call in btnPINSet_Click must use this same session, so a PIN only works
            // against the session that produced its authorize page.
            tsManager = new TaskScheduleManager();
            //ツイートのセッション情報の初期化。
            this.oauthSession = CoreTweet.OAuth.Authorize("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET", "oob");
        }

     


        /// <summary>
        /// Load時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // PIN state is set first, then the fields are filled from the saved configuration;
            // assigning tbTweetMsg.Text raises TextChanged, which fills in the character counter
            // without any extra call.
            this.SetPINCondition();
            this.tbLodestoneURL.Text = config.LodestoneURL;
            this.tbTweetMsg.Text = config.TweetMessage;
            this.tbCharImage.Text = config.CharImageFile;
            this.SetTaskCondition();

        }

        /// <summary>
        /// PINコード入力エリアの表示状態を設定する。
        /// </summary>
        private void SetPINCondition()
        {
            //アクセストークンが未設定であれば。
            if ("".Equals(config.AccessToken))
            {
                this.tbPINCode.Text = "";
                this.tbPINCode.Enabled=true;
                this.btnPIN.Text = "PIN取得";
                // The PIN set button stays disabled in both states; only btnPIN_Click enables it
                // after opening the authorize page, so a PIN can only be sent for the current
                // session.
                this.btnPINSet.Enabled = false;
            }else
            {
                // With tokens stored, the box shows a marker text and is locked, and the caption
                // "リセット" makes btnPIN_Click clear the tokens instead of opening the page.
                this.tbPINCode.Text = "設定済";
                this.tbPINCode.Enabled = false;
                this.btnPIN.Text = "リセット";
                this.btnPINSet.Enabled = false;
            }
        }


        /// <summary>
        /// タスクスケジューラの設定状態を管理する。
        /// </summary>
        private void SetTaskCondition()
        {
            //タスクの取得。
            Microsoft.Win32.TaskScheduler.Task task=tsManager.GetTask();
            //もし設定がなければ。
            if (task == null)
            {
                // With no task, the spinners default to the current time, e.g. 14:05 gives 14 and
                // 5, which lies within the spinner maxima of 23 and 59; the caption "設定する" makes
                // the next click register a task.
                this.lbTaskStatus.Text = "設定されていません。";
                DateTime now = DateTime.Now;
                this.nudUpdateTimeHour.Value = now.Hour;
                this.nudUpdateTimeMin.Value = now.Minute;
                this.nudUpdateTimeMin.Enabled = true;
                this.nudUpdateTimeHour.Enabled = true;
                this.btnSchedule.Text = "設定する";
            }
            else
            {
                // Only the first trigger is read; RegisterTask adds exactly one daily trigger
                // whose date is the registration day, so only its hour and minute are shown. The
                // spinners are locked, and the caption "解除する" makes the next click unregister.
                DateTime d = task.Definition.Triggers[0].StartBoundary;
                this.lbTaskStatus.Text = d.Hour + "時" + d.Minute + "分に設定されています。";
                this.nudUpdateTimeHour.Value = d.Hour;
                this.nudUpdateTimeMin.Value = d.Minute;
                this.nudUpdateTimeMin.Enabled = false;
                this.nudUpdateTimeHour.Enabled = false;
                this.btnSchedule.Text = "解除する";
            }



        }



        /// <summary>
        /// PIN取得ボタン押下時。
        /// PINがない場合はブラウザで承認ページを開く。
        /// PINがある場合はクリアする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPIN_Click(object sender, EventArgs e)
        {
            //PIN取得ボタンの状態。
            if ("PIN取得".Equals(this.btnPIN.Text))
            {
                //PIN取得ページを開く。
                try
                {
                    // Opens the authorize page of the current session in the browser; when
                    // launching the URL directly throws Win32Exception, the same URL is handed to
                    // xdg-open.
                    Process.Start(oauthSession.AuthorizeUri.ToString());
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    //Mono(Linux)ではURLを直接開けないため、xdg-openで開く。
                    Process.Start("xdg-open", oauthSession.AuthorizeUri.ToString());
                }
                //PIN設定できるようにする。
                this.btnPINSet.Enabled = true;
            }
            else
            {
                //PINをクリアする。
                config.AccessToken = "";
                // Both tokens are blanked and saved, so SetPINCondition and ValidateConfigure see
                // the unauthenticated state, also after a restart.
                config.AccessTokenSecret = "";
                config.SaveXMLConfigure();
                //交換済みのセッションでは認証できないため、セッション情報を初期化し直す。
                this.oauthSession = CoreTweet.OAuth.Authorize("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET", "oob");
                this.SetPINCondition();
            }
        }

        /// <summary>
        /// PIN設定
        /// </summary>
        private void btnPINSet_Click(object sender, EventArgs e)
        {
            //PINコードの取得。
            String pinCode= tbPINCode.Text;
            //数値でなければ警告。

            if (! Util.IsNumeric(pinCode))
            {
                // A PIN that fails Util.IsNumeric is refused before any network call.
                MessageBox.Show("PINコードは数値で入力してください。",
                    "確認", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // GetTokens exchanges the PIN using the session whose authorize page was opened. Both
            // tokens are encrypted with config.APUID before saving, so whatever reads them must
            // decrypt with the same value. A failure in GetTokens, such as a wrong PIN, is logged
            // and shown and leaves the stored tokens unchanged.
            try
            {
                //アクセストークンの取得。
                var tokens = CoreTweet.OAuth.GetTokens(this.oauthSession, pinCode);
                config.AccessToken = Util.EncryptString(tokens.AccessToken, config.APUID);
                config.AccessTokenSecret = Util.EncryptString(tokens.AccessTokenSecret, config.APUID);
                config.SaveXMLConfigure();
                // Switches the UI to the configured state only after the tokens are saved.
                this.SetPINCondition();
                MessageBox.Show("認証に成功しました。",
                    "確認",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Util.WriteLog("I", "PINコードを設定しました。", null);
            }catch(Exception ex)
            {
                Util.WriteLog("E", "PINコード設定時に例外が発生しました。", ex);
                MessageBox.Show("認証に失敗しました。:"+ex.Message,
                    "確認",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            

        }

        /// <summary>
        /// キャラクタ画像のOpenFileDialogを表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCharImage_Click(object sender, EventArgs e)
        {
            // Only a path that currently exists becomes the dialog's starting file and directory;
            // empty or stale text leaves the dialog at its default location.
            string currentFile = "";

            //もし設定値がファイルの場合は。
            if (!"".Equals(this.tbCharImage.Text))
            { 
                //元の値。
                string v = this.tbCharImage.Text;
                if (File.Exists(v))//もしファイルが現存する場合は、。
                {
                    currentFile = v;
                }
            }

            // OpenFileDialog クラスのインスタンスを作成
            OpenFileDialog ofd = new OpenFileDialog();

            //はじめのファイル名を指定する
            if (!"".Equals(currentFile))
            {
                ofd.FileName = currentFile;
            }
            //[ファイルの種類] ボックスに表示される選択肢を指定する
            ofd.Filter = "画像ファイル(*.png;*.bmp;*.gif;*.jpg;*.jpeg)|*.png;*.bmp;*.gif;*.jpg;*.jpeg|すべてのファイル (*.*)|*.*";
            ofd.FilterIndex = 0;
            ofd.AddExtension = true;
            // The dialog refuses names that don't exist, so an OK result always carries an
            // existing file.
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            if (!"".Equals(currentFile))
            {
                //初期ディレクトリの設定
                ofd.InitialDirectory = new FileInfo(currentFile).DirectoryName;
            }
            ofd.Multiselect = false;
            // Puts the process working directory back after the dialog, which the relative config
            // path and TaskScheduleManager's executable path depend on.
            ofd.RestoreDirectory = true;
            
            //ダイアログを表示する
            DialogResult dr= ofd.ShowDialog();

            if (DialogResult.OK == dr)
            {
                // The chosen file is saved immediately, apart from the save done on close.
                this.tbCharImage.Text = ofd.FileName;
                config.CharImageFile = ofd.FileName;
                config.SaveXMLConfigure();
            }
            ofd.Dispose();
            
        }

        /// <summary>
        /// タスクスケジューラの設定/解除ボタン押下時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // The caption that SetTaskCondition last set decides whether this click registers or
            // unregisters.
            if ("設定する".Equals(this.btnSchedule.Text))
            {
                int hour = (int)this.nudUpdateTimeHour.Value;
                int min = (int)this.nudUpdateTimeMin.Value;
                try
                {
                    this.tsManager.RegisterTask(hour, min);
                    Util.WriteLog("I", "タスクスケジューラ：スケジュール設定を行いました(" + hour + ":" + min + ")", null);
                    MessageBox.Show("設定しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    Util.WriteLog("E", "タスクスケジューラ：スケジュール設定時に例外が発生しました。", ex);
                    MessageBox.Show("設定に失敗しました。:" +ex.Message, "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                try
                {
                    this.tsManager.UnregisterTask();
                    Util.WriteLog("I", "タスクスケジューラ：スケジュール解除を行いました。", null);
                    MessageBox.Show("解除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                catch (Exception ex)
                {
                    Util.WriteLog("E", "タスクスケジューラ：スケジュール解除時に例外が発生しました。", ex);
                    MessageBox.Show("解除に失敗しました。:" + ex.Message, "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                 
            }

            // Refreshes from the scheduler whether or not the call succeeded, so the caption and
            // the spinners reflect the real task state.
            this.SetTaskCondition();
        }


        /// <summary>
        /// ツイートメッセージ入力時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTweetMsg_TextChanged(object sender, EventArgs e)
        {
            //文字数の取得。
            int length = this.GetTweetMsgLength(this.tbTweetMsg.Text);
            // For example, "abc\r\nd" counts 5 and shows "5/100"; going past 100 only turns the
            // text red, and the limit itself is enforced by ValidateConfigure.
            this.lbTweetMsglength.Text = length.ToString() + "/100";
            if (length > 100)
            {
                this.tbTweetMsg.ForeColor = Color.Red;
            }
            else
            {
                this.tbTweetMsg.ForeColor = SystemColors.WindowText;
            }
           
        }

        /// <summary>
        /// ツイートメッセージの長さを取得する。
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private int GetTweetMsgLength(String text)
        {
            // The multiline box stores line breaks as "\r\n"; each is counted as one character, so
            // "ab\r\ncd" gives 5, not 6.
            return text.Replace("\r\n", "\n").Length;
        }


        /// <summary>
        /// いますぐ更新する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRunManually_Click(object sender, EventArgs e)
        {
            //Config情報の検査。
            String reason = ValidateConfigure();
            //もし問題がある場合は。
            if (reason != null)
            {
                // Nothing is saved or tweeted when validation fails.
                MessageBox.Show(reason, 
                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            //設定ファイルに設定値を反映させる。
            config.LodestoneURL = tbLodestoneURL.Text;
            // The on-screen values are copied into config and saved before tweeting, so
            // HeadTweetOperator works on exactly what is shown and the values persist.
            config.TweetMessage = tbTweetMsg.Text;
            config.CharImageFile = tbCharImage.Text;
            //設定の保存。
            config.SaveXMLConfigure();

            //HeadTweetOperatorを使ってツイートを行う。
            HeadTweetOperator hto=new HeadTweetOperator();

            try
            {
                // Shows a wait cursor during the blocking Tweet call on the UI thread; both
                // branches restore the default cursor.
                Cursor.Current = Cursors.WaitCursor;
                hto.Tweet(this.config,true);
                Cursor.Current = Cursors.Default;
                Util.WriteLog("I", "手動ツイートを行いました。", null);
                MessageBox.Show("ツイートを行いました。確認してください。",
                    "確認",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }catch(Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("ツイートに失敗しました。:"+ex.Message,
                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Configure情報の検査を行う。
        /// </summary>
        /// <returns>注意喚起メッセージ。入力に問題がある場合はメッセージがある。なければnull</returns>
        private String ValidateConfigure()
        {
            //アクセストークン
            if ("".Equals(config.AccessToken)||
                "".Equals(config.AccessTokenSecret))
            {
                // Checks run in order and the first failure's message is returned; for tokens only
                // emptiness is checked.
                return "Twitterの認証が完了していません。PINを設定してください。";
            }

            //LodestoneキャラクターURL
            String url = tbLodestoneURL.Text;
            if ("".Equals(url))
            {
                return "LodestoneキャラクターURLが設定されていません。";
            }
            // Accepts http or https, a numeric id and an optional trailing slash at the end, e.g.
            // ".../lodestone/character/1234567" passes while ".../character/1234567/blog/" fails.
            if (!Regex.IsMatch(url, "https?://jp.finalfantasyxiv.com/lodestone/character/[0-9]+/?$"))
            {
                return "LodestoneキャラクターURLが不正です。";
            }

            //キャラクタ画像
            String imageFile = tbCharImage.Text;
            // An empty image path is allowed; a non-empty one must name an existing file.
            if (!"".Equals(imageFile) && !File.Exists(imageFile))
            {
                return "指定されたキャラクタ画像ファイルが存在しません。";
            }

            //ツイートメッセージ
            String msg = tbTweetMsg.Text;
            // Uses the same counting as the live counter, so a message of exactly 100 passes.
            if (GetTweetMsgLength(msg) > 100)
            {
                return "ツイートメッセージが長すぎます。";
            }
            // Null means every check passed; callers test for a non-null reason.
            return null;
        }


       

        /// <summary>
        /// 閉じるボタン押下時。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so this button and the window's close box share the same
            // validation and saving.
            this.Close();
        }


        /// <summary>
        /// 画面が閉じられた時の処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Config情報の検査。
            String reason = ValidateConfigure();
            //もし問題がある場合は。
            if (reason != null)
            {
                //閉じるかどうか。
                DialogResult dr=MessageBox.Show(reason+"\nこのまま終了すると正しくツイートされない可能性がありますが、よろしいですか？",
                        "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                //もしキャンセルを押下している場合は、終了を取り消す。
                if (DialogResult.Cancel == dr)
                {
                    //終了を取り消す。
                    e.Cancel = true;
                    // Returning here skips the save, so the edits stay on screen unsaved.
                    return;
                }
            }
            //設定ファイルに設定値を反映させる。
            config.LodestoneURL = tbLodestoneURL.Text;
            config.TweetMessage = tbTweetMsg.Text;
            // Reached when the fields are valid or the user accepted the warning; in both cases
            // the fields are saved as they are.
            config.CharImageFile = tbCharImage.Text;
            //設定の保存。
            config.SaveXMLConfigure();
        }

        /// <summary>
        /// Draws a 506 by 1000 dark gray image with red horizontal marks every 50 pixels and saves
        /// it as test.png in the working directory.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //空の画像。
            Bitmap image = new Bitmap(506, 1000);

            // BitmapをGraphicsオブジェクトに関連付ける
            Graphics g = Graphics.FromImage(image);

            //背景色。
            g.FillRectangle(Brushes.DarkGray, 0,0, 506, 1000);
            g.DrawRectangle(Pens.Red, 0, 0, 506, 1000);

            //メモリ
            for (int i = 0; i < 1000; i = i + 50)
            {
                // Marks at multiples of 100 (0, 100, ...) span the full width, and those in
                // between (50, 150, ...) are 300 pixels long; the loop stops below 1000, giving 20
                // marks.
                int width = (i%100 == 0) ? 506:300 ;
                g.DrawLine(Pens.Red, 0, i, width, i);
            }
            

            // The Graphics and the Bitmap are disposed after saving to release their GDI
            // resources.
            image.Save("test.png", ImageFormat.Png);
            g.Dispose();
            image.Dispose();
        }
    }
}
