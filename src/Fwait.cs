/*
 * A progress window without a control box. Callers first call setInit to set the title and message
 * and reset the bar. They then call progress with increments; each call adds to the bar, stops at
 * Maximum (100) and repaints at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- 処理中画面クラス
    //--
    public class Fwait : Form
    {
        #region 画面部品
        private Label lblMessage;
        private ProgressBar pgbWait;
        #endregion

        #region 初期化処理
        public Fwait()
        {
            InitializeComponent();
        }

        //--
        //-- タイトル、メッセージ設定（進捗は0から）
        //--
        public void setInit(string title, string message)
        {
            Text = title;
            lblMessage.Text = message;
            pgbWait.Value = pgbWait.Minimum;
        }
        #endregion

        #region 進捗
        //--
        //-- 指定値だけ進捗を進める（最大値を超えない）
        //--
        public void progress(int value)
        {
            pgbWait.Value = Math.Min(pgbWait.Maximum, pgbWait.Value + value);
            // Refresh forces an immediate repaint, so the bar and label update even before the
            // message loop gets to run.
            Refresh();
        }
        #endregion

        #region デザイナ
        private void InitializeComponent()
        {
            lblMessage = new Label();
            pgbWait = new ProgressBar();
            SuspendLayout();

            // lblMessage
            lblMessage.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(336, 24);
            lblMessage.TabIndex = 0;
            lblMessage.Text = "メッセージ";

            // pgbWait
            pgbWait.Location = new Point(12, 42);
            pgbWait.Maximum = 100;
            pgbWait.Name = "pgbWait";
            pgbWait.Size = new Size(336, 20);
            pgbWait.TabIndex = 1;

            // Fwait
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(360, 76);
            ControlBox = false;
            Controls.Add(lblMessage);
            Controls.Add(pgbWait);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "Fwait";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "処理中";
            ResumeLayout(false);
        }
        #endregion
    }
}
