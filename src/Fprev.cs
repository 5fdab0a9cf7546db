/*
 * Shows an enlarged preview that switches between a grid of dtPrev and the plain text of strText.
 * The caller fills those fields, along with outCount and columnMaxFlg, before showing the form.
 * Load pushes them into the controls, builds the status line through Fmain.S_getPrevMessage and
 * applies the starting prevMode. The two views share one position and size, and only one is
 * visible at a time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace PlaData
{
    //--
    //-- プレビュー拡大画面クラス
    //--
    public class Fprev : Form
    {
        #region クラス変数定義
        public string strText = "";                 // テキストプレビュー
        public DataTable dtPrev = new DataTable();  // 表形式プレビュー
        /// <summary>
        /// Any value other than 1 is shown as the grid by S_setPrevModeDisplay.
        /// </summary>
        public int prevMode = 0;                    // 0:セル表示 1:テキスト表示
        public bool columnMaxFlg;                   // 100列を超えている
        public long outCount;                       // 出力件数

        private Color PrevOnBackColor = Color.DimGray;
        private Color PrevOnForeColor = Color.White;
        #endregion

        #region 画面部品
        private DataGridView gPrev;
        private RichTextBox rTxtPrev;
        private Button btnGridPrev;
        private Button btnTxtPrev;
        private Button btnClose;
        private Label lblMessage;
        #endregion

        #region 初期化処理
        public Fprev()
        {
            InitializeComponent();
        }

        //--
        //-- フォームロード
        //--
        private void Fprev_Load(object sender, EventArgs e)
        {
            rTxtPrev.Text = strText;
            gPrev.DataSource = dtPrev;
            // Columns exist only after the binding on the line above, so this loop must follow it.
            // Sorting is turned off so the preview keeps the order of the data.
            for (int i = 0; i < gPrev.Columns.Count; i++)
            {
                gPrev.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                gPrev.Columns[i].DefaultCellStyle.Font = new Font("ＭＳ ゴシック", 9);
            }

            // 件数表示（100件、100列を超える時は、その旨も表示）
            lblMessage.Text = Fmain.S_getPrevMessage(outCount, columnMaxFlg);

            S_setPrevModeDisplay();
        }
        #endregion

        #region 表示切り替え
        private void btnGridPrev_Click(object sender, EventArgs e)
        {
            prevMode = 0;
            S_setPrevModeDisplay();
        }

        private void btnTxtPrev_Click(object sender, EventArgs e)
        {
            prevMode = 1;
            S_setPrevModeDisplay();
        }

        /// <summary>
        /// Shows the active view's button in dark gray with white text and resets the other to the
        /// system colors. UseVisualStyleBackColor is false on both buttons, which lets these colors
        /// show.
        /// </summary>
        private void S_setPrevModeDisplay()
        {
            bool txtMode = prevMode == 1;
            btnGridPrev.BackColor = txtMode ? SystemColors.Control : PrevOnBackColor;
            btnGridPrev.ForeColor = txtMode ? Color.Black : PrevOnForeColor;
            btnTxtPrev.BackColor = txtMode ? PrevOnBackColor : SystemColors.Control;
            btnTxtPrev.ForeColor = txtMode ? PrevOnForeColor : Color.Black;
            rTxtPrev.Visible = txtMode;
            gPrev.Visible = !txtMode;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region デザイナ
        private void InitializeComponent()
        {
            gPrev = new DataGridView();
            rTxtPrev = new RichTextBox();
            btnGridPrev = new Button();
            btnTxtPrev = new Button();
            btnClose = new Button();
            lblMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)gPrev).BeginInit();
            SuspendLayout();

            // btnGridPrev
            btnGridPrev.Location = new Point(10, 8);
            btnGridPrev.Name = "btnGridPrev";
            btnGridPrev.Size = new Size(90, 22);
            btnGridPrev.TabIndex = 0;
            btnGridPrev.Text = "セル表示";
            btnGridPrev.UseVisualStyleBackColor = false;
            btnGridPrev.Click += new EventHandler(btnGridPrev_Click);

            // btnTxtPrev
            btnTxtPrev.Location = new Point(104, 8);
            btnTxtPrev.Name = "btnTxtPrev";
            btnTxtPrev.Size = new Size(90, 22);
            btnTxtPrev.TabIndex = 1;
            btnTxtPrev.Text = "テキスト表示";
            btnTxtPrev.UseVisualStyleBackColor = false;
            btnTxtPrev.Click += new EventHandler(btnTxtPrev_Click);

            // lblMessage
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(204, 13);
            lblMessage.Name = "lblMessage";
            lblMessage.TabIndex = 2;

            // gPrev
            gPrev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gPrev.AllowUserToAddRows = false;
            gPrev.Location = new Point(10, 36);
            gPrev.Name = "gPrev";
            gPrev.ReadOnly = true;
            gPrev.RowHeadersVisible = false;
            gPrev.Size = new Size(860, 500);
            gPrev.TabIndex = 3;

            // rTxtPrev
            rTxtPrev.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rTxtPrev.Font = new Font("ＭＳ ゴシック", 9F);
            rTxtPrev.Location = new Point(10, 36);
            rTxtPrev.Name = "rTxtPrev";
            rTxtPrev.ReadOnly = true;
            rTxtPrev.Size = new Size(860, 500);
            rTxtPrev.TabIndex = 4;
            rTxtPrev.WordWrap = false;

            // btnClose
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(797, 544);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(73, 22);
            btnClose.TabIndex = 5;
            btnClose.Text = "閉じる";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);

            // Fprev
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(880, 574);
            Controls.Add(btnGridPrev);
            Controls.Add(btnTxtPrev);
            Controls.Add(lblMessage);
            Controls.Add(gPrev);
            Controls.Add(rTxtPrev);
            Controls.Add(btnClose);
            Name = "Fprev";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "プレビュー";
            Load += new EventHandler(Fprev_Load);
            ((System.ComponentModel.ISupportInitialize)gPrev).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
