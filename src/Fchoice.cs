/*
 * Builds a fixed dialog with one button per choice and a cancel button after them, then reports
 * which was pressed. Each choice button stores its one-based position in Tag. The shared click
 * handler copies that into Mode and closes with OK. Cancel or Esc closes with Cancel and leaves
 * Mode as it was.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- 選択画面クラス（Fclear、Fitemck の共通部分）
    //-- 押されたボタンの番号（1から）を Mode に入れ、OK で閉じる。キャンセルは Cancel で閉じる。
    //--
    public class Fchoice : Form
    {
        #region クラス変数定義
        public int Mode;
        #endregion

        #region 画面部品
        private Label lblMessage;
        private Button btnCancel;
        #endregion

        #region 初期化処理
        public Fchoice(string title, string message, params string[] choices)
        {
            InitializeComponent(title, message, choices);
        }
        #endregion

        #region ボタン押下（押されたボタンのTagがモード）
        private void btnMode_Click(object sender, EventArgs e)
        {
            Mode = (int)((Button)sender).Tag;
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region デザイナ
        /// <summary>
        /// Buttons step right by 104 pixels, and the client width of 97 plus 104 per choice leaves
        /// a 12-pixel right margin: with three choices the cancel button spans 324 to 397 in a
        /// width of 409.
        /// </summary>
        private void InitializeComponent(string title, string message, string[] choices)
        {
            lblMessage = new Label();
            btnCancel = new Button();
            SuspendLayout();

            // lblMessage
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.TabIndex = 0;
            lblMessage.Text = message;
            Controls.Add(lblMessage);

            // 選択ボタン
            for (int i = 0; i < choices.Length; i++)
            {
                Button btnMode = new Button();
                btnMode.Location = new Point(12 + i * 104, 36);
                btnMode.Name = "btnMode" + (i + 1);
                btnMode.Size = new Size(100, 22);
                btnMode.TabIndex = i + 1;
                btnMode.Tag = i + 1;
                btnMode.Text = choices[i];
                btnMode.Click += new EventHandler(btnMode_Click);
                Controls.Add(btnMode);
            }

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(12 + choices.Length * 104, 36);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 22);
            btnCancel.TabIndex = choices.Length + 1;
            btnCancel.Text = "ｷｬﾝｾﾙ";
            Controls.Add(btnCancel);

            // Fchoice
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(97 + choices.Length * 104, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
