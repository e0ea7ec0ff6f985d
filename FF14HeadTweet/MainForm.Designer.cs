namespace FF14HeadTweet
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.tbPINCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPIN = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbLodestoneURL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbTaskStatus = new System.Windows.Forms.Label();
            this.nudUpdateTimeHour = new System.Windows.Forms.NumericUpDown();
            this.nudUpdateTimeMin = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRunManually = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPINSet = new System.Windows.Forms.Button();
            this.tbTweetMsg = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbTweetMsglength = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbCharImage = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnCharImage = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateTimeHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateTimeMin)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "PINコード";
            // 
            // tbPINCode
            // 
            this.tbPINCode.Location = new System.Drawing.Point(97, 16);
            this.tbPINCode.Name = "tbPINCode";
            this.tbPINCode.Size = new System.Drawing.Size(100, 19);
            this.tbPINCode.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(95, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(339, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "※ツイートの認証コードです。一番はじめに取得と設定を行ってください。";
            // 
            // btnPIN
            // 
            this.btnPIN.Location = new System.Drawing.Point(203, 14);
            this.btnPIN.Name = "btnPIN";
            this.btnPIN.Size = new System.Drawing.Size(73, 23);
            this.btnPIN.TabIndex = 2;
            this.btnPIN.Text = "PIN取得";
            this.btnPIN.UseVisualStyleBackColor = true;
            this.btnPIN.Click += new System.EventHandler(this.btnPIN_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lodestone\r\nキャラクターURL";
            // 
            // tbLodestoneURL
            // 
            this.tbLodestoneURL.Location = new System.Drawing.Point(97, 63);
            this.tbLodestoneURL.Name = "tbLodestoneURL";
            this.tbLodestoneURL.Size = new System.Drawing.Size(381, 19);
            this.tbLodestoneURL.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(341, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "※例：http://jp.finalfantasyxiv.com/lodestone/character/1234567/";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 310);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "更新時間";
            // 
            // lbTaskStatus
            // 
            this.lbTaskStatus.AutoSize = true;
            this.lbTaskStatus.Location = new System.Drawing.Point(95, 310);
            this.lbTaskStatus.Name = "lbTaskStatus";
            this.lbTaskStatus.Size = new System.Drawing.Size(120, 12);
            this.lbTaskStatus.TabIndex = 20;
            this.lbTaskStatus.Text = "現在設定されていません";
            // 
            // nudUpdateTimeHour
            // 
            this.nudUpdateTimeHour.Location = new System.Drawing.Point(97, 325);
            this.nudUpdateTimeHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudUpdateTimeHour.Name = "nudUpdateTimeHour";
            this.nudUpdateTimeHour.Size = new System.Drawing.Size(43, 19);
            this.nudUpdateTimeHour.TabIndex = 21;
            // 
            // nudUpdateTimeMin
            // 
            this.nudUpdateTimeMin.Location = new System.Drawing.Point(169, 325);
            this.nudUpdateTimeMin.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudUpdateTimeMin.Name = "nudUpdateTimeMin";
            this.nudUpdateTimeMin.Size = new System.Drawing.Size(43, 19);
            this.nudUpdateTimeMin.TabIndex = 23;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(146, 329);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 22;
            this.label7.Text = "時";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(218, 329);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 24;
            this.label8.Text = "分";
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(241, 322);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(75, 23);
            this.btnSchedule.TabIndex = 25;
            this.btnSchedule.Text = "設定する";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(95, 347);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(383, 12);
            this.label9.TabIndex = 26;
            this.label9.Text = "※例えば20時に設定して、21時にPCを起動した場合、すぐに更新が行われます。";
            // 
            // btnRunManually
            // 
            this.btnRunManually.Location = new System.Drawing.Point(97, 382);
            this.btnRunManually.Name = "btnRunManually";
            this.btnRunManually.Size = new System.Drawing.Size(218, 23);
            this.btnRunManually.TabIndex = 27;
            this.btnRunManually.Text = "いますぐ更新する";
            this.btnRunManually.UseVisualStyleBackColor = true;
            this.btnRunManually.Click += new System.EventHandler(this.btnRunManually_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(95, 408);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(326, 12);
            this.label10.TabIndex = 28;
            this.label10.Text = "※初回は一度手動で更新して、設定が正しいかを確認してください。";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(390, 427);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 23);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPINSet
            // 
            this.btnPINSet.Enabled = false;
            this.btnPINSet.Location = new System.Drawing.Point(282, 14);
            this.btnPINSet.Name = "btnPINSet";
            this.btnPINSet.Size = new System.Drawing.Size(73, 23);
            this.btnPINSet.TabIndex = 3;
            this.btnPINSet.Text = "PIN設定";
            this.btnPINSet.UseVisualStyleBackColor = true;
            this.btnPINSet.Click += new System.EventHandler(this.btnPINSet_Click);
            // 
            // tbTweetMsg
            // 
            this.tbTweetMsg.Location = new System.Drawing.Point(97, 198);
            this.tbTweetMsg.Multiline = true;
            this.tbTweetMsg.Name = "tbTweetMsg";
            this.tbTweetMsg.Size = new System.Drawing.Size(380, 68);
            this.tbTweetMsg.TabIndex = 15;
            this.tbTweetMsg.TextChanged += new System.EventHandler(this.tbTweetMsg_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 201);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 24);
            this.label6.TabIndex = 14;
            this.label6.Text = "ツイート\r\nメッセージ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(95, 269);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(254, 12);
            this.label11.TabIndex = 17;
            this.label11.Text = "※画像と一緒につぶやくメッセージを入力してください。";
            // 
            // lbTweetMsglength
            // 
            this.lbTweetMsglength.AutoSize = true;
            this.lbTweetMsglength.Location = new System.Drawing.Point(442, 183);
            this.lbTweetMsglength.Name = "lbTweetMsglength";
            this.lbTweetMsglength.Size = new System.Drawing.Size(35, 12);
            this.lbTweetMsglength.TabIndex = 16;
            this.lbTweetMsglength.Text = "0/100";
            this.lbTweetMsglength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(95, 287);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(334, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "※他にツールURLとハッシュタグ「#FF14Stats」が自動で付与されます。";
            // 
            // tbCharImage
            // 
            this.tbCharImage.Location = new System.Drawing.Point(97, 118);
            this.tbCharImage.Name = "tbCharImage";
            this.tbCharImage.Size = new System.Drawing.Size(349, 19);
            this.tbCharImage.TabIndex = 9;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 121);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 8;
            this.label13.Text = "キャラクタ画像";
            // 
            // btnCharImage
            // 
            this.btnCharImage.Location = new System.Drawing.Point(452, 117);
            this.btnCharImage.Name = "btnCharImage";
            this.btnCharImage.Size = new System.Drawing.Size(22, 20);
            this.btnCharImage.TabIndex = 10;
            this.btnCharImage.Text = "...";
            this.btnCharImage.UseVisualStyleBackColor = true;
            this.btnCharImage.Click += new System.EventHandler(this.btnCharImage_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(95, 140);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(208, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "※空の場合は、lodestoneから取得します。";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(95, 152);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(282, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "※設定する場合は、208 x 284 の画像を用意してください。";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(95, 164);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(350, 12);
            this.label16.TabIndex = 13;
            this.label16.Text = "※サイズが異なる場合は、自動的にリサイズされます（アス比無視します）。";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 460);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btnCharImage);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbCharImage);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lbTweetMsglength);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbTweetMsg);
            this.Controls.Add(this.btnPINSet);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnRunManually);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnSchedule);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nudUpdateTimeMin);
            this.Controls.Add(this.nudUpdateTimeHour);
            this.Controls.Add(this.lbTaskStatus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbLodestoneURL);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnPIN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbPINCode);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "FF14 HeadTweet 設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateTimeHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateTimeMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPINCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPIN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbLodestoneURL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbTaskStatus;
        private System.Windows.Forms.NumericUpDown nudUpdateTimeHour;
        private System.Windows.Forms.NumericUpDown nudUpdateTimeMin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnRunManually;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPINSet;
        private System.Windows.Forms.TextBox tbTweetMsg;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbTweetMsglength;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbCharImage;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnCharImage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
    }
}
