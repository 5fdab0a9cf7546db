using System;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- 指定値画面 終了確認画面クラス
    //--
    public class Fitemck : Form
    {
        #region クラス変数定義
        public int Mode;        // 1:変更を反映して閉じる 2:変更を破棄して閉じる
        #endregion

        #region 画面部品
        private Label lblMessage;
        private Button btnOK;
        private Button btnDiscard;
        private Button btnCancel;
        #endregion

        #region 初期化処理
        public Fitemck()
        {
            InitializeComponent();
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
        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnOK = new Button();
            btnDiscard = new Button();
            btnCancel = new Button();
            SuspendLayout();

            // lblMessage
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.TabIndex = 0;
            lblMessage.Text = "指定値が変更されています。変更を反映しますか？";

            // btnOK
            btnOK.Location = new Point(12, 36);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 22);
            btnOK.TabIndex = 1;
            btnOK.Tag = 1;
            btnOK.Text = "反映して閉じる";
            btnOK.Click += new EventHandler(btnMode_Click);

            // btnDiscard
            btnDiscard.Location = new Point(116, 36);
            btnDiscard.Name = "btnDiscard";
            btnDiscard.Size = new Size(100, 22);
            btnDiscard.TabIndex = 2;
            btnDiscard.Tag = 2;
            btnDiscard.Text = "破棄して閉じる";
            btnDiscard.Click += new EventHandler(btnMode_Click);

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(220, 36);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 22);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "ｷｬﾝｾﾙ";

            // Fitemck
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(305, 70);
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            Controls.Add(btnDiscard);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Fitemck";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "確認";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
