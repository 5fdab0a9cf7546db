/*
 * Builds the main form's working state and the column-definition grid. The constructor runs
 * S_init, which resets fields and creates the DataTables (dtData, dtPat, dtRep, dtOpt and
 * helpers). It then binds dtData to grdTableLayout through hand-built columns and loads and
 * applies the saved options. The same COL_ constants serve as the DataTable column names and as
 * the grid columns' Name and DataPropertyName, so binding and every lookup by name depend on them
 * matching. S_setDefineJoho derives the read-only definition columns from each row, and
 * CellFormatting colours and decorates cells as they are drawn. Closing the form asks for
 * confirmation and saves the options.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace PlaData {
    public partial class Fmain : Form {

        /// <summary>
        /// Both are created once with the form, so every use inside this class shares the same
        /// instance.
        /// </summary>
        Fwait fWait = new Fwait();
        Ferr frmErr = new Ferr();

        /// <summary>
        /// Twenty-six single-letter strings in order: index 0 is "A" and index 25 is "Z".
        /// </summary>
        string[] keyHeadStr = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J",
                                             "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T",
                                             "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// Ten digit strings, where index n holds the digit n.
        /// </summary>
        string[] keyHeadNum = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
        /// <summary>
        /// Set by a field initializer, so it holds the moment the form was constructed and does not
        /// advance while the form stays open.
        /// </summary>
        DateTime NowDate = DateTime.Now;
        int PREV_MAX_COUNT = 100;

        string oldKata = "";
        string oldVle = "";

        /// <summary>
        /// Read once at construction from Path.GetInvalidFileNameChars, which returns the
        /// characters the current platform forbids in file names.
        /// </summary>
        char[] invalidChars = Path.GetInvalidFileNameChars();

        /// <summary>
        /// S_setDataTable replaces this instance with a new table that has a single string column
        /// "KEY".
        /// </summary>
        DataTable dtKeyCheck = new DataTable();

        /// <summary>
        /// The folder that holds the running executable, without a trailing file name.
        /// </summary>
        string appPath = Path.GetDirectoryName(Application.ExecutablePath);

        //エラーメッセージ
        List<errMsg> realErrorMessage = new List<errMsg>();

        //前データ用変数
        string prev = "";                       //前回出力データ「,」区切り
        /// <summary>
        /// Assigned through S_setPrevTableHead, which builds a fresh table on each call.
        /// </summary>
        DataTable dtPrev = new DataTable();     //プレビュー用テーブル

        /// <summary>
        /// Both arrays hold 14 entries that pair up by index: dateFormat uses .NET custom format
        /// codes (MM for month, mm for minute, HH for the 24-hour clock), and dateFormatDisplay
        /// shows the same layout to the user. S_setDefineJoho reads dateFormatDisplay[type - 20],
        /// so date type values have to stay within 20 to 33: 20 gives "YYYY年" and 33 gives
        /// "YYYYMMDDhhmmss".
        /// </summary>
        string[] dateFormat = new string[] { "yyyy年", "yyyy年MM月", "yyyy年MM月dd日", "yyyy年MM月dd日 HH時mm分", "yyyy年MM月dd日 HH時mm分ss秒",
                                             "yyyy", "yyyy/MM", "yyyy/MM/dd", "yyyy/MM/dd HH:mm", "yyyy/MM/dd HH:mm:ss", 
                                             "yyyyMM", "yyyyMMdd", "yyyyMMddHHmm", "yyyyMMddHHmmss" };
        string[] dateFormatDisplay = new string[] { "YYYY年", "YYYY年MM月", "YYYY年MM月DD日", "YYYY年MM月DD日 hh時mm分", "YYYY年MM月DD日 hh時mm分ss秒",
                                             "YYYY", "YYYY/MM", "YYYY/MM/DD", "YYYY/MM/DD hh:mm", "YYYY/MM/DD hh:mm:ss", 
                                             "YYYYMM", "YYYYMMDD", "YYYYMMDDhhmm", "YYYYMMDDhhmmss" };

        Color OptOnBackColor = Color.DimGray;
        Color OptOnForeColor = Color.White;
        Color PrevOnBackColor = Color.DimGray;
        Color PrevOnForeColor = Color.White;
        Color PatErrorColor = Color.Red;

        /// <summary>
        /// InitializeComponent has to run first, because S_init reads and changes controls that it
        /// creates.
        /// </summary>
        public Fmain() {
            InitializeComponent();
            S_init();
        }

        //初期処理
        private void S_init() {

            // Initial setup. The order matters: the tables must exist before dtData is bound, and
            // the grid columns must exist before they are sized or shown by name.
            sep1.Visible = false;
            btnConnect.Visible = false;
            btnDefineGet.Visible = false;
            btnInsert.Visible = false;

            S_setInitHensuu();
            // Creates a new dtData. The binding on the line after next must come after this call,
            // or the grid would be bound to whatever dtData held before.
            S_setDataTable();

            // With auto-generation off, the grid shows only the columns C_addGrid creates, and
            // each one finds its data through its DataPropertyName. Without this, binding would
            // also add a column for every DataTable column.
            grdTableLayout.AutoGenerateColumns = false;
            grdTableLayout.DataSource = dtData;
            S_setGridDisplay();
            // Runs after S_setGridDisplay because it indexes columns by names that only exist once
            // C_addGrid has added them. It also reads dtData rows, which are empty at this point.
            C_setGridDisplayVisible();

            //初期表示(前回設定値)
            S_getOptionData();
            // The saved settings are read first and then applied, before the display steps that
            // follow use them.
            S_setOptionData();
            S_setOutMode();
            S_displayOutMode();
            S_setHelpDisplay();
            S_setPrevColDisplay();
            S_setPrevModeDisplay();

            S_setModeDisplay();
        }

        //初期化処理
        private void S_setInitHensuu() {
            // Runs before S_getOptionData in S_init, so kugiriStr starts as a comma and kukuriStr
            // as a double quote until options are read. The labels, dialogs and line count are
            // cleared to their start state.
            this.Text = appName;
            kugiriStr = "," ; 
            kukuriStr = "\"";
            openFileDialog.FileName = "";
            saveFileDialog.Filter = "";
            lblHelp.Visible = false;
            lblHelp.Text = "";
            lblHelp.ForeColor = Color.DarkSlateGray;
            lblMessage.Text = "";
            lblMessage.ForeColor = Color.Black;
            txtLineCount.Text = "0";
            btnHaniMode.BackColor = SystemColors.Control;
        }

        //フォームを閉じる
        private void Fmain_FormClosing(object sender, FormClosingEventArgs e) {
            // Asks for confirmation before closing. Answering No sets e.Cancel so the form stays
            // open and the options are not saved. Yes saves the options through S_saveOptionData.
            // If that throws, the message below is shown, e.Cancel stays false and the form still
            // closes.
            try {
                DialogResult result = MessageBox.Show("プラデータを終了します。よろしいですか？", "終了",
                                        MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Information);

                if (result == DialogResult.No) {
                    //終了しない
                    e.Cancel = true;
                    // Returning here skips S_saveOptionData, so a cancelled close writes nothing.
                    return;
                }
                S_saveOptionData();
            } catch(Exception ex) {
                // "0001" is a fixed code placed in front of the exception text.
                MessageBox.Show("予期せぬエラーが発生しました。\r\n0001" + ex.Message);
            }
        }

        //データテーブルのフィールド設定
        private void S_setDataTable() {

            //一時テーブルレイアウト(非表示)
            dtDataTmp = new DataTable();
            // A hidden twin of dtData that holds only the editable values. Columns added without a
            // type default to string, while the key and not-null columns are bool and the type
            // column is int.
            dtDataTmp.Columns.Add(COL_DATA_KEY, typeof(bool));
            dtDataTmp.Columns.Add(COL_DATA_NOTNULL, typeof(bool));
            dtDataTmp.Columns.Add(COL_DATA_COLNM, typeof(string));
            dtDataTmp.Columns.Add(COL_DATA_TYPE, typeof(int));
            dtDataTmp.Columns.Add(COL_DATA_KETA);
            dtDataTmp.Columns.Add(COL_DATA_SYOU);
            dtDataTmp.Columns.Add(COL_DATA_BARA_KEY);
            dtDataTmp.Columns.Add(COL_DATA_START);
            dtDataTmp.Columns.Add(COL_DATA_END);
            dtDataTmp.Columns.Add(COL_DATA_STEP);
            dtDataTmp.Columns.Add("単位");
            dtDataTmp.Columns.Add(COL_DATA_PATTERN);

            //データテーブルレイアウト
            dtData = new DataTable();
            dtData.Columns.Add(COL_DATA_KEY, typeof(bool));            //キー
            dtData.Columns.Add(COL_DATA_NOTNULL, typeof(bool));        //NOTNULL
            dtData.Columns.Add(COL_DATA_COLNM, typeof(string));        //列名
            dtData.Columns.Add(COL_DATA_TYPE, typeof(int));            //型
            dtData.Columns.Add(COL_DATA_KETA);                         //桁
            dtData.Columns.Add(COL_DATA_SYOU);                         //小数桁
            dtData.Columns.Add("　");                                  //汎用ボタン
            dtData.Columns.Add(COL_DATA_DEFINE_COLNM);                 //定義列名
            dtData.Columns.Add(COL_DATA_DEFINE_TYPE);                  //定義型
            dtData.Columns.Add(COL_DATA_PAT_KEY);                      //仮キー
            dtData.Columns.Add(COL_DATA_START);                        //開始
            dtData.Columns.Add("～");                                  //～
            dtData.Columns.Add(COL_DATA_END);                          //終了
            dtData.Columns.Add(COL_DATA_STEP);                         //順次
            dtData.Columns.Add("単位");                                //単位
            dtData.Columns.Add(COL_DATA_PATTERN);                      //パターン
            dtData.Columns.Add(COL_DATA_PATTERN_DISPLAY);              //パターン表示用
            dtData.Columns.Add(" ");                                   //パターン設定
            dtData.Columns.Add(COL_DATA_DEFINE);                       //定義
            dtData.Columns.Add(COL_DATA_COLNO);                        //列番号

            //パターン管理用テーブルレイアウト(非表示)
            dtPat = new DataTable();
            // Holds per-column pattern values keyed by column number. It matches dtRep's layout
            // except for the extra COL_PAT_FLG column.
            dtPat.Columns.Add(COL_PAT_COLNO);                          //列番号
            dtPat.Columns.Add(COL_PAT_KOTEI_VLE);                      //固定値(固定値, 時刻)
            dtPat.Columns.Add(COL_PAT_RESENT_VLE);                     //現在値　日付)
            dtPat.Columns.Add(COL_PAT_FIRST_VLE);                      //初期値(連番, 乱数)
            dtPat.Columns.Add(COL_PAT_LAST_VLE);                       //終了値(連番, 乱数)
            dtPat.Columns.Add(COL_PAT_STEP);                           //増分(連番)
            dtPat.Columns.Add("単位");                                 //単位(日付)
            dtPat.Columns.Add(COL_PAT_PATTERN);                        //パターン区分
            dtPat.Columns.Add(COL_PAT_FLG);                            //処理済フラグ

            //置換用テーブルレイアウト(非表示)
            dtRep = new DataTable();
            // Has the same first eight columns as dtPat, with no flag column.
            dtRep.Columns.Add(COL_PAT_COLNO);                          //列番号
            dtRep.Columns.Add(COL_PAT_KOTEI_VLE);                      //固定値(固定値, 時刻)
            dtRep.Columns.Add(COL_PAT_RESENT_VLE);                     //現在値　日付)
            dtRep.Columns.Add(COL_PAT_FIRST_VLE);                      //初期値(連番, 乱数)
            dtRep.Columns.Add(COL_PAT_LAST_VLE);                       //終了値(連番, 乱数)
            dtRep.Columns.Add(COL_PAT_STEP);                           //増分(連番)
            dtRep.Columns.Add("単位");                                 //単位(日付)
            dtRep.Columns.Add(COL_PAT_PATTERN);                        //パターン区分

            //オプションファイルレイアウト(非表示)
            dtOpt = new DataTable();
            // Twelve string columns, one per saved option, numbered 1 to 9 and a to c in the
            // comments.
            dtOpt.Columns.Add(COL_OPT_HEAD);                            //1項目見出し
            dtOpt.Columns.Add(COL_OPT_KUGIRI);                          //2.区切り文字
            dtOpt.Columns.Add(COL_OPT_KUKURI);                          //3.括り文字
            dtOpt.Columns.Add(COL_OPT_KAIGYOU);                         //4.改行コード
            dtOpt.Columns.Add(COL_OPT_RETU);                            //5.桁数・属性チェック
            dtOpt.Columns.Add(COL_OPT_MAX);                             //6.最大件数チェック
            dtOpt.Columns.Add(COL_OPT_RANDOM);                          //7.乱数使用
            dtOpt.Columns.Add(COL_OPT_FILE);                            //8.ファイル保存名
            dtOpt.Columns.Add(COL_OPT_OUTMODE);                         //9.出力モード(新規/追加)
            dtOpt.Columns.Add(COL_OPT_HELP);                            //a.ヘルプ表示
            dtOpt.Columns.Add(COL_OPT_PREV);                            //b.プレビュー列
            dtOpt.Columns.Add(COL_OPT_PREVMODE);                        //c.プレビューモード(フォームZoomMode)

            //キーの重複チェック用テーブル
            dtKeyCheck = new DataTable();
            // The only column is a string column named "KEY".
            dtKeyCheck.Columns.Add("KEY");

        }

        //プレビュー用のカラム設定用
        private void S_setPrevTableHead(ref DataTable dt) {
            // Because dt is passed by ref, the caller's variable is replaced by a new table, and
            // any table it held before is dropped. Each dtData row becomes one column, up to 100.
            // For example, 120 rows give columns 0 to 99 and set columnMaxFlg to true. Exactly 100
            // rows end the loop normally, and the flag stays false.
            dt = new DataTable();
            columnMaxFlg = false;
            for (int i = 0; i < dtData.Rows.Count; i++) {
                if (i >= 100) {
                    columnMaxFlg = true;
                    break;
                }
                string colname = "";
                // An empty column name becomes spaces, one more for each column, so that DataTable
                // neither gives the column a default name of its own nor finds two blank names the
                // same. Two columns with the same name would make Columns.Add throw.
                if (dtData.Rows[i][COL_DATA_COLNM].ToString() == "") {
                    // For example, blank names on rows 0 and 2 become one space and three spaces.
                    colname = new string(' ', i + 1);
                } else {
                    colname = dtData.Rows[i][COL_DATA_COLNM].ToString();
                }
                dt.Columns.Add(colname);
            }
        }
        
        //表示：定義情報
        private void S_setDefineJoho() {
            // Fills each row's read-only definition columns from its editable values. kata selects
            // the kind: 1 is text, 2 is numeric, 3 is date, and any other value leaves the type
            // text empty.
            string wkStr;

            for (int i = 0; i < dtData.Rows.Count; i++) {
                dtData.Rows[i][COL_DATA_DEFINE_COLNM] = dtData.Rows[i][COL_DATA_COLNM].ToString();

                int kata = plaCom.getKataValue(dtData.Rows[i][COL_DATA_TYPE].ToString()); //(1.文字 2.数値 3.日付)
                int mx = plaCom.getHanzen(kata, dtData.Rows[i][COL_DATA_TYPE].ToString());
                wkStr = "";
                switch (kata) {
                    case 1:
                        //文字の場合
                        if (mx == 1) {
                            // mx picks the prefix for text columns. With KETA "10", mx 1 gives
                            // "半(10)", mx 2 gives "全(10)" and any other value gives "混(10)".
                            wkStr = "半(" + dtData.Rows[i][COL_DATA_KETA].ToString() + ")";
                        } else if (mx == 2) {
                            wkStr = "全(" + dtData.Rows[i][COL_DATA_KETA].ToString() + ")";
                        } else {
                            wkStr = "混(" + dtData.Rows[i][COL_DATA_KETA].ToString() + ")";
                        }
                        break;
                    case 2:
                        //数値の場合
                        bool zero = C_getZeroSuppress(dtData.Rows[i][COL_DATA_TYPE].ToString());
                        // Each part appears only when its cell is non-empty. KETA "5" with SYOU
                        // "2" gives "数(5,2)", both empty give "数()", and a zero-suppress type
                        // appends "ゼロ埋め", as in "数(5,2)ゼロ埋め".
                        wkStr = "数(";
                        if (dtData.Rows[i][COL_DATA_KETA].ToString() != "") {
                            wkStr += dtData.Rows[i][COL_DATA_KETA].ToString();
                        }
                        if (dtData.Rows[i][COL_DATA_SYOU].ToString() != "") {
                            wkStr += "," + dtData.Rows[i][COL_DATA_SYOU].ToString();
                        }
                        wkStr += ")";
                        if (zero) {
                            wkStr += "ゼロ埋め";
                        }
                        break;
                    case 3:
                        //日付の場合
                        if (dtData.Rows[i][COL_DATA_TYPE].ToString() != "") {
                            // int.Parse throws on text that is not a number. For example, a type
                            // value of 27 selects index 7, "YYYY/MM/DD".
                            int num = int.Parse(dtData.Rows[i][COL_DATA_TYPE].ToString());
                            wkStr = dateFormatDisplay[num - 20].ToString();
                        }
                        break;
                }
                
                dtData.Rows[i][COL_DATA_DEFINE_TYPE] = wkStr;

                //パターン表示用データを改行なしデータに変更する
                if (dtData.Rows[i][COL_DATA_PATTERN].ToString() != "") {
                    // The check reads the pattern column, but the rewrite works on the display
                    // column's own text. Each CRLF pair becomes a comma, so "a\r\nb" shows as
                    // "a,b"; a lone "\n" is left as it is.
                    dtData.Rows[i][COL_DATA_PATTERN_DISPLAY] = dtData.Rows[i][COL_DATA_PATTERN_DISPLAY].ToString().Replace("\r\n", ",");
                }

                //定義情報列(詳細)
                dtData.Rows[i][COL_DATA_DEFINE] = plaCom.getPatternDefine(i, dtData);
                // plaCom.getPatternDefine receives the row index and the whole table. The "～" cell
                // is set on every row so the separator column between start and end shows a tilde.
                dtData.Rows[i]["～"] = "～";

            }
        }

        //グリッドの表示設定
        private void S_setGridDisplay() {
            // C_addGrid must come first. A column name that is not in the grid makes the string
            // indexer return null, and the property access that follows would then throw.
            DataGridView grdTable = grdTableLayout;
            C_addGrid();

            // Only the single-line copy in COL_DATA_PATTERN_DISPLAY is shown to the user.
            grdTable.Columns[COL_DATA_PATTERN].Visible = false;

            grdTable.Columns[COL_DATA_KEY].Width = 50;
            grdTable.Columns[COL_DATA_NOTNULL].Width = 50;
            grdTable.Columns[COL_DATA_COLNM].Width = 248;
            grdTable.Columns[COL_DATA_TYPE].Width = 255;
            grdTable.Columns[COL_DATA_KETA].Width = 65;
            grdTable.Columns[COL_DATA_SYOU].Width = 65;
            grdTable.Columns["　"].Width = 26;
            grdTable.Columns[COL_DATA_DEFINE_COLNM].Width = 130;
            grdTable.Columns[COL_DATA_DEFINE_TYPE].Width = 175;
            grdTable.Columns[COL_DATA_PAT_KEY].Width = 65;
            grdTable.Columns[COL_DATA_START].Width = 121;
            grdTable.Columns[COL_DATA_END].Width = 121;
            grdTable.Columns[COL_DATA_STEP].Width = 40;
            grdTable.Columns["単位"].Width = 45;
            grdTable.Columns[COL_DATA_PATTERN_DISPLAY].Width = 303;
            grdTable.Columns[" "].Width = 24;
            grdTable.Columns[COL_DATA_DEFINE].Width = 120;

            // Turning sorting off keeps the grid's row order the same as dtData's row order, so a
            // grid row index and a dtData row index point to the same row.
            for (int i = 0; i < grdTable.Columns.Count; i++) {
                grdTable.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                grdTable.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; 
            }
            grdTable.Columns[COL_DATA_KETA].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
            grdTable.Columns[COL_DATA_SYOU].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
            grdTable.Columns["　"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; 
            grdTable.Columns[COL_DATA_START].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
            grdTable.Columns[COL_DATA_END].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
            grdTable.Columns[COL_DATA_STEP].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 

            // These columns are filled by code (S_setDefineJoho and CellFormatting), not typed by
            // the user.
            grdTable.Columns["　"].ReadOnly = true;
            grdTable.Columns[COL_DATA_DEFINE_COLNM].ReadOnly = true;
            grdTable.Columns[COL_DATA_DEFINE_TYPE].ReadOnly = true;
            grdTable.Columns[COL_DATA_PATTERN_DISPLAY].ReadOnly = true;
            grdTable.Columns[COL_DATA_DEFINE].ReadOnly = true;

            grdTable.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing; 
            grdTable.AllowUserToResizeColumns = false;
            grdTable.AllowUserToResizeRows = false;

        }

        /// <summary>
        /// The order of Add calls sets the on-screen column order. C_setKataComboBox and
        /// C_setUnitComboBox add their combo columns straight to grdTableLayout, so they land
        /// fourth and after the step column. Each column's Name, DataPropertyName and HeaderText
        /// use the same DataTable column name.
        /// </summary>
        private void C_addGrid() {
            DataGridView grdTable = grdTableLayout;

            //キー
            DataGridViewCheckBoxColumn checkbox = new DataGridViewCheckBoxColumn();
            checkbox.DataPropertyName = COL_DATA_KEY;
            checkbox.Name = COL_DATA_KEY;
            checkbox.HeaderText = COL_DATA_KEY;
            grdTable.Columns.Add(checkbox);

            //NOTNULL
            DataGridViewCheckBoxColumn checkbox2 = new DataGridViewCheckBoxColumn();
            checkbox2.DataPropertyName = COL_DATA_NOTNULL;
            checkbox2.Name = COL_DATA_NOTNULL;
            checkbox2.HeaderText = COL_DATA_NOTNULL;
            grdTable.Columns.Add(checkbox2);

            //列名(日本語)
            DataGridViewTextBoxColumn textColName = new DataGridViewTextBoxColumn();
            textColName.DataPropertyName = COL_DATA_COLNM;
            textColName.Name = COL_DATA_COLNM;
            textColName.HeaderText = COL_DATA_COLNM;
            grdTable.Columns.Add(textColName);

            //変換型(コンボボックス)
            C_setKataComboBox();

            //桁数
            DataGridViewTextBoxColumn textKeta = new DataGridViewTextBoxColumn();
            textKeta.DataPropertyName = COL_DATA_KETA;
            textKeta.Name = COL_DATA_KETA;
            textKeta.HeaderText = COL_DATA_KETA;
            grdTable.Columns.Add(textKeta);

            //小数桁数
            DataGridViewTextBoxColumn textSyou = new DataGridViewTextBoxColumn();
            textSyou.DataPropertyName = COL_DATA_SYOU;
            textSyou.Name = COL_DATA_SYOU;
            textSyou.HeaderText = COL_DATA_SYOU;
            grdTable.Columns.Add(textSyou);

            //定義修正ボタン
            DataGridViewImageColumn buttonTeigi = new DataGridViewImageColumn();
            // An image column bound to a string column. grdTableLayout_CellFormatting replaces its
            // value with an icon.
            buttonTeigi.DataPropertyName = "　";
            buttonTeigi.Name = "　";
            buttonTeigi.HeaderText = "　";
            grdTable.Columns.Add(buttonTeigi);

            //ヘッダ欄（（プログラムが管理しているので、修正不可））

            //定義列名
            DataGridViewTextBoxColumn teigiColName = new DataGridViewTextBoxColumn();
            teigiColName.DataPropertyName = COL_DATA_DEFINE_COLNM;
            teigiColName.Name = COL_DATA_DEFINE_COLNM;
            teigiColName.HeaderText = COL_DATA_DEFINE_COLNM;
            grdTable.Columns.Add(teigiColName);

            //定義型
            DataGridViewTextBoxColumn teigiKata = new DataGridViewTextBoxColumn();
            teigiKata.DataPropertyName = COL_DATA_DEFINE_TYPE;
            teigiKata.Name = COL_DATA_DEFINE_TYPE;
            teigiKata.HeaderText = COL_DATA_DEFINE_TYPE;
            grdTable.Columns.Add(teigiKata);

            //パターンキー
            DataGridViewCheckBoxColumn checkboxPatKey = new DataGridViewCheckBoxColumn();
            // Each new cell in this column is a clone of the plaCheckCell template rather than a
            // standard check-box cell.
            checkboxPatKey.CellTemplate = new plaCheckCell();
            checkboxPatKey.DataPropertyName = COL_DATA_PAT_KEY;
            checkboxPatKey.Name = COL_DATA_PAT_KEY;
            checkboxPatKey.HeaderText = COL_DATA_PAT_KEY;
            grdTable.Columns.Add(checkboxPatKey);

            //初期値(開始)
            DataGridViewTextBoxColumn textFirst = new DataGridViewTextBoxColumn();
            textFirst.DataPropertyName = COL_DATA_START;
            textFirst.Name = COL_DATA_START;
            textFirst.HeaderText = COL_DATA_START;
            grdTable.Columns.Add(textFirst);

            //～
            DataGridViewTextBoxColumn textKara = new DataGridViewTextBoxColumn();
            textKara.DataPropertyName = "～";
            textKara.Name = "～";
            textKara.HeaderText = "～";
            grdTable.Columns.Add(textKara);

            //最終値(終了)
            DataGridViewTextBoxColumn textLast = new DataGridViewTextBoxColumn();
            textLast.DataPropertyName = COL_DATA_END;
            textLast.Name = COL_DATA_END;
            textLast.HeaderText = COL_DATA_END;
            grdTable.Columns.Add(textLast);

            //増分
            DataGridViewTextBoxColumn textSTEP = new DataGridViewTextBoxColumn();
            textSTEP.DataPropertyName = COL_DATA_STEP;
            textSTEP.Name = COL_DATA_STEP;
            textSTEP.HeaderText = COL_DATA_STEP;
            grdTable.Columns.Add(textSTEP);

            //単位(コンボボックス)
            C_setUnitComboBox();

            //パターン（備考）
            //メモ：表示時にチェック、ただし非表示
            DataGridViewTextBoxColumn textPattern = new DataGridViewTextBoxColumn();
            textPattern.DataPropertyName = COL_DATA_PATTERN;
            textPattern.Name = COL_DATA_PATTERN;
            textPattern.HeaderText = COL_DATA_PATTERN;
            grdTable.Columns.Add(textPattern);

            //パターン表示用(表示のみ)
            DataGridViewTextBoxColumn textPatternDis = new DataGridViewTextBoxColumn();
            textPatternDis.DataPropertyName = COL_DATA_PATTERN_DISPLAY;
            textPatternDis.Name = COL_DATA_PATTERN_DISPLAY;
            textPatternDis.HeaderText = COL_DATA_PATTERN_DISPLAY;
            grdTable.Columns.Add(textPatternDis);

            //パターン入力ボタン
            DataGridViewButtonColumn buttonPatternDis = new DataGridViewButtonColumn();
            // UseColumnTextForButtonValue makes every cell show "…" whatever value is bound to it.
            buttonPatternDis.DataPropertyName = " ";
            buttonPatternDis.Name = " ";
            buttonPatternDis.UseColumnTextForButtonValue = true;
            buttonPatternDis.Text = "…";
            grdTable.Columns.Add(buttonPatternDis);

            //パターン定義情報
            DataGridViewTextBoxColumn textPatternInfo = new DataGridViewTextBoxColumn();
            textPatternInfo.DataPropertyName = COL_DATA_DEFINE;
            textPatternInfo.Name = COL_DATA_DEFINE;
            textPatternInfo.HeaderText = COL_DATA_DEFINE;
            grdTable.Columns.Add(textPatternInfo);

            //列番号
            DataGridViewTextBoxColumn textColNo = new DataGridViewTextBoxColumn();
            // Added last and hidden by C_setGridDisplayVisible.
            textColNo.DataPropertyName = COL_DATA_COLNO;
            textColNo.Name = COL_DATA_COLNO;
            textColNo.HeaderText = COL_DATA_COLNO;
            grdTable.Columns.Add(textColNo);

        }

        /// <summary>
        /// Resets the base visibility and then shows the pattern-key and definition columns only if
        /// at least one row has a pattern definition. The loop stops at the first row that has one,
        /// and an empty dtData leaves both columns hidden.
        /// </summary>
        private void C_setGridDisplayVisible() {
            DataGridView grdTable = grdTableLayout;
            bool definePatExistFlg = false;
            grdTable.Columns[COL_DATA_KEY].Visible = true;                 //キー
            grdTable.Columns[COL_DATA_NOTNULL].Visible = true;             //not null
            grdTable.Columns[COL_DATA_COLNM].Visible = true;               //列名(日本語)
            grdTable.Columns[COL_DATA_TYPE].Visible = true;                //変換型(列名(英語)・型・桁数・小数桁数)
            grdTable.Columns[COL_DATA_KETA].Visible = true;                //桁数
            grdTable.Columns[COL_DATA_SYOU].Visible = true;                //小数桁数
            grdTable.Columns["　"].Visible = false;                     //定義修正ボタン
            grdTable.Columns[COL_DATA_DEFINE_COLNM].Visible = false;       //定義列名
            grdTable.Columns[COL_DATA_DEFINE_TYPE].Visible = false;        //定義型
            grdTable.Columns[COL_DATA_START].Visible = false;              //始期
            grdTable.Columns["～"].Visible = false;                     //～
            grdTable.Columns[COL_DATA_END].Visible = false;                //満期
            grdTable.Columns[COL_DATA_STEP].Visible = false;               //増分
            grdTable.Columns["単位"].Visible = false;                   //単位
            grdTable.Columns[COL_DATA_PATTERN_DISPLAY].Visible = false;    //パターン表示用
            grdTable.Columns[" "].Visible = false;                   //パターン定義ボタン
            grdTable.Columns[COL_DATA_COLNO].Visible = false;              //列No

            //パターン定義情報エリア(すべて非表示なら、まとめて非表示)
            for (int i = 0; i < dtData.Rows.Count; i++) {
                // Narrowing the four columns frees (248-113)+(255-230)+(65-50)+(65-55) = 185
                // pixels. That equals the pattern-key width of 65 plus the definition width of
                // 120, so the total grid width stays the same.
                if (plaCom.existPatternDefine(i, dtData)) {
                    definePatExistFlg = true;
                    break;
                }
            }
            if (definePatExistFlg) { 
                grdTable.Columns[COL_DATA_PAT_KEY].Visible = true;
                grdTable.Columns[COL_DATA_DEFINE].Visible = true;

                grdTable.Columns[COL_DATA_COLNM].Width = 113;
                grdTable.Columns[COL_DATA_TYPE].Width = 230;
                grdTable.Columns[COL_DATA_KETA].Width = 50;
                grdTable.Columns[COL_DATA_SYOU].Width = 55;
                grdTable.Columns[COL_DATA_PAT_KEY].Width = 65;
                plaCom.displayAllPatternKeyColor(grdTableLayout, dtData);

            } else {
                grdTable.Columns[COL_DATA_PAT_KEY].Visible = false;
                grdTable.Columns[COL_DATA_DEFINE].Visible = false;

                // These are the same widths S_setGridDisplay sets, so hiding the pattern columns
                // brings back the initial layout.
                grdTable.Columns[COL_DATA_COLNM].Width = 248;
                grdTable.Columns[COL_DATA_TYPE].Width = 255;
                grdTable.Columns[COL_DATA_KETA].Width = 65;
                grdTable.Columns[COL_DATA_SYOU].Width = 65;
                grdTable.Columns[COL_DATA_PAT_KEY].Width = 65;
            }



        }

        private void C_setGridPrevDisplay() {
            // Applies only to the columns gPrev has when this runs, so it has to be called after
            // the preview columns are set; columns added later keep their defaults. A new font
            // object is created for each column.
            DataGridView grdTable = gPrev;

            //罫線
            grdTable.RowHeadersVisible = false;
            grdTable.AllowUserToAddRows = false;

            //全ての列の共通設定
            for (int i = 0; i < grdTable.Columns.Count; i++) {
                grdTable.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                grdTable.Columns[i].ReadOnly = true;
                grdTable.Columns[i].DefaultCellStyle.Font = new Font("ＭＳ ゴシック", 9);
            }
            grdTable.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdTable.AllowUserToResizeColumns = true;
            grdTable.AllowUserToResizeRows = false;

        }

        //行番号の表示
        private void grdTableLayout_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            // Draws a 1-based row number, right-aligned, in the row header, inset by 2 pixels on
            // each side. It uses the grid's font and colour when the row style sets none, and does
            // nothing while row headers are hidden.
            try {
                DataGridView dgv = (DataGridView)sender;

                if (dgv.RowHeadersVisible) {
                    Rectangle rectangle = new Rectangle(
                        e.RowBounds.Left,
                        e.RowBounds.Top,
                        dgv.RowHeadersWidth,
                        e.RowBounds.Height);
                    rectangle.Inflate(-2, -2);
                    TextRenderer.DrawText(e.Graphics,
                        (e.RowIndex + 1).ToString(),
                        e.InheritedRowStyle.Font ?? dgv.Font,
                        rectangle,
                        e.InheritedRowStyle.ForeColor.IsEmpty ? dgv.ForeColor : e.InheritedRowStyle.ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            } catch(Exception ex) {
                MessageBox.Show("予期せぬエラーが発生しました。R001\r\n" + ex.Message);
            }
        }

        //変換型 コンボボックス作成
        private void C_setKataComboBox() {
            // kataTable is passed to plaCom.setKataTable and replaced by what it returns. The
            // combo stores "Value" in COL_DATA_TYPE and shows "Display".
            kataTable = plaCom.setKataTable(kataTable);
            DataGridViewComboBoxColumn kataCombo = new DataGridViewComboBoxColumn();
            kataCombo.CellTemplate = new plaComboCell();
            kataCombo.DataPropertyName = COL_DATA_TYPE;
            kataCombo.DataSource = kataTable;
            kataCombo.ValueMember = "Value";
            kataCombo.DisplayMember = "Display";
            kataCombo.Name = COL_DATA_TYPE;
            kataCombo.HeaderText = COL_DATA_TYPE;

            //変換型列に設定
            grdTableLayout.Columns.Add(kataCombo);
        }

        //単位 コンボボックス作成
        private void C_setUnitComboBox() {
            // unitTable is rebuilt on every call. The blank entry maps to "", so an empty 単位 cell
            // matches an item. The other values are the strings "1" to "4", which fits dtData's
            // untyped 単位 column, whose values are strings.
            unitTable = new DataTable("unitTable");
            unitTable.Columns.Add("Display", typeof(string));
            unitTable.Columns.Add("Value", typeof(string));

            unitTable.Rows.Add(new object[] { " ", "" });
            unitTable.Rows.Add(new object[] { "年", "1" });
            unitTable.Rows.Add(new object[] { "月", "2" });
            unitTable.Rows.Add(new object[] { "日", "3" });
            unitTable.Rows.Add(new object[] { "時", "4" });
            DataGridViewComboBoxColumn unitCombo = new DataGridViewComboBoxColumn();
            unitCombo.CellTemplate = new plaComboCell();
            unitCombo.DataPropertyName = "単位";
            unitCombo.DataSource = unitTable;
            unitCombo.ValueMember = "Value";
            unitCombo.DisplayMember = "Display";
            unitCombo.Name = "単位";
            unitCombo.HeaderText = "単位";

            //単位列に設定
            grdTableLayout.Columns.Add(unitCombo);
        }

        //テーブルレイアウトの書式設定
        private void grdTableLayout_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Runs each time a cell is drawn, so every rule here is applied again for each paint.
            DataGridView dgv = (DataGridView)sender;
            try {
                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_TYPE || 
                    dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE_TYPE) {
                    // A new or blank row holds DBNull rather than an int, so it gets no colour.
                    // For a cell holding an int, kata 1 is LavenderBlush, 2 is AliceBlue and 3 is
                    // LemonChiffon, and both type columns of that row share the colour.
                    if (dgv[COL_DATA_TYPE, e.RowIndex].Value is int) {
                        int kata = plaCom.getKataValue(dgv[COL_DATA_TYPE, e.RowIndex].Value.ToString());
                        if (kata == 1) {
                            e.CellStyle.BackColor = Color.LavenderBlush;
                        } else if (kata == 2) {
                            e.CellStyle.BackColor = Color.AliceBlue;
                        } else if (kata == 3) {
                            e.CellStyle.BackColor = Color.LemonChiffon;
                        }
                    }
                }
                if (dgv.Columns[e.ColumnIndex].Name == "　") {
                    e.CellStyle.BackColor = Color.DarkSlateBlue;
                }
                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE_COLNM ||
                    dgv.Columns[e.ColumnIndex].Name == COL_DATA_PATTERN_DISPLAY) {
                    e.CellStyle.BackColor = Color.WhiteSmoke;
                }

                // The icon follows the row's key check box: imageList1 index 1 when it is ticked,
                // otherwise index 2. Setting FormattingApplied makes the grid draw this image
                // instead of the bound string.
                if (dgv.Columns[e.ColumnIndex].Name == "　") {
                    if (dgv[COL_DATA_KEY, e.RowIndex].Value != null && dgv[COL_DATA_KEY, e.RowIndex].Value.ToString() == "True") {
                        e.Value = imageList1.Images[1];
                        e.FormattingApplied = true;
                    } else {
                        e.Value = imageList1.Images[2];
                        e.FormattingApplied = true;
                    }
                }

                //必須項目ならば、太字に設定
                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE_COLNM ) {
                    // bool.ToString gives "True", so a ticked not-null box turns this row's
                    // definition name bold.
                    if (dgv[COL_DATA_NOTNULL, e.RowIndex].Value != null && 
                        dgv[COL_DATA_NOTNULL, e.RowIndex].Value.ToString() == "True") { 
                    e.CellStyle.Font = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
                    }  
                }
                // Sets the definition type column to a plain font of the same face and size.
                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE_TYPE) {
                    e.CellStyle.Font = new Font("ＭＳ ゴシック", 9);
                }

                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE) {
                    e.CellStyle.BackColor = Color.WhiteSmoke;
                }

            } catch(Exception ex) {
                MessageBox.Show("予期せぬエラーが発生しました。C001\r\n" + ex.Message);
            }            
        }


    }
}
