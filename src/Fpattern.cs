/*
 * Edits a list of items, one per line, in a multi-line text box. The caller sets Collection and
 * imeMode before showing the dialog, and Load copies them into the box. Only OK writes the edited
 * text back to Collection, so a cancelled dialog leaves the caller's value as it was.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- アイテム入力画面クラス
    //--
    public class Fpattern : Form
    {
        #region クラス変数定義
        public string Collection = "";      // アイテム（1行1アイテム、空行はNull）
        public bool imeMode;                // trueなら IME ON で入力開始
        #endregion

        #region 画面部品
        private Label lblHelp;
        private TextBox txtCollection;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region 初期化処理
        public Fpattern()
        {
            InitializeComponent();
        }

        //--
        //-- フォームロード
        //--
        private void Fpattern_Load(object sender, EventArgs e)
        {
            txtCollection.Text = Collection;
            // The IME is only ever switched on here; when imeMode is false the box keeps its
            // default mode.
            if (imeMode)
            {
                txtCollection.ImeMode = ImeMode.On;
            }
        }
        #endregion

        #region ボタン押下
        private void btnOK_Click(object sender, EventArgs e)
        {
            Collection = txtCollection.Text;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region デザイナ
        private void InitializeComponent()
        {
            lblHelp = new Label();
            txtCollection = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            // lblHelp
            lblHelp.AutoSize = true;
            lblHelp.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblHelp.ForeColor = Color.DarkSlateGray;
            lblHelp.Location = new Point(10, 9);
            lblHelp.Name = "lblHelp";
            lblHelp.TabIndex = 0;
            lblHelp.Text = "アイテムを1行に1つずつ入力して下さい。（空行はNull）";

            // txtCollection
            txtCollection.AcceptsReturn = true;
            txtCollection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtCollection.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            txtCollection.Location = new Point(10, 28);
            txtCollection.Multiline = true;
            txtCollection.Name = "txtCollection";
            txtCollection.ScrollBars = ScrollBars.Both;
            txtCollection.Size = new Size(300, 280);
            txtCollection.TabIndex = 1;
            txtCollection.WordWrap = false;

            // btnOK
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(160, 316);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(73, 22);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(237, 316);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 22);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "ｷｬﾝｾﾙ";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // Fpattern
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 346);
            Controls.Add(lblHelp);
            Controls.Add(txtCollection);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Fpattern";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "アイテム入力";
            Load += new EventHandler(Fpattern_Load);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
