/*
 * Declares the state and fixed values for the main form of this namespace. It holds named
 * constants for the two output modes, for the column names of the definition grid, the option
 * settings and the pattern table, and for the type and width codes. It also holds the message
 * texts shown to the user, the WinForms control fields, and the fields that keep working state
 * between calls. Dispose releases the components container before the base Form tears itself down.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Microsoft.VisualBasic;

namespace PlaData
{
    public partial class Fmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Application title with its version number, kept as a const so every use shares one
        /// literal.
        /// </summary>
        private const string appName = "プラデータ 4.1";
        /// <summary>
        /// Holds only a bare file name with no folder, so the folder it resolves against depends on
        /// how a path is built from it when it is used.
        /// </summary>
        private const string OptionFileName = "Option.ini";

        //出力モードの定義
        private const Int32 OUT_MODE_TANJUNOUT = 0;         //単純出力モード
        /// <summary>
        /// The two output modes are the distinct integers 0 and 1, and the outMode field starts at
        /// OUT_MODE_TANJUNOUT.
        /// </summary>
        private const Int32 OUT_MODE_PATTERNOUT = 1;        //パターン出力

        //指定値の定義
        private const Int32 ITEM_YUUKOU = 0;                //指定値＝有効
        /// <summary>
        /// The two settings for the specified value are 0 and 1, the same numbers as the output
        /// modes, so the compiler gives no warning if a value of one kind is compared with the
        /// other.
        /// </summary>
        private const Int32 ITEM_MUKOU = 1;                 //指定値＝無効

        //グリッドのカラム名の定義
        private const string COL_DATA_KEY = "Key";
        /// <summary>
        /// Grid column names are plain strings, so each must stay unique within its table and must
        /// match exactly wherever a column is looked up by name.
        /// </summary>
        private const string COL_DATA_NOTNULL = "NotNull";
        private const string COL_DATA_COLNM = "列名";
        private const string COL_DATA_TYPE = "データタイプ";
        private const string COL_DATA_KETA = "桁数";
        private const string COL_DATA_SYOU = "小数部";
        /// <summary>
        /// This value is one full-width space, while COL_DATA_BUTTON is one half-width space; the
        /// two names differ only in the width of that space, so making them the same would give two
        /// columns the same name.
        /// </summary>
        private const string COL_DATA_DEFINE_KEY = "　";
        /// <summary>
        /// This name differs from COL_DATA_COLNM only by the spaces around it, which keeps the two
        /// column names distinct.
        /// </summary>
        private const string COL_DATA_DEFINE_COLNM = " 列名 ";
        private const string COL_DATA_DEFINE_TYPE = "データタイプ (桁数)";
        /// <summary>
        /// Written in half-width katakana, so it is a different string from a full-width spelling
        /// of the same word; COL_DATA_PAT_KEY mixes half-width katakana with Latin letters.
        /// </summary>
        private const string COL_DATA_BARA_KEY = "ﾊﾟﾀｰﾝｷｰ";
        private const string COL_DATA_START = "開始値";
        private const string COL_DATA_FROMTO = "～";
        private const string COL_DATA_END = "終了値";
        private const string COL_DATA_STEP = "増減";
        /// <summary>
        /// Same text as COL_PAT_UNIT; the two belong to different groups of column names.
        /// </summary>
        private const string COL_DATA_UNIT = "単位";
        private const string COL_DATA_PATTERN = "ﾊﾟﾀｰﾝ";
        private const string COL_DATA_PATTERN_DISPLAY = "アイテム";
        private const string COL_DATA_BUTTON = " ";
        private const string COL_DATA_DEFINE = "指定値";
        private const string COL_DATA_PAT_KEY = "ﾊﾟﾀｰﾝKey";
        private const string COL_DATA_COLNO = "行番号";

        //オプションのカラム名
        private const string COL_OPT_HEAD = "ヘッダ";
        /// <summary>
        /// Option setting names, one per setting, following COL_OPT_HEAD above.
        /// </summary>
        private const string COL_OPT_KUGIRI = "区切り文字";
        private const string COL_OPT_KUKURI = "ダブルコーテーション";
        private const string COL_OPT_KAIGYOU = "改行あり";
        private const string COL_OPT_RETU = "列名含む";
        private const string COL_OPT_MAX = "最大桁数埋め";
        private const string COL_OPT_RANDOM = "ランダム";
        private const string COL_OPT_FILE = "出力ファイル名";
        private const string COL_OPT_OUTMODE = "出力方法";
        private const string COL_OPT_HELP = "ヘルプ表示";
        private const string COL_OPT_PREV = "プレビュー表示";
        private const string COL_OPT_PREVMODE = "プレビューモード";

        //パターンファイルのカラム名
        private const string COL_PAT_COLNO = "列番号";
        /// <summary>
        /// Column names for the pattern table, following COL_PAT_COLNO; COL_PAT_PATTERN uses
        /// full-width katakana, unlike COL_DATA_PATTERN.
        /// </summary>
        private const string COL_PAT_KOTEI_VLE = "固定値";
        private const string COL_PAT_RESENT_VLE = "現在の値";
        private const string COL_PAT_FIRST_VLE = "最初の値";
        private const string COL_PAT_LAST_VLE = "最後の値";
        private const string COL_PAT_STEP = "増減値";
        private const string COL_PAT_UNIT = "単位";
        private const string COL_PAT_PATTERN = "パターン";
        private const string COL_PAT_FLG = "フラグ";

        //定数
        private const Int32 KATA_TEXT = 1;
        /// <summary>
        /// The data type codes run from 1 to 3 with no 0, so a field left at its default of zero
        /// matches none of them.
        /// </summary>
        private const Int32 KATA_SUCHI = 2;
        private const Int32 KATA_DATE = 3;

        /// <summary>
        /// A second set of codes, also 1 to 3 with no 0; these are compared as plain ints, separate
        /// from the type codes above.
        /// </summary>
        private const Int32 HANKAKU = 1;
        private const Int32 ZENKAKU = 2;
        private const Int32 KONZAI = 3;

        /// <summary>
        /// General fallback message for an unexpected error.
        /// </summary>
        private const string ERROR_MSG = "予期せぬエラーが発生しました。";

        private const string ERROR_DEFINE_ERROR = "定義にエラーがあります。ボタンを押して内容を確認して下さい。";
        /// <summary>
        /// Uses \r\n so the text breaks across lines in Windows message boxes and labels.
        /// </summary>
        private const string ERROR_DEFINE_ERROR2 = "定義にエラーがあるため、出力を実行できません。\r\n「！」ボタンを押して、エラーの内容を確認して下さい。";
        private const string INFO_TANJUN_OUT = "出力方式＝単純出力\r\n単純データを作成します。\r\n指定値が設定されていれば、最小レコード数でデータを作成します。";
        private const string INFO_PATTERN_OUT = "出力方式＝パターン出力\r\nパターンKeyが指定されている場合に有効です。\r\n指定されたパターンKeyでユニークになるデータが作成されます。";
        private const string INFO_SITEI_YUKOU = "指定値＝有効\r\n指定値をもとに、最小レコード数でデータを作成します。\r\n";
        private const string INFO_SITEI_MUKOU = "指定値＝無効\r\n指定値を無視して全てダミー値で作成します。\r\n";
        /// <summary>
        /// INFO_DUMMY_ON and INFO_DUMMY_OFF hold identical text, so the message shown is the same
        /// whichever one is picked.
        /// </summary>
        private const string INFO_DUMMY_ON = "ダミー値\r\nON :指定値が無い列に、ダミーの値を埋めます。\r\nOFF:指定値が無い列には、値を入れません。";
        private const string INFO_DUMMY_OFF = "ダミー値\r\nON :指定値が無い列に、ダミーの値を埋めます。\r\nOFF:指定値が無い列には、値を入れません。";
        /// <summary>
        /// INFO_ALLPATTERN_ON and INFO_ALLPATTERN_OFF also hold identical text, and each one
        /// explains both the ON and the OFF state.
        /// </summary>
        private const string INFO_ALLPATTERN_ON = "全パターン\r\nON :パターンKeyを無視し、全ての列の値を組み合わせたものがユニークになるデータを作成します。\r\nOFF:チェックをOFFにすると、全パターンが解除され、パターンKeyが有効になります。";
        private const string INFO_ALLPATTERN_OFF = "全パターン\r\nON :パターンKeyを無視し、全ての列の値を組み合わせたものがユニークになるデータを作成します。\r\nOFF:チェックをOFFにすると、全パターンが解除され、パターンKeyが有効になります。";
        private const string ERROR_KEY = "日付型はKeyにできません。テキスト型、数値型をKeyに設定して下さい。";
        private const string ERROR_KEY2 = "Keyにはテキスト型、数値型を設定して下さい。";
        private const string ERROR_KEY3 = "Keyには小数部の設定は出来ません。";
        private const string ERROR_COLNM_MAX = "列名は50文字以内で設定して下さい。";
        /// <summary>
        /// The range 1 to 256 exists only inside this message text, not as a separate numeric
        /// constant.
        /// </summary>
        private const string ERROR_KETA_HANI = "桁数の範囲が正しくありません。1～256の範囲で設定して下さい。";
        /// <summary>
        /// The range 1 to 10 is likewise written only into this message text.
        /// </summary>
        private const string ERROR_SYOUSU_HANI = "桁数の範囲が正しくありません。1～10の範囲で設定して下さい。";
        private const string ERROR_DEFINE_NOTINPUT = "定義情報を設定して下さい。";
        private const string ERROR_TYOUFUKU = "列名が重複しています。";
        /// <summary>
        /// Made of constant pieces joined with +, so it is still a constant expression and can be
        /// const; its line breaks are bare \n, not the \r\n used in the messages above.
        /// </summary>
        private const string ERROR_COLNM_NOTINPUT = "定義エラーです。\n\n＜回避方法＞\n" +
                                                    "・列名を入力する\n" +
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

        /// <summary>
        /// The container that Dispose releases; it may be null, which is why Dispose checks it
        /// first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView grdTableLayout;
        private System.Windows.Forms.NumericUpDown numUpDownLineCnt;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.CheckBox chkHeader;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.RadioButton optCma;
        private System.Windows.Forms.RadioButton optTab;
        private System.Windows.Forms.CheckBox chkBoxRetu;
        private System.Windows.Forms.CheckBox chkBoxRandom;
        private System.Windows.Forms.RadioButton optKotei;
        private System.Windows.Forms.CheckBox chkBoxKaigyou;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numUpDownAutoSet;
        private System.Windows.Forms.Button btnAutoSet;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDir;
        private System.Windows.Forms.TextBox txtOutFile;
        private System.Windows.Forms.TextBox txtOutFolderPath;
        private System.Windows.Forms.Label lblLineCnt;
        private System.Windows.Forms.Button btnOutFile;
        private System.Windows.Forms.Panel panelKugiri;
        private System.Windows.Forms.Panel panelKukuri;
        private System.Windows.Forms.RadioButton optNasi;
        private System.Windows.Forms.RadioButton optSingle;
        private System.Windows.Forms.RadioButton optDouble;
        private System.Windows.Forms.ComboBox cmbKakutyousi;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The only control field declared public; the rest are private to the form.
        /// </summary>
        public System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox chkBoxMax;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Menu item fields with identifiers in Japanese, which C# allows because identifiers may
        /// contain Unicode letters.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 行挿入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton optPattern;
        private System.Windows.Forms.RadioButton optDefault;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.TextBox txtLineCount;
        private System.Windows.Forms.ContextMenuStrip menuStripClear;
        private System.Windows.Forms.ToolStripMenuItem tStripClear;
        private System.Windows.Forms.GroupBox gBoxOutType;
        private System.Windows.Forms.RadioButton optSetP;
        private System.Windows.Forms.Button btnHaniMode;
        private System.Windows.Forms.RadioButton optSetPDum;
        private System.Windows.Forms.RadioButton optPatternDum;
        private System.Windows.Forms.RadioButton optDefSetDum;
        private System.Windows.Forms.RadioButton optDefSet;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnFileOpen;
        private System.Windows.Forms.ToolStripButton btnFileSave;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.DataGridView gPrev;
        private System.Windows.Forms.Button btnGridPrev;
        private System.Windows.Forms.RichTextBox rTxtPrev;
        private System.Windows.Forms.Button btnTxtPrev;
        private System.Windows.Forms.TableLayoutPanel tLPanel;
        private System.Windows.Forms.Panel panelDefine;
        private System.Windows.Forms.Panel panelPrev;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panelAutoCreate;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.CheckBox chkAllPattern;
        private System.Windows.Forms.CheckBox chkDummy;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbItem;
        private System.Windows.Forms.ComboBox cmbOutMode;
        private System.Windows.Forms.ToolStripButton tBtnHaniItem;
        private System.Windows.Forms.ImageList imageList3;
        /// <summary>
        /// Declared as a CheckBox rather than a button, so it holds an on or off state through
        /// Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox tBtnHelp;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.ToolStripMenuItem tStripAllClear;
        /// <summary>
        /// Also a CheckBox, so it keeps a checked state in the same way as tBtnHelp.
        /// </summary>
        private System.Windows.Forms.CheckBox tBtnPrev;
        private System.Windows.Forms.Button btnErrorCk;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripButton btnConnect;
        private System.Windows.Forms.ToolStripButton btnDefineGet;
        private System.Windows.Forms.ToolStripButton btnInsert;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnErrorCk2;

        //キー重複回避用のヘッダ文字列の桁数
        private int keyHeadStrCnt = 0;
        //定義にキー設定がされているか、どうか
        private string curKey = "";

        //キー項目用カウンター
        private int numKey = 0;
        //キー項目用FIRST値
        private int numFirstKey = 0;
        //出力件数
        private long count = 0;

        /// <summary>
        /// Starts false; like the other state fields here, it belongs to this form instance.
        /// </summary>
        private bool oldPatBool = false;
        
        //出力モード
        private int outMode = Fmain.OUT_MODE_TANJUNOUT;

        //区切り文字列
        private string kugiriStr = "";
        //くくり文字列
        private string kukuriStr = "";

        /// <summary>
        /// Starts true, unlike the other bool fields in this class, which start false.
        /// </summary>
        private bool columnMaxFlg = true;       //区切りＯＦＦで桁数埋めした時の介護

        //マンタンアイテムのDataTable
        private DataTable dtDataTmp = null;
        //定義情報のDataTable
        private DataTable dtData = null;
        //オプション情報のDataTable
        private DataTable dtOpt = null;
        //データタイプのDataTable
        private DataTable kataTable = null;
        //単位テーブル
        private DataTable unitTable = null;
        //パターンファイル用DataTable
        private DataTable dtPat = null;
        //デフォルト値化けファイル用DataTable
        private DataTable dtRep = null;

        //プレビューモード
        private int prevMode = -1;
        //リアルプレビューフラグ
        private bool realPrevFlg = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only when Dispose is called explicitly and not from a finalizer;
            // only then may managed objects such as the container be touched, and the null check
            // covers a form that never had a container assigned.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component added to it.
                components.Dispose();
            }
            // Runs on both paths, so the base Form always releases its own resources, including
            // its child controls and window handle.
            base.Dispose(disposing);
        }
    }
}
