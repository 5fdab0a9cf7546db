using System;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- クリア選択画面クラス
    //--
    public class Fclear : Form
    {
        #region クラス変数定義
        public int Mode;        // 1:アイテム 2:範囲 3:アイテム/範囲
        #endregion

        #region 画面部品
        private Label lblMessage;
        private Button btnItem;
        private Button btnHani;
        private Button btnAll;
        private Button btnCancel;
        #endregion

        #region 初期化処理
        public Fclear()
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
            btnItem = new Button();
            btnHani = new Button();
            btnAll = new Button();
            btnCancel = new Button();
            SuspendLayout();

            // lblMessage
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.TabIndex = 0;
            lblMessage.Text = "全ての行から、クリアする指定値を選んで下さい。";

            // btnItem
            btnItem.Location = new Point(12, 36);
            btnItem.Name = "btnItem";
            btnItem.Size = new Size(90, 22);
            btnItem.TabIndex = 1;
            btnItem.Tag = 1;
            btnItem.Text = "アイテム";
            btnItem.Click += new EventHandler(btnMode_Click);

            // btnHani
            btnHani.Location = new Point(106, 36);
            btnHani.Name = "btnHani";
            btnHani.Size = new Size(90, 22);
            btnHani.TabIndex = 2;
            btnHani.Tag = 2;
            btnHani.Text = "範囲";
            btnHani.Click += new EventHandler(btnMode_Click);

            // btnAll
            btnAll.Location = new Point(200, 36);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(90, 22);
            btnAll.TabIndex = 3;
            btnAll.Tag = 3;
            btnAll.Text = "アイテム/範囲";
            btnAll.Click += new EventHandler(btnMode_Click);

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(294, 36);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 22);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "ｷｬﾝｾﾙ";

            // Fclear
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(380, 70);
            Controls.Add(lblMessage);
            Controls.Add(btnItem);
            Controls.Add(btnHani);
            Controls.Add(btnAll);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Fclear";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "全クリア";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
