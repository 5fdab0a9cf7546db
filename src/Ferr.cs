/*
 * Lists definition errors in a read-only grid. The caller fills errDataList before showing the
 * form. On Load each entry becomes a row of a four-column DataTable (row number, column name, set
 * value, message) that is bound to the grid; errno is not shown. Any failure during that is
 * reported in a message box rather than thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace PlaData
{
    //--
    //-- 定義エラー一覧画面クラス
    //--
    public class Ferr : Form
    {
        #region 定数部
        private const string COL_ERR_ROWNO = "行番号";
        private const string COL_ERR_COLNM = "列名";
        private const string COL_ERR_ITEM = "指定値";
        private const string COL_ERR_MESSAGE = "エラー内容";
        private const string ERROR_MSG = "予期せぬエラーが発生しました。";
        #endregion

        #region クラス変数定義
        /// <summary>
        /// Read only at Load, so entries added after the form has loaded do not appear.
        /// </summary>
        public List<errMsg> errDataList = new List<errMsg>();
        #endregion

        #region 画面部品
        private DataGridView grdError;
        private Button btnClose;
        #endregion

        #region 初期化処理
        public Ferr()
        {
            InitializeComponent();
        }

        //--
        //-- フォームロード（エラー一覧表示）
        //--
        private void Ferr_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dtErr = new DataTable();
                dtErr.Columns.Add(COL_ERR_ROWNO);
                dtErr.Columns.Add(COL_ERR_COLNM);
                dtErr.Columns.Add(COL_ERR_ITEM);
                dtErr.Columns.Add(COL_ERR_MESSAGE);
                foreach (errMsg err in errDataList)
                {
                    dtErr.Rows.Add(err.rowNo, err.colNm, err.item, err.message);
                }
                // The grid's columns are created by this binding, so the column settings below
                // must come after it, or the lookups by header name find nothing and fail.
                grdError.DataSource = dtErr;

                // The first three columns get fixed widths and the message column takes the rest.
                // Wrapping and AllCells row sizing are set in the designer, so long messages make
                // the row taller instead of being cut off.
                grdError.Columns[COL_ERR_ROWNO].Width = 50;
                grdError.Columns[COL_ERR_COLNM].Width = 120;
                grdError.Columns[COL_ERR_ITEM].Width = 150;
                grdError.Columns[COL_ERR_MESSAGE].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grdError.Columns[COL_ERR_ROWNO].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "2001" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 閉じるボタン押下
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region デザイナ
        private void InitializeComponent()
        {
            grdError = new DataGridView();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)grdError).BeginInit();
            SuspendLayout();

            // grdError
            grdError.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdError.AllowUserToAddRows = false;
            grdError.AllowUserToDeleteRows = false;
            grdError.DefaultCellStyle.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            grdError.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdError.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grdError.Location = new Point(10, 10);
            grdError.Name = "grdError";
            grdError.ReadOnly = true;
            grdError.RowHeadersVisible = false;
            grdError.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdError.Size = new Size(600, 250);
            grdError.TabIndex = 0;

            // btnClose
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(537, 268);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(73, 22);
            btnClose.TabIndex = 1;
            btnClose.Text = "閉じる";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);

            // Ferr
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(620, 298);
            Controls.Add(grdError);
            Controls.Add(btnClose);
            Name = "Ferr";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "定義エラー一覧";
            Load += new EventHandler(Ferr_Load);
            ((System.ComponentModel.ISupportInitialize)grdError).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
