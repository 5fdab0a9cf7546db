/*
 * Dialog for attaching item lists and start/end/step/unit ranges to the data-definition rows the
 * caller passes in `dtData`; when `ColNm` is non-empty, it shows only the rows whose 行番号 appears
 * in `ColNo`. The caller fills the public fields before showing it. On Load, `M_init` snapshots
 * `dtData`, binds the grid (through a filtered `DataView` when needed), adds and styles the
 * columns, colours the pattern-key cells and runs `plaCom.defineCheckItem`. After each edit
 * handled by cell validation, the `Fpattern` editor, the clear menu or the bulk-clear dialog, the
 * code writes into the bound data and reruns that check; when the check fails,
 * `displayErrorMessage` shows the ！ button and colours the affected cells. Most handlers map grid
 * row i to data row `ColNo[i]`. Closing without OK or Cancel compares `dtData` with the snapshot
 * and may ask the user what to do, and `HelpVisible` is written back for the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace PlaData
{
    //--
    //-- アイテム指定画面クラス
    //--
    public class Fitem : Form
    {
        #region 定数部
        #region グリッド用定数
        /// <summary>
        /// Names of columns in `dtData`; `S_addGrid` uses the same strings as both grid column
        /// `Name` and `DataPropertyName`, so each grid column binds to the `dtData` column of the
        /// same name.
        /// </summary>
        private const string COL_DATA_KEY = "Key";
        private const string COL_DATA_NOTNULL = "NotNull";
        private const string COL_DATA_COLNM = "列名";
        private const string COL_DATA_TYPE = "データタイプ";
        private const string COL_DATA_KETA = "桁数";
        private const string COL_DATA_SYOU = "小数部";

        /// <summary>
        /// Names of the grid and data columns this screen displays and edits; the grid looks
        /// columns up by these strings, so renaming one means renaming the matching `dtData` column
        /// too.
        /// </summary>
        private const string COL_DATA_DEFINE_KEY = "　";
        private const string COL_DATA_DEFINE_COLNM = " 列名 ";
        private const string COL_DATA_DEFINE_TYPE = "データタイプ (桁数)";
        private const string COL_DATA_BARA_KEY = "ﾊﾟﾀｰﾝｷｰ";
        private const string COL_DATA_START = "開始値";
        private const string COL_DATA_FROMTO = "～";
        private const string COL_DATA_END = "終了値";
        private const string COL_DATA_STEP = "増減";
        private const string COL_DATA_UNIT = "単位";
        private const string COL_DATA_PATTERN = "ﾊﾟﾀｰﾝ";
        private const string COL_DATA_PATTERN_DISPLAY = "アイテム";
        private const string COL_DATA_BUTTON = " ";
        private const string COL_DATA_DEFINE = "指定";
        private const string COL_DATA_PAT_KEY = "ﾊﾟﾀｰﾝKey";

        /// <summary>
        /// Column of `dtData` that the `DataView` filter in `M_init` matches against the values in
        /// `ColNo`.
        /// </summary>
        private const string COL_DATA_COLNO = "行番号";
        #endregion
        /// <summary>
        /// Type categories that `plaCom.getKataValue` results are compared against in the help text
        /// and unit check.
        /// </summary>
        private const int KATA_TEXT = 1;
        private const int KATA_SUCHI = 2;
        private const int KATA_DATE = 3;

        #endregion

        #region メッセージ用定数
        /// <summary>
        /// Message texts. `ERROR_MSG` is shown with a distinct four-digit code per handler (1001
        /// for `M_init`, 1002 for header painting, and so on), so a report tells which handler
        /// threw.
        /// </summary>
        private const string ERROR_MSG = "予期せぬエラーが発生しました。";
        private const string ERROR_DEFINE_ERROR = "定義にエラーがあります。ボタンを押して内容を確認して下さい。";
        private const string ERROR_DEFINE_ERROR2 = "定義にエラーがあるため、出力を実行できません。\r\n「！」ボタンを押して、エラーの内容を確認して下さい。";
        private const string ERROR_DEFINE_NOTINPUT = "定義情報を設定して下さい。";
        private const string ERROR_TYOUFUKU = "列名が重複しています。";
        private const string ERROR_COLNM_NOTINPUT = "" +
           "定義エラーです。" + "\n\n" +
           "＜回避方法＞" + "\n" +
           "・列名を入力する" + "\n" +
           "・”列名を含める”オプションのチェックをはずす　　";
        private const string ERROR_DATATYPE_NOTINPUT = "データタイプを設定して下さい。";
        private const string ERROR_KETASU_NOTINPUT = "桁数を設定して下さい。";
        private const string ERROR_ITEM_NOTNULL = "アイテム値にNullがあります。NotNull項目です。";
        private const string ERROR_ITEMHANI_NOTNULL = "範囲かアイテムを設定して下さい。NotNull項目です。";
        private const string ERROR_KETASU_NOTEQUAL = "開始値と終了値の桁数が一致しません。";
        private const string ERROR_STARTEND_BAD = "開始値と終了値の大小関係が不正です。";
        private const string ERROR_ZOUGEN_BAD = "増減値が不正です。数字を入力して下さい。";
        private const string ERROR_STARTEND_FORMAT = "開始値と終了値の形式が合っていません。";


        private const string ERROR_KEY_DOUBLE = "キー重複レコードが存在します。";
        private const string ERROR_ZOUGEN_HANI = "増減値の範囲が正しくありません。-999～999の範囲で設定して下さい。";
        #endregion

        #region クラス変数定義
        /// <summary>
        /// Definition rows edited in place; it must be set before Load, because `M_init` copies it
        /// at once and the grid binds to it.
        /// </summary>
        public  DataTable dtData;
        /// <summary>
        /// Column names selecting the rows to show; when it is empty, the whole table is bound.
        /// With exactly one name, that name is added to the window title.
        /// </summary>
        public  List<string> ColNm   = new List<string>();
        /// <summary>
        /// Data-row indices: they build the 行番号 filter, and they convert a grid row index into a
        /// `dtData` row index throughout the form.
        /// </summary>
        public  List<int>    ColNo   = new List<int>();
        /// <summary>
        /// In/out: sets the help toggle on load, and `Fitem_FormClosing` writes the toggle's final
        /// state back here.
        /// </summary>
        public  bool HelpVisible;
        /// <summary>
        /// These option flags are only passed unchanged to `plaCom.defineCheckItem` at each check.
        /// </summary>
        public  bool RetuChk;
        public  bool MaxChk;
        public  bool OutDef;
        public bool OutDefSet;
        public bool OutSetP;
        public bool OutPattern;

        /// <summary>
        /// The first instance only serves the `Visible` test in `btnErrorCk_Click`, which replaces
        /// it with a fresh window each time it opens one.
        /// </summary>
        private Ferr frmErr = new Ferr();

        /// <summary>
        /// Snapshot of `dtData` taken in `M_init` before any edit; `S_checkAfterBefore` compares
        /// against it row by row to detect changes when closing.
        /// </summary>
        private DataTable dtDataHikaku;
        /// <summary>
        /// Filtered view bound to the grid when column names are given; it shares rows with
        /// `dtData`, so edits land in `dtData`.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// Display/value table of the data types, built in `S_setKataTable`.
        /// </summary>
        private DataTable kataTable;
        /// <summary>
        /// Display/value source of the unit combo column, built in `S_setUnitComboBox`.
        /// </summary>
        private DataTable unitTable;

        /// <summary>
        /// Cell value captured in `CellEnter`; `CellValidated` skips the recheck when the value is
        /// still equal to it.
        /// </summary>
        private string oldVle   = "";
        /// <summary>
        /// Filled by `plaCom.defineCheckItem` through `ref` at each check, then used by
        /// `displayErrorMessage` and handed to the error window.
        /// </summary>
        private List<errMsg> realErrorMessage = new List<errMsg>();
        /// <summary>
        /// Date formats for the date types; index i becomes type value 20 + i in `S_setKataTable`.
        /// </summary>
        string[] dateFormat = new string[] { "yyyy年","yyyy年MM月","yyyy年MM月dd日","yyyy年MM月dd日 HH時mm分","yyyy年MM月dd日 HH時mm分ss秒", 
                "yyyy",  "yyyy/MM", "yyyy/MM/dd", "yyyy/MM/dd HH:mm", "yyyy/MM/dd HH:mm:ss",
                "yyyyMM",  "yyyyMMdd", "yyyyMMddHHmm", "yyyyMMddHHmmss"};
        /// <summary>
        /// Parallel to `dateFormat` at the same indices, written with upper-case YYYY/DD and
        /// lower-case hh for display.
        /// </summary>
        string[] dateFormatDisplay = new string[] { "YYYY年", "YYYY年MM月", "YYYY年MM月DD日", "YYYY年MM月DD日 hh時mm分", "YYYY年MM月DD日 hh時mm分ss秒",
                "YYYY",  "YYYY/MM", "YYYY/MM/DD", "YYYY/MM/DD hh:mm", "YYYY/MM/DD hh:mm:ss",
                "YYYYMM",  "YYYYMMDD", "YYYYMMDDhhmm", "YYYYMMDDhhmmss"};


        /// <summary>
        /// White background marks the help toggle as on; `S_displayHelpBtn` switches between this
        /// and the control colour.
        /// </summary>
        private Color OptOnColor    = Color.FromArgb(255, 255, 255);    //  オプションボタン on時色
        /// <summary>
        /// Fore colour for cells named by error numbers 1–3 in `displayErrorMessage`.
        /// </summary>
        private Color PatErrorColor = Color.Red;
        
        bool oldPatBool;        // 張り紙項目が以下か
        bool closeFlg;          // 画面自体を閉じる時、キー以外が変更されていたら問い合わせるフラグ。trueなら問い合わせない
        #endregion

        #region 画面部品
        private System.ComponentModel.IContainer components;
        private DataGridView grdTableLayout;
        private Button btnOK;
        private Button btnCancel;
        private Button btnItemClear;
        private ContextMenuStrip menuStripClear;
        private ToolStripMenuItem tStripClear;
        private Label lblHelp;
        private ImageList imageList2;
        private CheckBox chkHelp;
        private Button btnErrorCk;
        private Label lblMessage;
        #endregion

        #region 初期化処理
        /// <summary>
        /// Only builds the controls; data setup waits for Load, after the caller has filled the
        /// public fields.
        /// </summary>
        public Fitem()
        {
            InitializeComponent();
        }

        //--
        //-- フォームロード
        //--
        private void Fitem_Load(object sender, EventArgs e)
        {
            // Load is the first point where `dtData`, `ColNm`, `ColNo` and the flags set by the
            // caller are available.
            M_init();
        }

        //--
        //-- 初期化処理
        //--
        private void M_init()
        {
            // Order matters here: the snapshot is taken before anything can edit `dtData`, the
            // data source is set before `S_setGridDisplay` adds columns by name, and the colouring
            // and error check run last because they address cells of the finished grid.
            try
            {
                // 画面初期化
                lblHelp.Text = "";
                lblHelp.ForeColor = Color.DarkSlateGray;
                // The message label stays empty until an error check fails and
                // `displayErrorMessage` fills it.
                lblMessage.Text = "";

                
                // 比較用データセット
                dtDataHikaku = dtData.Copy();

                // グリッド用の型データ作成
                S_setKataTable();

                // ヘルプ表示有無
                chkHelp.Checked = HelpVisible;
                // Setting `chkHelp.Checked` above raises `CheckedChanged` only if the value
                // differs from the designer default of `true`, so with `HelpVisible` true, the
                // label simply keeps its default visibility and only the button colour needs
                // setting here.
                S_displayHelpBtn();

                // グリッド作成
                grdTableLayout.AutoGenerateColumns = false;

                // 表示データ抽出条件作成（列名が指定された場合）
                if (ColNm.Count > 0)
                {
                    // With one name the title names it; with several, the designer title is kept.
                    if (ColNm.Count == 1)
                    {
                        Text = "アイテム・範囲指定　" + ColNm[0];
                    }

                    // Builds an OR filter over `ColNo`; for `ColNo` {3, 5} the result is `行番号 =
                    // '3' OR 行番号 = '5'`.
                    string checkColNo = "";
                    dv = new DataView(dtData);
                    for (int i = 0; i < ColNo.Count;i++ )
                    {
                        if (checkColNo != "")
                        {
                            checkColNo = checkColNo + " OR 行番号 = '" + ColNo[i] + "'";
                        }
                        else
                        {
                            checkColNo = "行番号 = '" + ColNo[i] + "'";
                        }
                    }
                    // If `ColNo` is empty while `ColNm` is not, the filter string stays empty, and
                    // a `DataView` with an empty `RowFilter` shows every row.
                    dv.RowFilter = checkColNo;

					// 表示
					grdTableLayout.DataSource = dv;
                }
                else
                {
					// 表示
					grdTableLayout.DataSource = dtData;
                }

                // グリッド見栄え整備
                S_setGridDisplay();
                // Mono は列の追加ごとに行を作り直し、最初のセルの編集コントロールを残すため、ここで外す
                // （残るとチェックボックスのセルがその値を読み、確定できない）
                if (grdTableLayout.EditingControl != null && !grdTableLayout.IsCurrentCellInEditMode)
                {
                    grdTableLayout.CurrentCell.DetachEditingControl();
                }
                // Colours every pattern-key cell from the data before the first error check.
                S_displayAllPatternKeyColor();


                // エラーチェック
                if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo, OutDef, OutDefSet, OutSetP, OutPattern, RetuChk, MaxChk,ref realErrorMessage))
                {      // エラー無し
                    // No errors on load: the ！ button stays hidden and the message label keeps the
                    // empty text set above.
                    btnErrorCk.Visible = false;
                }
                else
                {
                    // ！ボタン表示
                    displayErrorMessage(realErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in initialisation, including a null `dtData`, ends here and
                // leaves the form open in whatever state it reached.
                MessageBox.Show(ERROR_MSG + "1001" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }


        //--
        //-- グリッド見栄え整備
        //--
        private void S_setGridDisplay()
        {
            // Adds the columns, then fixes visibility, widths, alignment, read-only flags and
            // resizing; the columns must exist before they can be addressed by name.
            DataGridView grd = grdTableLayout;

            // 列追加
            S_addGrid();

            // 行追加禁止
            grd.AllowUserToAddRows = false;

            // 表示しない列
            grd.Columns[COL_DATA_TYPE].Visible = false;
            // The type code and the raw item list stay bound but hidden; the visible item column
            // shows a comma-joined copy.
            grd.Columns[COL_DATA_PATTERN].Visible = false;


            // 幅
            grd.Columns[COL_DATA_DEFINE_COLNM].Width = 148;
            // Widths are fixed in pixels, and resizing is disabled below, so the header icons
            // drawn in `CellPainting` keep their offsets.
            grd.Columns[COL_DATA_PAT_KEY].Width = 65;

            grd.Columns[COL_DATA_BUTTON].Width = 24;
            grd.Columns[COL_DATA_PATTERN_DISPLAY].Width = 192;
            grd.Columns[COL_DATA_START].Width = 121;
            grd.Columns[COL_DATA_FROMTO].Width = 26;
            grd.Columns[COL_DATA_END].Width = 121;
            grd.Columns[COL_DATA_STEP].Width = 45;
            grd.Columns[COL_DATA_UNIT].Width = 45;

            // ソート禁止
            for (int i = 0; i < grd.Columns.Count; i++)
            {
                // Sorting is disabled because the code maps grid row i to `ColNo[i]`; a re-sorted
                // grid would send edits and colours to the wrong data rows.
                grd.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                grd.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // 各項目の配置

            // 増減
            grd.Columns[COL_DATA_STEP].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            // 開始値
            grd.Columns[COL_DATA_START].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The "～" column only separates start from end values and is read-only below.
            grd.Columns[COL_DATA_FROMTO].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grd.Columns[COL_DATA_END].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            grd.Columns[COL_DATA_STEP].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


            // 変更禁止
            grd.Columns[COL_DATA_DEFINE_COLNM].ReadOnly = true;
            // Item text is edited only through the `Fpattern` dialog, which writes both the raw
            // list and this display copy.
            grd.Columns[COL_DATA_PATTERN_DISPLAY].ReadOnly = true;
            grd.Columns[COL_DATA_FROMTO].ReadOnly = true;

            // 行ヘッダ位置固定
            grd.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Rows can't be added or resized, so the row count stays at the number of bound rows.
            grd.AllowUserToResizeColumns = false;
            grd.AllowUserToResizeRows = false;
        }

        //--
        //-- 列追加
        //--
        private void S_addGrid()
        {
            // `AutoGenerateColumns` was turned off in `M_init`, so only the columns added here
            // appear, in the order they are added.
            DataGridView grd = grdTableLayout;

            // 列名
            DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_DEFINE_COLNM;
            txtCol.Name = COL_DATA_DEFINE_COLNM;
            txtCol.HeaderText = COL_DATA_DEFINE_COLNM;
            grd.Columns.Add(txtCol);

            // キー対象かどうか
            DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
            // The checkbox column uses the custom cell type `plaCheckCell` as its template.
            chkCol.CellTemplate = new plaCheckCell();
            chkCol.DataPropertyName = COL_DATA_PAT_KEY;
            chkCol.Name = COL_DATA_PAT_KEY;
            chkCol.HeaderText = COL_DATA_PAT_KEY;
            grd.Columns.Add(chkCol);

           // パターン
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_PATTERN;
            txtCol.Name = COL_DATA_PATTERN;
            txtCol.HeaderText  = COL_DATA_PATTERN;
            grd.Columns.Add(txtCol);

            // パターン表示
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_PATTERN_DISPLAY;
            txtCol.Name = COL_DATA_PATTERN_DISPLAY;
            txtCol.HeaderText = COL_DATA_PATTERN_DISPLAY;
            grd.Columns.Add(txtCol);

            // ボタン
            DataGridViewButtonColumn btnCol = new DataGridViewButtonColumn();
            // Binding name of the "…" button column; clicking a button opens the item editor in
            // `grdTableLayout_CellClick`.
            btnCol.DataPropertyName = COL_DATA_BUTTON;
            btnCol.Name = COL_DATA_BUTTON;
            // Every button shows the column text "…" instead of a bound value.
            btnCol.UseColumnTextForButtonValue = true; 
            btnCol.Text = "…";
            grd.Columns.Add(btnCol);

            // 開始値
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_START;
            txtCol.Name = COL_DATA_START;
            txtCol.HeaderText  = COL_DATA_START;
            grd.Columns.Add(txtCol);

            // 開始値～終了値の区別用
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_FROMTO;
            txtCol.Name = COL_DATA_FROMTO;
            txtCol.HeaderText = COL_DATA_FROMTO;
            grd.Columns.Add(txtCol);

            // 終了値
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_END;
            txtCol.Name = COL_DATA_END;
            txtCol.HeaderText  = COL_DATA_END;
            grd.Columns.Add(txtCol);

            // 増減
            txtCol = new DataGridViewTextBoxColumn();
            txtCol.DataPropertyName = COL_DATA_STEP;
            txtCol.Name = COL_DATA_STEP;
            txtCol.HeaderText = COL_DATA_STEP;
            grd.Columns.Add(txtCol);

            // 単位
            S_setUnitComboBox();

            // 文字型
            txtCol = new DataGridViewTextBoxColumn();
            // The type code column is added last and hidden; handlers read it to choose help text,
            // allowed units and the editor's IME mode.
            txtCol.DataPropertyName = COL_DATA_TYPE;
            txtCol.Name = COL_DATA_TYPE;
            txtCol.HeaderText = COL_DATA_TYPE;
            grd.Columns.Add(txtCol);
        }

        #region 画面項目作成
        #region 型
        //--
        //--  型格納処理
        //--
        private void S_setKataTable()
        {
            // `DateTime.Now` is read once, so every date entry shows the same moment in its
            // format.
            DateTime DateNow = DateTime.Now;

            kataTable = new DataTable("kataTable");
            kataTable.Columns.Add("Display", typeof(string));
            kataTable.Columns.Add("Value", typeof(int));

            // Text types take values 0–2, numeric types 10–11, and date types 20 upward.
            kataTable.Rows.Add("テキスト型 [半]", 0);
            kataTable.Rows.Add("テキスト型 [全]", 1);
            kataTable.Rows.Add("テキスト型 [混]", 2);

            // Numeric types with and without zero padding.
            kataTable.Rows.Add("数値型 [ゼロ埋め]", 10);
            kataTable.Rows.Add("数値型 [ゼロ埋めしない]", 11);

            // One date type per entry of `dateFormat`: index 7 ("yyyy/MM/dd") becomes value 27,
            // shown as 日付型 with today's date in that format; the 14 formats give values 20–33.
            for (int i = 0; i < dateFormat.Length; i++)
            {
                string Display = "日付型 [" + DateNow.ToString(dateFormat[i]) + "]";
                kataTable.Rows.Add(Display, 20 + i);
            }

        }
        #endregion

        #region 単位
        //--
        //--  単位コンボ作成処理
        //--
        private void S_setUnitComboBox()
        {
            // The value column is a string, so the empty first entry binds to a unit stored as "".
            unitTable = new DataTable("unitTable");
            unitTable.Columns.Add("Display", typeof(string));
            unitTable.Columns.Add("Value", typeof(string));

            // A single space as display text gives the "no unit" choice a visible row in the list.
            unitTable.Rows.Add(" ", "");
            unitTable.Rows.Add("年", "1");
            unitTable.Rows.Add("月", "2");
            unitTable.Rows.Add("日", "3");
            unitTable.Rows.Add("時", "4");

            // `plaComboCell` is the template; `ValueMember` "Value" is what the bound `単位` column
            // stores ("1"–"4" or "").
            DataGridViewComboBoxColumn cboCol = new DataGridViewComboBoxColumn();
            cboCol.CellTemplate = new plaComboCell();
            cboCol.DataPropertyName = COL_DATA_UNIT;
            cboCol.DataSource = unitTable;
            cboCol.ValueMember = "Value";
            cboCol.DisplayMember = "Display";
            cboCol.Name  = COL_DATA_UNIT;
            cboCol.HeaderText  = COL_DATA_UNIT;
            grdTableLayout.Columns.Add(cboCol);
        }
        #endregion

        #endregion

        #region グリッド見栄え
        //--
        //--  グリッドの見栄え
        //--
        private void grdTableLayout_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Grey background marks the read-only name and item columns, which are filled only by
            // code.
            DataGridView grd = (DataGridView)sender;

            // データ定義列
            if (grd.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE_COLNM || grd.Columns[e.ColumnIndex].Name == COL_DATA_PATTERN_DISPLAY)
            {
                e.CellStyle.BackColor = Color.WhiteSmoke;
            }

            // データ定義のボタン
            if (grd.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE)
            {
                e.CellStyle.BackColor = Color.WhiteSmoke;
            }

        }
        #endregion

        #region 列ヘッダの見栄え
        //-- 影追加
        private void grdTableLayout_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Adds an icon to four column headers: item, start, end and step. Each block paints
            // the background first, draws the icon, then paints the remaining parts, and finally
            // marks the event handled so the grid doesn't paint the header again over the icon.
            DataGridView grd = grdTableLayout;

            try
            {
                // 列ヘッダの描画 パターン時
                if (e.ColumnIndex >= 0 &&
                e.RowIndex < 0 &&
                (e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background &&
                grd.Columns[e.ColumnIndex].Name == COL_DATA_PATTERN_DISPLAY)
                {
                    //cellsPaintingイベントを引き継ぎ、一度描画する
                    DataGridViewPaintParts paintParts = e.PaintParts &
                    (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                    // First pass: background and selection background only, so the icon is drawn
                    // on top of them.
                    e.Paint(e.ClipBounds, paintParts);

                    // 虫眼鏡
                    Image img = imageList2.Images[2];

                    //アイコンを移動する座標を算出する
                    int x = e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 - 35;
                    // The icon is placed relative to the centre: for the 192-pixel item column and
                    // a 16-pixel image, x = X + (192 − 16) / 2 − 35 = X + 53.
                    int y = e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2 - 2;
                    //アイコンを描画する座標に移動する
                    e.Graphics.DrawImage(img, x, y);

                    //四角のボーダー線のみを描く
                    paintParts = e.PaintParts & ~paintParts;
                    // Second pass: every part left out of the first pass, including the border and
                    // the header text, drawn over the icon.
                    e.Paint(e.ClipBounds, paintParts);

                    //e.PaintContentの代わりに、
                    //後のことは自分で行う
                    e.Handled = true;
                }

                // 列ヘッダの描画 開始値時
                if (e.ColumnIndex >= 0 &&
                e.RowIndex < 0 &&
                (e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background &&
                grd.Columns[e.ColumnIndex].Name == COL_DATA_START)
                {
                    //cellsPaintingイベントを引き継ぎ、一度描画する
                    DataGridViewPaintParts paintParts = e.PaintParts &
                    (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                    e.Paint(e.ClipBounds, paintParts);

                    // 桁数
                    Image img = imageList2.Images[4];

                    //アイコンを移動する座標を算出する
                    int x = e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 - 30;
                    // Start header icon sits 30 pixels left of centre, 2 pixels above it.
                    int y = e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2 - 2;
                    //アイコンを描画する座標に移動する
                    e.Graphics.DrawImage(img, x, y);

                    //四角のボーダー線のみを描く
                    paintParts = e.PaintParts & ~paintParts;
                    e.Paint(e.ClipBounds, paintParts);

                    //e.PaintContentの代わりに、
                    //後のことは自分で行う
                    e.Handled = true;
                }

                // 列ヘッダの描画 終了値時
                if (e.ColumnIndex >= 0 &&
                e.RowIndex < 0 &&
                (e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background &&
                grd.Columns[e.ColumnIndex].Name == COL_DATA_END)
                {
                    //cellsPaintingイベントを引き継ぎ、一度描画する
                    DataGridViewPaintParts paintParts = e.PaintParts &
                    (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                    e.Paint(e.ClipBounds, paintParts);

                    // 小数部
                    Image img = imageList2.Images[5];

                    //アイコンを移動する座標を算出する
                    int x = e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 + 26;
                    // The end header icon sits right of centre: with the 121-pixel column and a
                    // 16-pixel image, x = X + 52 + 26 = X + 78 (integer division).
                    int y = e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2 - 2;
                    //アイコンを描画する座標に移動する
                    e.Graphics.DrawImage(img, x, y);

                    //四角のボーダー線のみを描く
                    paintParts = e.PaintParts & ~paintParts;
                    e.Paint(e.ClipBounds, paintParts);

                    //e.PaintContentの代わりに、
                    //後のことは自分で行う
                    e.Handled = true;
                }

                // 列ヘッダの描画 増減時
                if (e.ColumnIndex >= 0 &&
                    e.RowIndex < 0 &&
                    (e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background &&
                    grd.Columns[e.ColumnIndex].Name == COL_DATA_STEP)
                {
                    //cellsPaintingイベントを引き継ぎ、一度描画する
                    DataGridViewPaintParts paintParts = e.PaintParts &
                    (DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
                    e.Paint(e.ClipBounds, paintParts);

                    // 幅
                    Image img = imageList2.Images[6];

                    //アイコンを移動する座標を算出する
                    int x = e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 - 15;
                    int y = e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2 - 2;
                    //アイコンを描画する座標に移動する
                    e.Graphics.DrawImage(img, x, y);

                    //四角のボーダー線のみを描く
                    paintParts = e.PaintParts & ~paintParts;
                    e.Paint(e.ClipBounds, paintParts);

                    //e.PaintContentの代わりに、
                    //後のことは自分で行う
                    e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1002" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }

        //--
        //--  グリッド ロー部分
        //--
        private void grdTableLayout_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws a 1-based row number in each row header, since the bound rows carry no header
            // text.
            DataGridView grd = (DataGridView)sender;

            try
            {
                if (grd.RowHeadersVisible)
                {
                    Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top,
                        grd.RowHeadersWidth, e.RowBounds.Height);
                    // Inset by 2 pixels on each side so the number doesn't touch the header
                    // border.
                    r.Inflate(-2, -2);

                    // Row index 0 prints "1". If the row style has no font or colour, the grid's
                    // own font and fore colour are used instead.
                    TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                        e.InheritedRowStyle.Font ?? grd.Font, r, e.InheritedRowStyle.ForeColor.IsEmpty ? grd.ForeColor : e.InheritedRowStyle.ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1003" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }
        #endregion

        #region ヘルプ
        //--
        //-- ヘルプ表示
        //--
        private void S_displayTyusyaku(int row, int col)
        {
            // Sets the help label from the column of the entered cell; columns with no branch
            // below leave the previous text in place.
            DataGridView grd = grdTableLayout;

            // 開始値
            if (grd.Columns[col].Name == COL_DATA_START || 
                grd.Columns[col].Name == COL_DATA_END)
            {
                // Type-specific help is shown only when this condition holds. Otherwise the
                // generic start/end prompt below is used.
                // Grid row i shows data row ColNo[i], and every row is a real one, as rows can't
                // be added here.
                if (row < ColNo.Count && dtData.Rows[ColNo[row]][COL_DATA_TYPE].ToString() != "")
                {
                    // The type category decides which help to show; a category other than the
                    // three constants changes nothing.
                    int kataValue = plaCom.getKataValue(dtData.Rows[ColNo[row]][COL_DATA_TYPE].ToString());

                    switch (kataValue)
                    {

                        // テキスト型
                        case KATA_TEXT:
                            lblHelp.Text = grd.Columns[col].Name + "[テキスト型]" + "\r\n" +
                            "数字が全文字列の”一番右”にあれば、カウントアップされます。";

                            if (grd.Columns[col].Name == COL_DATA_START)
                            {
                                lblHelp.Text = lblHelp.Text + "数字以外の文字は、終了値と完全に一致しなければなりません。" + "\r\n" +
                                "数字部の桁数は、終了値の桁数と一致しなければなりません。（例）開始値：テスト01 　終了値：テスト99";
                            }
                            else
                            {
                                lblHelp.Text = lblHelp.Text + "数字以外の文字は、開始値と完全に一致しなければなりません。" + "\r\n" +
                                "数字部の桁数は、開始値の桁数と一致しなければなりません。（例）開始値：テスト01 　終了値：テスト99";
                            }
                            break;
 
                        // 日付型
                        case KATA_DATE:
                            lblHelp.Text = grd.Columns[col].Name + "\r\n" + "日付型の場合は、以下の形式で入力して下さい。" + "\r\n" +
                            "「YYYY/MM/DD hh:mm:ss」" + " ※年、月のみの場合は 「2008」や「2008/6」と入力します。";
                            break;

                        // 数値型
                        case KATA_SUCHI:
                            // Numeric start and end values need digits only.
                            lblHelp.Text = grd.Columns[col].Name + "\r\n" + "数字を入力して下さい。" + "\r\n" ;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // Generic prompt when the row has no type yet, or the row index is beyond
                    // `ColNo`.
                    lblHelp.Text = grd.Columns[col].Name + "\r\n" + "開始値と終了値を入力して下さい。" + "\r\n";
                }
            }

            // 単位
            else if (grd.Columns[col].Name == COL_DATA_UNIT)
            {
                // Matches the rule in `S_cellValidatedCheck`, which clears a unit on any non-date
                // row.
                lblHelp.Text = "単位" + "\r\n" + "日付型の場合だけ設定できます。" + "\r\n";
            }

            // Key
            else if (grd.Columns[col].Name == COL_DATA_PAT_KEY)
            {
                lblHelp.Text = "パターンKey" + "\r\n" + "アイテム・範囲を設定した列に対して使用します。" + "\r\n" + "この列の「値を組み合わせたものがユニークになる」ようにデータが作成されます。 ※出力方式が「パターン出力」の時、有効です。";
            }

            // 張り紙
            else if (grd.Columns[col].Name == COL_DATA_PATTERN_DISPLAY || grd.Columns[col].Name == COL_DATA_PATTERN)
            {
                lblHelp.Text = "アイテム" + "\r\n" + "ダブルクリック（または右ヨコのボタンをクリック）すると、入力画面が開きます。" + "\r\n" + "また、右クリックすると削除メニューが表示されます。";
            }

            // 列名
            else if (grd.Columns[col].Name == COL_DATA_DEFINE_KEY || grd.Columns[col].Name == COL_DATA_DEFINE_COLNM || grd.Columns[col].Name == COL_DATA_DEFINE_TYPE)
            {
                lblHelp.Text = "列名" + "\r\n" + "定義入力された列名を表示しています。" + "\r\n" + "列名はここでは編集できません。";
            }

            else if (grd.Columns[col].Name == COL_DATA_STEP)
            {
                // Matches the range enforced in `grdTableLayout_CellValidating`.
                lblHelp.Text = "増減値" + "\r\n" + "-999～999まで設定できます。" + "\r\n" + "";
            }
        }

        //--
        //-- ヘルプ表示ボタン
        //--
        private void S_displayHelpBtn()
        {
            // The toggle looks pressed when checked (white), and plain otherwise.
            if (chkHelp.Checked == true)
            {
                chkHelp.BackColor = OptOnColor;
            }
            else
            {
                chkHelp.BackColor = SystemColors.Control;
            }
        }
        #endregion

        #region 押下
        #region OK押下
        /// <summary>
        /// `closeFlg` is set first so `Fitem_FormClosing` skips the change check for this close.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 問い合わせ不要に変更
            closeFlg = true;

            // Reports OK to a caller using `ShowDialog`; the edits are already in `dtData`.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region キャンセル
        /// <summary>
        /// Closes without setting `DialogResult`; a form shown with `ShowDialog` then reports
        /// Cancel, although the edits already written to `dtData` stay there.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 問い合わせ不要に変更
            closeFlg = true;

            Close();
        }
        #endregion
        #endregion
        #endregion

        #region グリッド チェックイベント
        #region クリックイベント

        /// <summary>
        /// Right-click on an item cell makes it the current cell and attaches the clear menu.
        /// Right-click anywhere else removes the menu, so no context menu opens there.
        /// </summary>
        private void grdTableLayout_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView grd = (DataGridView)sender;

            try
            {
                DataGridView.HitTestInfo hitTest = grd.HitTest(e.X, e.Y);

                //マウスの右クリックだったとき
                if (e.Button == MouseButtons.Right)
                {
                    // `HitTest` returns −1 for headers and empty space, so only real item cells
                    // qualify.
                    if (hitTest.RowIndex >= 0 && hitTest.ColumnIndex >= 0 && grd.Columns[hitTest.ColumnIndex].Name == COL_DATA_PATTERN_DISPLAY)
                    {
                        // カレントセル選択
                        grd.CurrentCell = grd[hitTest.ColumnIndex, hitTest.RowIndex];

                        grd.ContextMenuStrip = menuStripClear;
                        tStripClear.Visible = true;
                    }
                    else
                    {
                        // Removing the menu here stops the menu attached by an earlier right-click
                        // from opening on other cells.
                        grd.ContextMenuStrip = null;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1004" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


        }

        //--
        //--  [クリア]メニュー
        //--
        private void tStripClear_Click(object sender, EventArgs e)
        {
            // Clears the item list of the row made current by `grdTableLayout_MouseDown`, then
            // recolours and rechecks.
            DataGridView grd = grdTableLayout;

            try
            {
                // テーブル情報 張り紙クリア
                dtData.Rows[ColNo[grd.CurrentCell.RowIndex]][COL_DATA_PATTERN] = "";
                // Both the raw list and its display copy are cleared, so the hidden and visible
                // columns stay consistent.
                dtData.Rows[ColNo[grd.CurrentCell.RowIndex]][COL_DATA_PATTERN_DISPLAY] = "";
                // `Refresh` repaints the grid so the emptied cells show at once.
                grdTableLayout.Refresh();
                S_displayAllPatternKeyColor();
                           
                // エラーチェック
                if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo,OutDef, OutDefSet, OutSetP, OutPattern,RetuChk, MaxChk, ref realErrorMessage))
                {      // エラー無し
                    btnErrorCk.Visible = false;
                    lblMessage.Visible = false;
                }
                else
                {
                    // ！ボタン表示
                    displayErrorMessage(realErrorMessage);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1005" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }

        /// <summary>
        /// Bulk clear through the `Fclear` dialog: mode 1 clears items, 2 clears ranges, 3 clears
        /// both. For any other mode nothing is cleared, though the grid is still refreshed and
        /// rechecked.
        /// </summary>
        private void btnItemClear_Click(object sender, EventArgs e)
        {
            // Nothing to clear in an empty table, so the dialog isn't even opened.
            if (dtData.Rows.Count == 0)
            {
                return;
            }

            try
            {
                // クリア指示
                Fclear frm = new Fclear();

                // Cancelling the dialog leaves the data and the error display untouched.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // クリア
                    switch (frm.Mode)
                    {
                        case 1:
                            // アイテムを全クリア
                            S_clearItem();
                            break;

                        case 2:
                            // 範囲を全クリア
                            S_crearHani();
                            break;

                        case 3:
                            // アイテム/範囲を全クリア
                            S_clearItem();
                            S_crearHani();
                            break;
                    }
                    // The clears write to `dtData`, so the grid is repainted before the recheck
                    // reads it.
                    grdTableLayout.Refresh();

                    // エラーチェック
                    if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo, OutDef, OutDefSet, OutSetP, OutPattern, RetuChk, MaxChk, ref realErrorMessage))
                    {      // エラー無し
                        btnErrorCk.Visible = false;
                        lblMessage.Visible = false;
                    }
                    else
                    {
                        // ！ボタン表示
                        displayErrorMessage(realErrorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1006" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }
        #endregion

        #region 編集
        //--
        //-- 編集中判定
        //--
        private bool S_checkAfterBefore()
        {
            // 表示されデータ同士を比較
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                // キー以外のデータに異なる箇所があればtrue
                if (dtData.Rows[i][COL_DATA_PAT_KEY].ToString() != dtDataHikaku.Rows[i][COL_DATA_PAT_KEY].ToString())
                {
                    // Values are compared as strings, so `DBNull` and "" count as equal: a cell
                    // cleared to "" still matches an originally null one.
                    return true;
                }
                if (dtData.Rows[i][COL_DATA_PATTERN_DISPLAY].ToString() != dtDataHikaku.Rows[i][COL_DATA_PATTERN_DISPLAY].ToString())
                {
                    return true;
                }
                if (dtData.Rows[i][COL_DATA_START].ToString() != dtDataHikaku.Rows[i][COL_DATA_START].ToString())
                {
                    return true;
                }
                if (dtData.Rows[i][COL_DATA_END].ToString() != dtDataHikaku.Rows[i][COL_DATA_END].ToString())
                {
                    return true;
                }
                if (dtData.Rows[i][COL_DATA_STEP].ToString() != dtDataHikaku.Rows[i][COL_DATA_STEP].ToString())
                {
                    return true;
                }
                if (dtData.Rows[i][COL_DATA_UNIT].ToString() != dtDataHikaku.Rows[i][COL_DATA_UNIT].ToString())
                {
                    return true;
                }
            }

            // False only when all six fields match in every row; rows line up by index because no
            // rows can be added and the snapshot is a copy of the same table.
            return false;
        }
        #endregion

        #region 項目クリア処理
        //--
        //--  項目クリア
        //--
        private void S_clearItem()
        {
            // Walks the grid rows, not the table, so only the displayed rows are cleared, each
            // through its `ColNo` entry.
            DataGridView grd = grdTableLayout;
            
            for (int i = 0; i < grd.RowCount; i++)
            {
                dtData.Rows[ColNo[i]][COL_DATA_PATTERN] = "";
                dtData.Rows[ColNo[i]][COL_DATA_PATTERN_DISPLAY] = "";
            }

            // Clearing items can change which rows count as pattern-defined, so the key colours
            // are recomputed.
            S_displayAllPatternKeyColor();
        }

        //--
        //--  範囲クリア
        //--
        private void S_crearHani()
        {
            // Range clear: start, end, step and unit of each displayed row.
            DataGridView grd = grdTableLayout;

            for (int i = 0; i < grd.RowCount; i++)
            {
                // Cleared to "" rather than `DBNull`, which `S_checkAfterBefore` treats the same
                // way.
                dtData.Rows[ColNo[i]][COL_DATA_START] = "";
                dtData.Rows[ColNo[i]][COL_DATA_END] = "";
                dtData.Rows[ColNo[i]][COL_DATA_STEP] = "";
                dtData.Rows[ColNo[i]][COL_DATA_UNIT] = "";
            }

            S_displayAllPatternKeyColor();
        }
        #endregion

        #region ！ボタン 表示

        //--
        //-- 最初に読み込んだ時、エラーが存在する項目のエラー表示
        //--
        private void displayErrorMessage(List<errMsg> realErrorMessage)
        {

            // ！ボタン表示
            if (btnErrorCk.Visible == false)
            {
                // The label is shown together with the button only when the button was hidden
                // before.
                btnErrorCk.Visible = true;
                lblMessage.Visible = true;
            }

            // [定義にエラーがあります。]メッセージ表示
            lblMessage.Text = ERROR_DEFINE_ERROR;
            // Dark red text for the summary line.
            lblMessage.ForeColor = Color.FromArgb(100,0,0);

            // `col` holds the grid row index of the error; the grid indexer takes (column name,
            // row).
            int row = 0;
            int col = 0;

            // 警告の項目を先に青で表示する
            for (int i = 0; i < realErrorMessage.Count; i++)
            {
                row = 0;
                col = 0;

                // エラーメッセージ発生列算出
                int.TryParse(realErrorMessage[i].rowNo, out row);
                // The error's 1-based data row is looked up in `ColNo`: for rowNo "5" and `ColNo`
                // {2, 4, 7}, `ColNo[1]` = 4 = 5 − 1, so grid row 1 is marked. A rowNo that doesn't
                // parse gives 0 (looked up as −1), matches nothing, and falls back to grid row 0.
                for (int j = 0; j < ColNo.Count; j++)
                {
                    if (ColNo[j] == (row - 1))
                    {
                        col = j;
                        break;
                    }
                }

                // Error number 4 is a warning, shown in blue on the column name in this first
                // pass.
                if (realErrorMessage[i].errno == 4)
                {
                    grdTableLayout[COL_DATA_DEFINE_COLNM, col].Style.ForeColor = Color.Blue;
                }
            }

            // エラーの項目をエラー色で表示する
            for (int i = 0; i < realErrorMessage.Count; i++)
            {
                // The second pass runs after all warnings, so on a row with both a warning and
                // error number 1, red overrides blue.
                row = 0;
                col = 0;

                // エラーメッセージ発生列算出
                int.TryParse(realErrorMessage[i].rowNo, out row);
                for (int j = 0; j < ColNo.Count; j++)
                {
                    if (ColNo[j] == (row - 1))
                    {
                        col = j;
                        break;
                    }
                }

                // Error 1 marks the column name, 2 the item text, and 3 the range cells; other
                // numbers get no colour here.
                int errno = realErrorMessage[i].errno;
                switch (errno)
                {
                    case 1:
                        {
                            grdTableLayout[COL_DATA_DEFINE_COLNM, col].Style.ForeColor = PatErrorColor;
                        }
                        break;
                    case 2:
                        {
                            grdTableLayout[COL_DATA_PATTERN_DISPLAY, col].Style.ForeColor = PatErrorColor;
                        }
                        break;
                    // A range error marks all three range cells at once, because the number
                    // doesn't say which one failed.
                    case 3:
                        {
                            grdTableLayout[COL_DATA_START, col].Style.ForeColor = PatErrorColor;
                            grdTableLayout[COL_DATA_END, col].Style.ForeColor = PatErrorColor;
                            grdTableLayout[COL_DATA_STEP, col].Style.ForeColor = PatErrorColor;
                        }
                        break;
                }


            }
        }



        #endregion

        #region 数値以外は入力させない

        //--
        //--  テキストボックス
        //--
        private void grdTableLayoutTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keystrokes while a text cell is edited; only the step column acts on them.
            DataGridView grd = grdTableLayout;

            try
            {
                string col = grd.Columns[grd.CurrentCell.ColumnIndex].Name;

                int type = plaCom.getKataValue(grd[COL_DATA_TYPE, grd.CurrentCell.RowIndex].Value.ToString());

                switch(col)
                {
                    // 増減値
                    case COL_DATA_STEP:
                        // Only single characters are filtered, so text like "1-2" or "--" can
                        // still be typed; range and form are checked elsewhere.
                        if ((e.KeyChar < '0' || e.KeyChar > '9') // 数字でなく
                         && e.KeyChar != '\b'             // バックスペースでもない
                         && e.KeyChar != '-' && e.KeyChar != '.')           // -でもない
                        {
                            e.Handled = true;
                        }
                        break;


                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1007" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //--
        //--  テキストボックスと判定
        //--
        private void grdTableLayout_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one text box editing control across cells, so the `KeyPress` handler
            // is detached each time and reattached only for the listed columns.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView grd = (DataGridView)sender;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                // Without this removal, every cell entry would add another subscription, and each
                // key would be handled several times.
                tb.KeyPress -= grdTableLayoutTextBox_KeyPress;

                // Digit, decimal, start, end and step columns get the key filter; all other text
                // cells accept any input.
                if (grd.CurrentCell.OwningColumn.Name == COL_DATA_KETA
                || grd.CurrentCell.OwningColumn.Name == COL_DATA_SYOU
                || grd.CurrentCell.OwningColumn.Name == COL_DATA_START
                || grd.CurrentCell.OwningColumn.Name == COL_DATA_END
                || grd.CurrentCell.OwningColumn.Name == COL_DATA_STEP)
                {
                    tb.KeyPress += grdTableLayoutTextBox_KeyPress;
                }


            }
        }
        #endregion

        #region 編集終了時発生イベント

        //-----------------------------------------------------------
        // セルが編集後の処理
        //-----------------------------------------------------------
        private bool cellCommitting = false;
        /// <summary>
        /// Runs after a cell loses focus: it commits the pending edit, then rechecks only if the
        /// value differs from the one captured in `CellEnter`. The `cellCommitting` flag keeps the
        /// `CommitEdit` call from re-entering this block when the commit raises the event again.
        /// </summary>
        private void grdTableLayout_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grd = grdTableLayout;

            // エラーメッセージ表示のため
            if (grd.Rows.Count == 0)
            {
                // With no rows, or a stale row index, there is no cell to read.
                return;
            }
            if (grd.Rows.Count <= e.RowIndex)
            {
                return;
            }

            try
            {
                // 編集中の値を確定してからチェックする（Mono は確定前にこのイベントを発生させ、確定時にも再度発生させる）
                if (cellCommitting == false)
                {
                    // The flag is raised before the commit and lowered after it, so a nested call
                    // skips the commit and goes straight to the comparison.
                    cellCommitting = true;
                    grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    cellCommitting = false;
                }

                // エンターキーのタイミング等で呼ばれることもある。チェックを行って同じなら何もしない
                if (oldVle != grd[e.ColumnIndex, e.RowIndex].Value.ToString())
                {
                    // セルに検証完了イベント発生
                    S_cellValidatedCheck(e.RowIndex, e.ColumnIndex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1008" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //--
        //--  文字検証ペリファイ前（グリッド）
        //--
        private void grdTableLayout_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Runs before a value is accepted; only the step column is checked here.
            DataGridView grd = (DataGridView)sender;

            if (grd.Rows.Count == 0)
            {
                return;
            }
            if (grd.Rows.Count <= e.RowIndex)
            {
                return;
            }

            try
            {
                double keta;

                switch (grd.Columns[e.ColumnIndex].Name)
                {
                    #region 増減値
                    case COL_DATA_STEP:
                        // An empty step is allowed and skips the range check.
                        if(e.FormattedValue.ToString() != "")
                        {
                            keta = 0;
                            // Text that doesn't parse leaves `keta` at 0 and passes; "1000" parses
                            // above 999 and is rejected.
                            double.TryParse(e.FormattedValue.ToString(), out keta);
                            if(keta < -999 || keta > 999)
                            {
                                // Cancelling keeps focus in the cell until the value is corrected.
                                MessageBox.Show(ERROR_ZOUGEN_HANI, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                // イベントキャンセル
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;
                    #endregion
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1108" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //-----------------------------------------------------------
        // セルをクリックしたとき
        //-----------------------------------------------------------
        private void grdTableLayout_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the "…" button opens the item editor for that row; it needs a data type
            // first.
            DataGridView grd = (DataGridView)sender;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                // 張り紙（パターン）
                if (grd.Columns[e.ColumnIndex].Name == COL_DATA_BUTTON)
                {

                    // Without a type code there's nothing to edit against, so the editor isn't
                    // opened.
                    if (grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "")
                    {
                        MessageBox.Show(ERROR_DATATYPE_NOTINPUT, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The editor receives the raw list and returns the edited list in `Collection`
                    // on OK.
                    Fpattern frmPat = new Fpattern();

                    frmPat.Collection = grd[COL_DATA_PATTERN, e.RowIndex].Value.ToString();
                    // Type codes "1" and "2" turn on `imeMode` in the editor.
                    if (grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "1" || grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "2")
                    {
                        frmPat.imeMode = true;
                    }

                    frmPat.ShowDialog();
                    // The result stays in DialogResult and Collection; the window is released here.
                    frmPat.Dispose();

                    if (frmPat.DialogResult == DialogResult.OK)
                    {
                        grd[COL_DATA_PATTERN, e.RowIndex].Value = frmPat.Collection;
                        // The display copy joins the lines with commas: "A\r\nB\nC" becomes
                        // "A\nB\nC" after the first Replace, then "A,B,C"; normalising CRLF first
                        // keeps a stray "\r" out of the result.
                        grd[COL_DATA_PATTERN_DISPLAY, e.RowIndex].Value = frmPat.Collection.Replace("\r\n", "\n").Replace("\n", ",");

                        // エラーチェック
                        if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo, OutDef, OutDefSet, OutSetP, OutPattern, RetuChk, MaxChk, ref realErrorMessage))
                        {      // エラー無し
                            btnErrorCk.Visible = false;
                            lblMessage.Visible = false;
                        }
                        else
                        {
                            // ！ボタン表示
                            displayErrorMessage(realErrorMessage);
                            // On a failed check, the return skips the key recolouring below.
                            return;
                        }

                    }

                    // Also reached after Cancel in the editor, which only recolours.
                    S_displayAllPatternKeyColor();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1010" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }
        //--
        //--  グリッド　セルをダブルクリック
        //--
        private void grdTableLayout_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the item text opens the same editor as the "…" button, with the same
            // steps.
            DataGridView grd = (DataGridView)sender;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                // 張り紙（パターン）
                if (grd.Columns[e.ColumnIndex].Name == COL_DATA_PATTERN_DISPLAY)
                {
                    // The same type guard as in `grdTableLayout_CellClick`.
                    if (grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "")
                    {
                        MessageBox.Show(ERROR_DATATYPE_NOTINPUT, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    Fpattern frmPat = new Fpattern();

                    frmPat.Collection = grd[COL_DATA_PATTERN, e.RowIndex].Value.ToString();
                    if (grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "1" || grd[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "2")
                    {
                        frmPat.imeMode = true;
                    }

                    frmPat.ShowDialog();
                    // The result stays in DialogResult and Collection; the window is released here.
                    frmPat.Dispose();

                    if (frmPat.DialogResult == DialogResult.OK)
                    {
                        grd[COL_DATA_PATTERN, e.RowIndex].Value = frmPat.Collection;
                        // Same comma-joined display copy as in `grdTableLayout_CellClick`.
                        grd[COL_DATA_PATTERN_DISPLAY, e.RowIndex].Value = frmPat.Collection.Replace("\r\n", "\n").Replace("\n", ",");

                        // エラーチェック
                        if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo, OutDef, OutDefSet, OutSetP, OutPattern, RetuChk, MaxChk, ref realErrorMessage))
                        {      // エラー無し
                            btnErrorCk.Visible = false;
                            lblMessage.Visible = false;
                        }
                        else
                        {
                            // ！ボタン表示
                            displayErrorMessage(realErrorMessage);
                            return;
                        }
                    }
                    // Recolours keys after Cancel or a clean check; a failed check returns before
                    // this.
                    S_displayAllPatternKeyColor();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1011" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        //--
        //--  グリッド  カーソル
        //--
        private void grdTableLayout_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Captures the value on entry for the change test in `CellValidated`, then updates the
            // help label.
            DataGridView grd = grdTableLayout;

            try
            {
                // 張り紙入力値
                if (e.RowIndex < grd.RowCount && e.RowIndex < dtData.Rows.Count)
                {
                    // `Convert.ToString` turns a null or `DBNull` value into "", so an empty cell
                    // compares equal to "".
                    oldVle = Convert.ToString(grd[e.ColumnIndex, e.RowIndex].Value);
                    oldPatBool = plaCom.existPatternDefine(e.RowIndex, dtData);
                }
                else
                {
                    // For rows beyond the grid or the table, the captured state is reset.
                    oldVle = "";
                    oldPatBool = false;
                }



                // ヘルプメッセージ
                S_displayTyusyaku(e.RowIndex, e.ColumnIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1012" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }



        }
        #endregion

        #region 検証完了イベント 検証系
        //--
        //--  グリッド
        //--
        private void S_cellValidatedCheck(int row, int col)
        {
            // Rechecks after a real change in one of the editable columns: for units it enforces
            // date-only use and lets `plaCom.checkUnit` normalise the value, then recolours the
            // row's key cell and reruns the definition check.
            DataGridView grd = grdTableLayout;

            try
            {
                string type;
                int UnitInt;
                string UnitChk;
                switch (grd.Columns[col].Name)
                {
                    // The other columns of the grid fall through with no recheck.
                    case COL_DATA_PATTERN_DISPLAY:
                    case COL_DATA_PAT_KEY:
                    case COL_DATA_START:
                    case COL_DATA_END:
                    case COL_DATA_STEP:
                    case COL_DATA_UNIT:

                        // 単位チェック
                        if (grd.Columns[col].Name == COL_DATA_UNIT)
                        {
                            type = grd[COL_DATA_TYPE, row].Value.ToString();
                            int Type2 = plaCom.getKataValue(type);

                            // 日付以外に単位がある場合はエラー
                            if (grd[COL_DATA_UNIT, row].Value.ToString() != "" && Type2 != KATA_DATE)
                            {
                                // A unit on a non-date row is cleared, so the next test sees ""
                                // and skips normalisation.
                                MessageBox.Show("設定できません。\r\n単位の設定が行えるのは、日付型だけです。", "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                grd[COL_DATA_UNIT, row].Value = "";
                            }

                            // 入力された単位をチェック
                            if (grd[COL_DATA_UNIT, row].Value.ToString() != "" && Type2 == KATA_DATE)
                            {
                                // The raw type code must be an integer; if not, `int.Parse` throws
                                // and the catch below shows the exception text.
                                UnitInt = int.Parse(type);

                                // A non-empty result replaces the unit; an empty result keeps the
                                // value the user chose.
                                UnitChk = plaCom.checkUnit(UnitInt, grd[COL_DATA_UNIT, row].Value.ToString());
                 
                                // 変更した場合
                                if(UnitChk != "")
                                {
                                    grd[COL_DATA_UNIT, row].Value = UnitChk;
                                }

                            }
                        }

                        // パターンキー色表示
                        S_displayPatternKeyColor(row);

                        // エラーチェック
                        if (plaCom.defineCheckItem(grdTableLayout, dtData, ColNo, OutDef, OutDefSet, OutSetP, OutPattern, RetuChk, MaxChk, ref realErrorMessage))
                        {      // エラー無し
                            btnErrorCk.Visible = false;
                            lblMessage.Visible = false;

                        }
                        else
                        {
                            // ！ボタン表示
                            displayErrorMessage(realErrorMessage);
                        }

                        break;

                }


            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch shows only the exception text, with no
                // code.
                MessageBox.Show(ex.Message);
            }
        }

        //--
        //--  全PtnKey表示
        //--
        public void S_displayAllPatternKeyColor()
        {
            // Walks the grid rows; each one is mapped to its data row inside
            // `S_displayPatternKeyColor`.
            for (int i = 0; i < grdTableLayout.RowCount; i++)
            {
                S_displayPatternKeyColor(i);
            }
        }

        //--
        //--  PtnKey表示
        //--
        public void S_displayPatternKeyColor(int row)
        {
            DataGridView grd = grdTableLayout;
            try
            {
                // Converts the grid row to a data row before asking `plaCom.existPatternDefine`.
                int datarow = ColNo[row];

                bool chk = plaCom.existPatternDefine(datarow, dtData);

                if (chk)
                {
                    // Light green background on the key cell when the row has an item or range
                    // definition.
                    grd[COL_DATA_PAT_KEY, row].Style.BackColor = Color.FromArgb(207, 255, 110);
                }
                else
                {
                    // `Color.Empty` drops the override, so the cell falls back to the grid's
                    // default style.
                    grd[COL_DATA_PAT_KEY, row].Style.BackColor = Color.Empty;
                }

            }
            catch (Exception)
            {
                // 色表示に失敗しても処理は継続する
            }
        }

        #endregion

        //--
        //--  ヘルプ有無
        //--
        private void chkHelp_CheckedChanged(object sender, EventArgs e)
        {

            // The label's visibility follows the toggle; its text is still updated on each cell
            // entry.
            if (chkHelp.Checked == true)
            {
                lblHelp.Visible = true;

            }
            else
            {
                lblHelp.Visible = false;
            }

            // Keeps the toggle's colour in step with its state.
            S_displayHelpBtn();
        }

        //--
        //-- 項目画面を閉じる時、継続して作業実施の確認をする
        //--
        private void Fitem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes from OK or Cancel skip the check; any other close (title-bar X, Alt+F4) ends
            // a pending edit, compares with the snapshot, and may ask the user.
            try
            {
                // `btnOK_Click` and `btnCancel_Click` set this flag before calling `Close`.
                if(closeFlg == false)
                {
                    // 編集中のセルがあれば、ここで編集を確定させる
                    grdTableLayout.EndEdit();

                    // 変更されていればtrueが返る。
                    if(S_checkAfterBefore())
                    {
                        // 終了確認
                        Fitemck frm = new Fitemck();

                        // Closing the confirmation dialog without OK cancels this close and leaves
                        // the form open.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Mode 1 goes through the OK button handler, any other mode through
                            // Cancel; both set `closeFlg`, and OK also sets `DialogResult`, while
                            // `e.Cancel` stays false so the current close continues.
                            if(frm.Mode == 1)
                            { 
                                // OK時
                                btnOK.PerformClick();
                            }
                            else
                            { 
                                // cancel時        
                                btnCancel.PerformClick();
                            }

                        }
                        else
                        {
                            // 画面閉じ許可しない
                            e.Cancel = true;
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // On failure, this return skips saving `HelpVisible` below.
                MessageBox.Show(ERROR_MSG + "1014" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // ヘルプ表示有無を保持
            HelpVisible = chkHelp.Checked;
        }


        #region エラー表示ボタン押下
        /// <summary>
        /// Opens the error list as a modeless window owned by this form.
        /// </summary>
        private void btnErrorCk_Click(object sender, EventArgs e)
        {
            try
            {
                // While the window is open, a second click does nothing.
                if (frmErr.Visible == false)
                {
                    // A new instance each time, because a modeless form that has been closed is
                    // disposed and can't be shown again.
                    frmErr = new Ferr();
                    frmErr.errDataList = realErrorMessage;
                    // An owned form stays above this form and is closed together with it.
                    AddOwnedForm(frmErr);
                    frmErr.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ERROR_MSG + "1013" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }


        #endregion

        #endregion

        #region デザイナ
        /// <summary>
        /// Disposes the components container, which holds the image list and the context menu, then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: `EditOnEnter` starts editing as soon as a cell is entered, which is why
        /// `CellValidated` commits the edit first; the image list indices 2 and 4–6 are the ones
        /// drawn by `CellPainting`.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fitem));
            grdTableLayout = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            btnItemClear = new Button();
            imageList2 = new ImageList(components);
            menuStripClear = new ContextMenuStrip(components);
            tStripClear = new ToolStripMenuItem();
            lblHelp = new Label();
            chkHelp = new CheckBox();
            btnErrorCk = new Button();
            lblMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)grdTableLayout).BeginInit();
            menuStripClear.SuspendLayout();
            SuspendLayout();

            // grdTableLayout
            grdTableLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            grdTableLayout.ColumnHeadersDefaultCellStyle = headerCellStyle;
            grdTableLayout.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            grdTableLayout.DefaultCellStyle = defaultCellStyle;
            grdTableLayout.EditMode = DataGridViewEditMode.EditOnEnter;
            grdTableLayout.Location = new Point(10, 44);
            grdTableLayout.Name = "grdTableLayout";
            grdTableLayout.RowTemplate.Height = 21;
            grdTableLayout.ScrollBars = ScrollBars.Vertical;
            grdTableLayout.Size = new Size(849, 343);
            grdTableLayout.TabIndex = 24;
            grdTableLayout.TabStop = false;
            grdTableLayout.MouseDown += new MouseEventHandler(grdTableLayout_MouseDown);
            grdTableLayout.CellClick += new DataGridViewCellEventHandler(grdTableLayout_CellClick);
            grdTableLayout.CellDoubleClick += new DataGridViewCellEventHandler(grdTableLayout_CellDoubleClick);
            grdTableLayout.CellValidated += new DataGridViewCellEventHandler(grdTableLayout_CellValidated);
            grdTableLayout.CellPainting += new DataGridViewCellPaintingEventHandler(grdTableLayout_CellPainting);
            grdTableLayout.CellFormatting += new DataGridViewCellFormattingEventHandler(grdTableLayout_CellFormatting);
            grdTableLayout.CellValidating += new DataGridViewCellValidatingEventHandler(grdTableLayout_CellValidating);
            grdTableLayout.RowPostPaint += new DataGridViewRowPostPaintEventHandler(grdTableLayout_RowPostPaint);
            grdTableLayout.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(grdTableLayout_EditingControlShowing);
            grdTableLayout.CellEnter += new DataGridViewCellEventHandler(grdTableLayout_CellEnter);

            // btnOK
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(710, 395);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(73, 22);
            btnOK.TabIndex = 151;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(787, 395);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 22);
            btnCancel.TabIndex = 152;
            btnCancel.Text = "ｷｬﾝｾﾙ";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // btnItemClear
            btnItemClear.BackColor = SystemColors.Control;
            btnItemClear.ImageAlign = ContentAlignment.MiddleLeft;
            btnItemClear.ImageIndex = 0;
            btnItemClear.ImageList = imageList2;
            btnItemClear.Location = new Point(760, 17);
            btnItemClear.Name = "btnItemClear";
            btnItemClear.Size = new Size(82, 21);
            btnItemClear.TabIndex = 154;
            btnItemClear.Text = "全クリア　";
            btnItemClear.TextAlign = ContentAlignment.MiddleRight;
            btnItemClear.UseVisualStyleBackColor = false;
            btnItemClear.Click += new EventHandler(btnItemClear_Click);

            // imageList2
            imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            imageList2.TransparentColor = Color.Transparent;
            imageList2.Images.SetKeyName(0, "clear.ico");
            imageList2.Images.SetKeyName(1, "hani.ico");
            imageList2.Images.SetKeyName(2, "item.ico");
            imageList2.Images.SetKeyName(3, "ヘルプ.GIF");
            imageList2.Images.SetKeyName(4, "haniStart.ico");
            imageList2.Images.SetKeyName(5, "haniEnd.ico");
            imageList2.Images.SetKeyName(6, "plusMinus.ico");
            imageList2.Images.SetKeyName(7, "error4.ico");

            // menuStripClear
            menuStripClear.Items.AddRange(new ToolStripItem[] { tStripClear });
            menuStripClear.Name = "menuStripClear";
            menuStripClear.Size = new Size(144, 26);

            // tStripClear
            tStripClear.Image = (Image)resources.GetObject("tStripClear.Image");
            tStripClear.Name = "tStripClear";
            tStripClear.Size = new Size(143, 22);
            tStripClear.Text = "クリア（アイテム）";
            tStripClear.Click += new EventHandler(tStripClear_Click);

            // lblHelp
            lblHelp.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblHelp.Location = new Point(35, 4);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(689, 36);
            lblHelp.TabIndex = 157;
            lblHelp.Text = "ヘルプメッセージ";

            // chkHelp
            chkHelp.Appearance = Appearance.Button;
            chkHelp.AutoSize = true;
            chkHelp.Checked = true;
            chkHelp.CheckState = CheckState.Checked;
            chkHelp.ImageAlign = ContentAlignment.BottomRight;
            chkHelp.ImageIndex = 3;
            chkHelp.ImageList = imageList2;
            chkHelp.Location = new Point(10, 9);
            chkHelp.Name = "chkHelp";
            chkHelp.Size = new Size(22, 22);
            chkHelp.TabIndex = 158;
            chkHelp.UseVisualStyleBackColor = true;
            chkHelp.CheckedChanged += new EventHandler(chkHelp_CheckedChanged);

            // btnErrorCk
            btnErrorCk.BackColor = SystemColors.Control;
            btnErrorCk.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnErrorCk.ForeColor = Color.Olive;
            btnErrorCk.ImageAlign = ContentAlignment.BottomRight;
            btnErrorCk.ImageIndex = 7;
            btnErrorCk.ImageList = imageList2;
            btnErrorCk.Location = new Point(12, 395);
            btnErrorCk.Name = "btnErrorCk";
            btnErrorCk.Size = new Size(23, 23);
            btnErrorCk.TabIndex = 160;
            btnErrorCk.TabStop = false;
            btnErrorCk.TextAlign = ContentAlignment.MiddleRight;
            btnErrorCk.UseVisualStyleBackColor = false;
            btnErrorCk.Visible = false;
            btnErrorCk.Click += new EventHandler(btnErrorCk_Click);

            // lblMessage
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(39, 402);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(77, 12);
            lblMessage.TabIndex = 159;
            lblMessage.Text = "エラーメッセージ";

            // Fitem
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(868, 424);
            Controls.Add(btnErrorCk);
            Controls.Add(lblMessage);
            Controls.Add(chkHelp);
            Controls.Add(lblHelp);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(grdTableLayout);
            Controls.Add(btnItemClear);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Fitem";
            StartPosition = FormStartPosition.CenterParent;
            Text = "指定値設定画面";
            FormClosing += new FormClosingEventHandler(Fitem_FormClosing);
            Load += new EventHandler(Fitem_Load);
            ((System.ComponentModel.ISupportInitialize)grdTableLayout).EndInit();
            menuStripClear.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }

}
