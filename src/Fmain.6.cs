/*
 * Keeps the main form's settings, definition tables and generated data in step: it loads and saves
 * a one-row option table in Option.ini, reads and writes CSV tables, and copies definitions
 * between dtDataTmp and dtData in both directions. S_getText builds one generated line per call
 * from the dtData definitions. It shares count, keyCount, curKey and keyHeadStrCnt across calls,
 * and numKey and numFirstKey come from C_keyHantei, so that must run first. Each line's key values
 * are appended to dtKeyCheck, which C_checkKeyDouble then scans for repeats. The remaining methods
 * check grid cells on the definition sheet and compare table layouts.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

namespace PlaData{
	public partial class Fmain : Form	{

		#region データ領域設定メソッド

		///<summary>
		///	データ領域に初期値をセットします。
		///</summary>
		private void S_getOptionData()	{
		
			// With no Option.ini beside the application, a default row is built in memory only;
			// the file is written only when S_saveOptionData runs.
			if (File.Exists (appPath + "\\Option.ini") == false) {

				// Positions 0 to 11 are set by index, so dtOpt must already have at least twelve
				// columns defined.
				DataRow nr = dtOpt.NewRow();

				nr[0]				= "1";
				nr[1]				= "0";
				nr[2]				= "0";
				nr[3]				= "1";
				nr[4]				= "0";
				nr[5]				= "0";
				nr[6]				= "0";
				nr[7]				= "C:\\sample.txt";
				nr[8]				= "1";
				nr[9]				= "1";
				nr[10]				= "0";
				nr[11]				= "1";

				dtOpt.Rows.Add(nr);
			}
			else {
				// S_iniRead clears the table it is given and returns that same table; it skips the
				// file's first line and turns only the second line into row 0.
				dtOpt = S_iniRead (appPath + "\\Option.ini" , dtOpt);
			}

		}

		///<summary>
		///	オプション設定を保存するメソッド
		///</summary>
		private void S_saveOptionData()	{

			// An unreadable Option.ini leaves the table empty; its row is made again here.
			if (dtOpt.Rows.Count == 0)	{
				// A bare new row is all DBNull; any column not set below stays DBNull, which
				// ToString turns into an empty field when written.
				dtOpt.Rows.Add (dtOpt.NewRow());
			}

			//見出し行
			if (chkHeader.Checked == true)	{
				// Each checkbox is stored as "1" or "0", the same text form the defaults in
				// S_getOptionData use.
				dtOpt.Rows[0][COL_OPT_HEAD] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_HEAD] = "0";
			}

			//区切
			if (optCma.Checked == true)	{
				// The delimiter is stored as 0 for comma and 1 for tab; 2 is stored whenever
				// neither of those radios is checked.
				dtOpt.Rows[0][COL_OPT_KUGIRI] = "0";
			}
			else if (optTab.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_KUGIRI] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_KUGIRI] = "2";
			}

			//区切記号
			if (optDouble.Checked == true)	{
				// Same 0, 1, 2 scheme for the enclosing mark, with 2 as the fallback when neither
				// radio is checked.
				dtOpt.Rows[0][COL_OPT_KUKURI] = "0";
			}
			else if (optSingle.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_KUKURI] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_KUKURI] = "2";
			}

			//改行
			if (chkBoxKaigyou.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_KAIGYOU] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_KAIGYOU] = "0";
			}

			//列埋め
			if (chkBoxRetu.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_RETU] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_RETU] = "0";
			}

			//最大繰返数
			if (chkBoxMax.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_MAX] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_MAX] = "0";
			}

			//ランダム
			if (chkBoxRandom.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_RANDOM] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_RANDOM] = "0";
			}

			//出力先ファイル
			if (txtOutFolderPath.Text != "" || txtOutFile.Text != "")	{
				
				// Folder, a backslash, file name and the extension text are joined as they are;
				// for example folder "D:\out", an empty name and ".csv" give "D:\out\.csv".
				dtOpt.Rows[0][COL_OPT_FILE] = txtOutFolderPath.Text + "\\" + txtOutFile.Text + cmbKakutyousi.Text;
			}
			else {
				dtOpt.Rows[0][COL_OPT_FILE] = "";
			}

			//出力モード
			if (optDefault.Checked == true)	{
				// Output modes 1 to 7 follow the radio order checked here; an empty string is
				// stored when none is checked.
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "1";
			}
			else if (optDefSet.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "2";
			}
			else if (optDefSetDum.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "3";
			}
			else if (optSetP.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "4";
			}
			else if (optSetPDum.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "5";
			}
			else if (optPattern.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "6";
			}
			else if (optPatternDum.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "7";
			}
			else {
				dtOpt.Rows[0][COL_OPT_OUTMODE] = "";
			}

			//ヘルプ表示
			if (tBtnHelp.Checked == true)	{
				dtOpt.Rows[0][COL_OPT_HELP] = "1";
			}
			else {
				dtOpt.Rows[0][COL_OPT_HELP] = "0";
			}

			//プレビュー
			if (tBtnPrev.Checked == true)
			{
				dtOpt.Rows[0][COL_OPT_PREV] = "1";
			}
			else
			{
				dtOpt.Rows[0][COL_OPT_PREV] = "0";
			}
			//プレビューモード
			if (prevMode == 0)
			{
				// prevMode 0 stores "0" and any other value stores "1", so only two states survive
				// a save.
				dtOpt.Rows[0][COL_OPT_PREVMODE] = "0";
			}
			else
			{
				dtOpt.Rows[0][COL_OPT_PREVMODE] = "1";
			}


			// The whole table is rewritten, the header line first and then the row, which is the
			// layout S_iniRead expects when it skips line one.
			one_iniWrite(dtOpt, appPath + "\\Option.ini");

		}

		#endregion



		#region ファイル操作関連メソッド

		///<summary>
		///	CSVファイルよりテーブルにデータを格納します。
		///</summary>
		///<param name="dir">
		///	CSVファイルの格納ディレクトリ
		///</param>
		///<param name="csvFileName">
		///	格納元CSVファイル名
		///</param>
		///<param name="dt">
		///	格納先テーブル
		///</param>
		private DataTable S_csvRead(string dir, String csvFileName, DataTable dt)	{

			// Clear removes rows but keeps columns; Fill then adds any column the table does not
			// have yet.
			dt.Clear();

			try	{
				string stConn;
				// The Jet text driver treats the directory as the database and each file in it as
				// a table; HDR=Yes makes the first line the column names.
				stConn  = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
				stConn += dir;
				stConn += ";Extended Properties=\"text;HDR=Yes;FMT=Delimited\"";

				OleDbConnection objCon =  new OleDbConnection(stConn);

				// A closing bracket is doubled so the name stays inside the brackets, e.g.
				// "a]b.csv" becomes "[a]]b.csv]".
				String cmdStr = "SELECT * FROM [" + csvFileName.Replace("]", "]]") + "]";

				OleDbDataAdapter da = new OleDbDataAdapter(cmdStr , objCon);
				// Fill opens and closes the connection itself when it is closed.
				da.Fill(dt);
				
			}
			catch (Exception ex)	{
				// On any failure the message carries code 0047 and dt is returned with whatever
				// rows Fill managed to add, possibly none.
				MessageBox.Show ("予期せぬエラーが発生しました。0047" + "\n" + ex.Message , "エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return dt;
			}

			return dt;
		}


		///<summary>
		///	指定したCSVファイルにテーブルのデータを格納します。
		///</summary>
		///<param name="dt">
		///	書込み対象のテーブル
		///</param>
		///<param name="csvFileName">
		///	書込み先CSVファイルのフルパス
		///</param>
		private void S_csvWrite (DataTable dt, String csvFileName)	{

			try	{

				// The file is overwritten, not appended to, in Shift_JIS with CRLF line ends.
				Encoding enc = Encoding.GetEncoding("Shift_JIS");
				StreamWriter sw = new StreamWriter(csvFileName, false, enc);

				//ヘッダを書き込む
				int fieldCount = dt.Columns.Count;
				// idx1 is the last column index; a comma follows every field except the last one.
				int idx1 = fieldCount - 1;

				//列名
				int i;
				for (i=0; i < fieldCount; i++)	{

					// Column names are written without quoting or escaping.
					sw.Write(dt.Columns[i].ColumnName);

					if (idx1 > i)	{
						sw.Write (',');
					}
				}
				sw.Write("\r\n");

				//データを書き込む
				foreach (DataRow row in dt.Rows)	{

					for (i = 0; i < fieldCount; i++)	{

						string v = row[i].ToString();


						// A field is quoted when it holds a quote, comma, CR or LF or has leading
						// or trailing space or tab; inner quotes are doubled, so a"b becomes
						// "a""b".
						if (v.IndexOf('"') > -1 || v.IndexOf(',') > -1 ||
							v.IndexOf('\r') > -1 || v.IndexOf('\n') > -1 ||
							v.StartsWith(" ") || v.StartsWith("\t") ||
							v.EndsWith(" ") || v.EndsWith("\t"))	{

							if (v.IndexOf('"') > -1)	{
								v = v.Replace("\"", "\"\"");
							}

							v = "\"" + v + "\"";
						}

						// The name, start and end columns are always written inside quotes, once:
						// a value already quoted above is left as it is.
						else if (dt.Columns[i].ColumnName == COL_DATA_COLNM ||
							dt.Columns[i].ColumnName == COL_DATA_START ||
							dt.Columns[i].ColumnName == COL_DATA_END)	{
							v = "\"" + v + "\"";
						}

						sw.Write (v);


						if (idx1 > i)	{
							sw.Write (',');
						}
					}

					// Every row, the last included, ends with CRLF.
					sw.Write ("\r\n");
				}

				sw.Close();

			}
			catch (Exception ex)	{
				MessageBox.Show ("予期せぬエラーが発生しました。0048" + "\n" + ex.Message , "エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}

		}

		///<summary>
		///	定義シートテーブルの内容から出力シートテーブルの内容を生成します。
		///</summary>
		private void S_changeDataTmpToData()	{

			// dtData is rebuilt in the same row order, so row i in both tables describes the same
			// column.
			dtData.Clear();

			for (int i=0; i < dtDataTmp.Rows.Count; i++)	{

				DataRow dr = dtData.NewRow();

				dr[COL_DATA_KEY]			= dtDataTmp.Rows[i][COL_DATA_KEY].ToString();
				dr[COL_DATA_NOTNULL]		= dtDataTmp.Rows[i][COL_DATA_NOTNULL].ToString();
				dr[COL_DATA_COLNM]			= dtDataTmp.Rows[i][COL_DATA_COLNM].ToString();

				// An empty type is stored as DBNull rather than an empty string.
				if (dtDataTmp.Rows[i][COL_DATA_TYPE].ToString() != "")	{
					dr[COL_DATA_TYPE]			= dtDataTmp.Rows[i][COL_DATA_TYPE].ToString();
				}
				else {
					dr[COL_DATA_TYPE]			= DBNull.Value;
				}
				dr[COL_DATA_KETA]			= dtDataTmp.Rows[i][COL_DATA_KETA].ToString();
				dr[COL_DATA_SYOU]			= dtDataTmp.Rows[i][COL_DATA_SYOU].ToString();

				// The BARA_KEY value moves into PAT_KEY; an empty source becomes "False" so the
				// column never holds an empty string.
				if (dtDataTmp.Rows[i][COL_DATA_BARA_KEY].ToString() != "")	{
					dr[COL_DATA_PAT_KEY]	= dtDataTmp.Rows[i][COL_DATA_BARA_KEY].ToString();
				}
				else {
					dr[COL_DATA_PAT_KEY]	= "False";
				}

				dr[COL_DATA_START]			= dtDataTmp.Rows[i][COL_DATA_START].ToString();
				// The fixed "～" column only sits between start and end; S_changeDataToDataTmp does
				// not copy it back.
				dr["～"]					= "～";
				dr[COL_DATA_END]			= dtDataTmp.Rows[i][COL_DATA_END].ToString();
				dr[COL_DATA_STEP]			= dtDataTmp.Rows[i][COL_DATA_STEP].ToString();
				dr["単位"]					= dtDataTmp.Rows[i]["単位"].ToString();
				dr[COL_DATA_PATTERN]		= dtDataTmp.Rows[i][COL_DATA_PATTERN].ToString();
				// The full pattern text is kept, and a one-line copy is made for display:
				// "A\r\nB\nC" becomes "A,B,C". CRLF is turned into LF first so no stray CR is left
				// before a comma.
				dr[COL_DATA_PATTERN_DISPLAY] = dtDataTmp.Rows[i][COL_DATA_PATTERN].ToString().Replace("\r\n","\n").Replace("\n", ",");

				dtData.Rows.Add(dr);
			}

			// S_setDefineJoho is called only after every row is in dtData.
			S_setDefineJoho();

		}


		///<summary>
		///	出力シートテーブルの内容から定義シートテーブルの内容を生成します。
		///</summary>
		private void S_changeDataToDataTmp()	{

			// Reverse of S_changeDataTmpToData; the "～" and pattern display columns are not
			// carried back, and empty key, not-null and pattern-key values become "False".
			dtDataTmp.Clear();

			for (int i=0; i < dtData.Rows.Count; i++)	{

				DataRow dr = dtDataTmp.NewRow();

				// Empty flags become "False" so the column always holds True/False text.
				if (dtData.Rows[i][COL_DATA_KEY].ToString() == "")	{
					dr[COL_DATA_KEY]		= "False";
				}
				else {
					dr[COL_DATA_KEY]		= dtData.Rows[i][COL_DATA_KEY].ToString();
				}

				if (dtData.Rows[i][COL_DATA_NOTNULL].ToString() == "")	{
					dr[COL_DATA_NOTNULL]	= "False";
				}
				else {
					dr[COL_DATA_NOTNULL]	= dtData.Rows[i][COL_DATA_NOTNULL].ToString();
				}

				dr[COL_DATA_COLNM]			= dtData.Rows[i][COL_DATA_COLNM].ToString();

				if (dtData.Rows[i][COL_DATA_TYPE].ToString() != "")	{
					dr[COL_DATA_TYPE]		= dtData.Rows[i][COL_DATA_TYPE].ToString();
				}
				else {
					dr[COL_DATA_TYPE]		= DBNull.Value;
				}
				dr[COL_DATA_KETA]			= dtData.Rows[i][COL_DATA_KETA].ToString();
				dr[COL_DATA_SYOU]			= dtData.Rows[i][COL_DATA_SYOU].ToString();

				if (dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "")	{
					dr[COL_DATA_BARA_KEY]	= "False";
				}
				else {
					dr[COL_DATA_BARA_KEY]	= dtData.Rows[i][COL_DATA_PAT_KEY].ToString();
				}

				dr[COL_DATA_START]			= dtData.Rows[i][COL_DATA_START].ToString();
				dr[COL_DATA_END]			= dtData.Rows[i][COL_DATA_END].ToString();
				dr[COL_DATA_STEP]			= dtData.Rows[i][COL_DATA_STEP].ToString();
				dr["単位"]					= dtData.Rows[i]["単位"].ToString();

				dr[COL_DATA_PATTERN]		= dtData.Rows[i][COL_DATA_PATTERN].ToString();
			

				dtDataTmp.Rows.Add(dr);
			}

		}


		///<summary>
		///	単独INIファイルを読込むメソッド
		///</summary>
		///<param name="csvFilePath">
		///	読込み対象iniファイルのフルパス
		///</param>
		///<param name="dt">
		///	格納先のテーブル
		///</param>
		private DataTable S_iniRead (string csvFilePath , DataTable dt)	{

			dt.Clear();
			string lineValue = "";

			try	{

				// Code page 932 is the Shift_JIS encoding one_iniWrite writes with.
				StreamReader sr = new StreamReader ( csvFilePath, Encoding.GetEncoding(932) );

				//1行目読飛ばし
				lineValue = sr.ReadLine();
				// The second read is the data line; a file with only a header gives null here,
				// StringReader then throws, and the catch leaves dt with no rows.
				lineValue = sr.ReadLine();
				sr.Close();

				// one_iniWrite quotes a field that holds a comma or a quote, so the line is read as CSV.
				TextFieldParser tfp = new TextFieldParser (new StringReader (lineValue));
				tfp.SetDelimiters (",");
				// Leading and trailing spaces are kept, matching the quoting one_iniWrite uses to
				// preserve them.
				tfp.TrimWhiteSpace = false;
				string[] arrVlue = tfp.ReadFields();
				DataRow dr = dt.NewRow();

				//プレビュー系カラムの数に合わせて対応
				for (int i=0; i < arrVlue.Length; i++)	{
					// Fields are assigned by position; more fields than columns throws, and the
					// catch leaves dt empty.
					dr[i] = arrVlue[i];
				}

				//全部のプレビュー系カラムを増設
				if (arrVlue.Length == 8)	{
					dr[COL_OPT_OUTMODE] = "1";
					dr[COL_OPT_HELP] = "1";
					dr[COL_OPT_PREV] = "0";
					dr[COL_OPT_PREVMODE] = "0";
				}
				else if (arrVlue.Length == 9)	{
					dr[COL_OPT_HELP] = "1";
					dr[COL_OPT_PREV] = "0";
					dr[COL_OPT_PREVMODE] = "0";
				}	
				else if(arrVlue.Length == 10)
				{
					dr[COL_OPT_PREV] = "0";
					dr[COL_OPT_PREVMODE] = "0";
				}

				// The row is added only after all parsing succeeds, so dt ends with either one row
				// or none.
				dt.Rows.Add (dr);

			}

			catch (Exception ex)	{
				MessageBox.Show ("予期せぬエラーが発生しました。0049" + "\n" + ex.Message , "エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return dt;
			}


			return dt;

		}




		///<summary>
		///	単独INIファイルを書込むメソッド
		///</summary>
		///<param name="dt">
		///	書込み対象のテーブル
		///</param>
		///<param name="csvFilePath">
		///	書込み対象iniファイルのフルパス
		///</param>
		private void one_iniWrite (DataTable dt , String csvFilePath)	{

			try	{

				// Same layout and quoting as S_csvWrite, but no column is quoted unless its value
				// needs it; failures show code 0050.
				Encoding enc = Encoding.GetEncoding("Shift_JIS");
				StreamWriter sw = new StreamWriter(csvFilePath, false, enc);

				//ヘッダを書き込む
				int fieldCount = dt.Columns.Count;
				int idx1 = fieldCount - 1;

				//列名
				int i;
				for (i=0; i < fieldCount; i++)	{

					sw.Write(dt.Columns[i].ColumnName);

					if (idx1 > i)	{
						sw.Write (',');
					}
				}
				sw.Write("\r\n");

				//データを書き込む
				foreach (DataRow row in dt.Rows)	{

					for (i = 0; i < fieldCount; i++)	{

						string v = row[i].ToString();

						if (v.IndexOf('"') > -1 || v.IndexOf(',') > -1 ||
							v.IndexOf('\r') > -1 || v.IndexOf('\n') > -1 ||
							v.StartsWith(" ") || v.StartsWith("\t") ||
							v.EndsWith(" ") || v.EndsWith("\t"))	{

							if (v.IndexOf('"') > -1)	{
								v = v.Replace("\"", "\"\"");
							}

							v = "\"" + v + "\"";
						}

						sw.Write (v);

						if (idx1 > i)	{
							sw.Write (',');
						}
					}

					sw.Write ("\r\n");
				}


				sw.Close();

			}
			catch (Exception ex)	{
				MessageBox.Show ("予期せぬエラーが発生しました。0050" + "\n" + ex.Message , "エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;				
			}

		}

		#endregion



		#region データ作成ロジック

		///<summary>
		///	ヘッダ行を作成するメソッド
		///</summary>
		///<returns>
		///	ヘッダ行の文字列
		///</returns>
		private string S_getHeadText()	{

			// Each column name is wrapped in kukuriStr and joined with kugiriStr; names "A" and
			// "B" with a double quote and comma give "A","B". An empty dtData returns "".
			string retHead = "";
			string cma = kugiriStr;
			string kukuri = kukuriStr;

			for (int i=0; i < dtData.Rows.Count; i++)	{

				// The separator is dropped only before the last name, so nothing trails the
				// header.
				if (i == dtData.Rows.Count -1)	{
					cma = "";
				}

				retHead = retHead + kukuri + dtData.Rows[i][COL_DATA_COLNM].ToString() + kukuri + cma;
			} 

			return retHead;

		}


		///<summary>
		///	出力シートの定義情報テーブルをもとにデータを1行作成するメソッド
		///</summary>
		///<param name="mode">
		///	作成元の種類
		///
		///	0	: プレビュー
		///	1	: データ出力
		///	2   : 設定ファイル出力
		///</param>
		///<returns>
		///	出力データ
		///	最後の行(改行は入れない)
		///</returns>
		private string S_getText (int mode, ref long keyCount)	{

			// The row is filled for modes 0 and 2 but added to dtPrev only in mode 0.
			DataRow dr = dtPrev.NewRow();

			string retLine = "";
			string cma = kugiriStr;
			string kukuri = kukuriStr;

			int retuKey = 0;

			// count is added to the seed so consecutive calls differ even within the same
			// millisecond; unchecked lets the sum wrap instead of throwing.
			Random rnd = new Random(unchecked(NowDate.Millisecond + (int)count));

			string keyVlu = "";
			string dataColNm = "";
			int kata = 0;
			int kataSub = 0;

			int keta = 0;
			int syou = 0;
			
			int kataHanzen = 0;		//全角半角
			
			bool zeroSup = false;	//ゼロサプレス

			bool ret_pat_flg = false;		//パターン使用フラグtrue

			//桁調整用
			int retuSiz = 0;
			int keyKeylength = 0;
			int preTetu = 0;


			string retDsp = "";
			string keyCheckVlu = "";

			//ユニークキーが存在する場合、キーの値をループ数ごとに変更する
			if (numKey > 0)	{

				// A numeric first key gets a prefix from keyHeadStr plus numKey-1 zero-padded
				// digits; with numKey 3 the count runs 1 to 99, so keyCount 5 with prefix 'A'
				// gives "A05".
				if (plaCom.getKataValue ( dtData.Rows[numFirstKey][COL_DATA_TYPE].ToString()) == 1)	{
					//数字の場合、繰返しの限界側いったらスタートにもどす

					if (keyCount >= ((Math.Pow(10,(numKey - 1)))  - 1) && count != 0)	{	//2016/05/28 Key桁数に1桁足りない問題

						// Past the limit the count restarts at 1 and the prefix moves on; on the
						// very first line (count 0) it only increments.
						keyCount = 1;

						keyHeadStrCnt += 1;

					}
					else {
						keyCount += 1;
					}

					// After the last prefix element the prefix wraps back to the first.
					if (keyHeadStrCnt >= keyHeadStr.Length)	{

						keyHeadStrCnt = 0;
					}

					curKey = keyHeadStr[keyHeadStrCnt] + keyCount.ToString().PadLeft((numKey - 1) , '0');

				}
				else {
					//数字以外の時、繰返しの限界側いったらいくらで（放置）
					if (keyCount >= (Math.Pow(10,(numKey)) -1))	{
						// Other key types have no prefix and use all numKey digits, e.g. numKey 2
						// runs "01" to "99" and then restarts at 1.
						keyCount = 1;
					}
					else {
						keyCount += 1;
					}
					//2016/07/25 先頭情報行の文字列無視
					curKey = keyCount.ToString().PadLeft(numKey , '0');
				}
			}


			//パターン使用するかどうかで変更する
			if (optPattern.Checked == true || optPatternDum.Checked == true || optSetP.Checked == true || optSetPDum.Checked == true)	{

				//パターン使用の場合、パターンテーブルの状態をチェックしてパターン採番をセットする
				S_checkPatternTable(count);

			}



			// In the four pattern modes S_checkPatternTable(count) has already set up the pattern
			// numbering for this line before any column is built.
			for (int i=0; i < dtData.Rows.Count; i++)	{

				//上限100まで
                if (mode == 0 && i >= 100)
                {
					// A preview row stops at 100 columns; later columns are left out of both the
					// line and the preview row.
					break;
				}

				retuSiz = 0;
				// keta is not reset here, so a column with an empty length keeps the previous
				// column's keta, or 0 for the first.
				syou = 0;

				keyVlu = dtData.Rows[i][COL_DATA_KEY].ToString();
				dataColNm = dtData.Rows[i][COL_DATA_COLNM].ToString();
				kata = plaCom.getKataValue (dtData.Rows[i][COL_DATA_TYPE].ToString());
				// The type text is parsed as an integer, so an empty type throws here; this method
				// catches nothing.
				kataSub = Int32.Parse (dtData.Rows[i][COL_DATA_TYPE].ToString());
				kataHanzen = plaCom.getHanzen(kata, dtData.Rows[i][COL_DATA_TYPE].ToString());
				zeroSup = C_getZeroSuppress (dtData.Rows[i][COL_DATA_TYPE].ToString());

				if (dtData.Rows[i][COL_DATA_KETA].ToString() != "")	{
					keta = Int32.Parse (dtData.Rows[i][COL_DATA_KETA].ToString());
				}

				if (dtData.Rows[i][COL_DATA_SYOU].ToString() != "")	{
					syou = Int32.Parse (dtData.Rows[i][COL_DATA_SYOU].ToString());
				}


				//パターン項目ならばtrue
				if (dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "True")	{
					// Only the exact text "True" marks a pattern column.
					ret_pat_flg = true;
				}
				else {
					ret_pat_flg = false;
				}


				//2016/02/08 コンマ対応
				if (i ==dtData.Rows.Count -1)	{
					// The last column gets no separator, so the line has no trailing delimiter.
					cma = "";
				}

				bool patSet = false;

				//パターンの対象の時の処理
				//パターン桁外寄総連番使用時と、パターン使用時に時に
				if (C_checkPatternOutColumn (i) && C_checkRepeatOutColumn (i) != true)	{
					
					// retuKey counts the pattern columns used so far in this line and picks which
					// pattern entry each one reads.
					if ((ret_pat_flg && optDefSet.Checked != true && optDefSetDum.Checked != true) || 
						optPattern.Checked == true || optPatternDum.Checked == true) {

						switch (kata) {

							case 1:
								retDsp = C_getPatternJohoText(retuKey ,  count);

                                if (dtData.Rows[i][COL_DATA_PATTERN].ToString() == "")  {

                                    //全角半角調整
									retDsp = plaCom.changeHanzen (retDsp, kataHanzen);
								}
								break;

							case 2:
								retDsp = C_getPatternJohoSuchi(retuKey ,  count, zeroSup, keta, syou);
								break;

							case 3:
								DateTime t1 = C_getPatternJohoDate(retuKey ,  count);

								//2016/12/07 => 日付2行目も対応
								int t1_cnv = Int32.Parse(dtData.Rows[i][COL_DATA_TYPE].ToString()) -20;

								// Date type codes start at 20, so type "21" uses dateFormat[1].
								retDsp = t1.ToString(dateFormat[t1_cnv]);
								break;
						}

						retuKey += 1;
						patSet = true;
					}

					
				}
				else {

					//パターン使用し、かつ桁外寄総連番が使用されていない時に、空をセット
					if (C_checkPatternOutColumn (i) != true && C_checkRepeatOutColumn (i) != true && 
						(optDefSet.Checked == true || optSetP.Checked == true || optPattern.Checked == true))	{

						// Columns outside both pattern and repeat output are blanked in these
						// modes: text and dates become "", numbers "0".
						switch (kata)	{

							case 1:
							case 3:
								retDsp = "";
								break;

							case 2:
								retDsp = "0";
								break;
						}

						patSet = true;
					}
				}

				//桁外寄総連番対応
				if (patSet == false && C_checkRepeatOutColumn (i)) {

					// preTetu counts the repeat columns used so far in this line, just as retuKey
					// does for pattern columns.
					switch (kata)	{

						case 1:
							retDsp = C_getRepJohoText(preTetu ,  count);
                            if (dtData.Rows[i][COL_DATA_PATTERN].ToString() == "")  {

                                //全角半角調整
								retDsp = plaCom.changeHanzen (retDsp ,kataHanzen);
							}
							break;

						case 2:
							retDsp = C_getRepJohoSuchi(preTetu ,  count, zeroSup, keta, syou);
							break;

						case 3:
							DateTime t2 = C_getRepJohoDate(preTetu ,  count);

							//2016/12/07 => 日付2行目も対応
							int t2_cnv = Int32.Parse(dtData.Rows[i][COL_DATA_TYPE].ToString()) -20;

							retDsp = t2.ToString(dateFormat[t2_cnv]);
							break;
					}

					preTetu+=1;
				}

				
				else if (patSet == false) {

					//パターン情報でもパターン使用しない場合の採番ロジック	2016/02/10以下の条件式修正
					if ((ret_pat_flg == true && C_checkPatternOutColumn(i) != true && C_checkRepeatOutColumn(i) != true 
						&& (optSetPDum.Checked == true || optPatternDum.Checked == true))
                        || (C_checkPatternOutColumn(i) != true && C_checkRepeatOutColumn(i) != true && optPatternDum.Checked == true)) {

						// The dummy branch passes false and 0 where the general branch below
						// passes chkBoxRandom.Checked and count.
						switch (kata)	{

							//数字
							case 2:

								//設定値に変更
								retDsp = C_getNumJoho(keta , false , ref rnd, syou, 0);
								break;

							//日付時刻
							case 3:

								retDsp = C_getDateTime(false, ref rnd, 
									dtData.Rows[i][COL_DATA_TYPE].ToString(), 0);
								break;

							//文字列
							case 1:

								//列埋めかどうか
								if (chkBoxRetu.Checked == true)	{

									// With column fill, only the leftover length is generated:
									// keta 10 and name "NAME" give 6 characters, and the name is
									// prefixed when the line is built. A name as long as keta or
									// longer leaves retuSiz at 0 and the full keta is used.
									retuSiz = keta - dataColNm.Length;
								}

								if (retuSiz > 0)	{
									retDsp = C_getTextJoho(retuSiz, false, ref rnd, 0);
									retDsp = plaCom.changeHanzen(retDsp,kataHanzen);
								}
								else {
									retDsp = C_getTextJoho(keta, false, ref rnd, 0);
									retDsp = plaCom.changeHanzen (retDsp,kataHanzen);
								}

								break;
						}
					}


					//ユニークキーかどうか
					else if(keyVlu == "True")	{

						//先頭キー文字列「A」対応
						retDsp = curKey.Substring(keyKeylength, keta);

						retDsp = plaCom.changeHanzen(retDsp,kataHanzen);

						// Key columns take consecutive slices of curKey; with "A05" and key
						// lengths 1 and 2, the first gets "A" and the second "05". A slice past
						// the end of curKey throws.
						keyKeylength += keta;
					}
					else {

						switch (kata)	{

							//文字列
							case 1:

								//列埋めかどうか
								if (chkBoxRetu.Checked == true)	{

									retuSiz = keta - dataColNm.Length;
								}

								if (retuSiz > 0)	{
									retDsp = C_getTextJoho(retuSiz, chkBoxRandom.Checked, ref rnd , count);
									retDsp = plaCom.changeHanzen(retDsp , kataHanzen);
								}
								else {
									retDsp = C_getTextJoho(keta, chkBoxRandom.Checked, ref rnd , count);
									retDsp = plaCom.changeHanzen(retDsp , kataHanzen);
								}

								break;

							//数字
							case 2:
								retDsp = C_getNumJoho(keta, chkBoxRandom.Checked, ref rnd, syou , count);

								break;

							//日付時刻
							case 3:

								retDsp = 
									C_getDateTime(chkBoxRandom.Checked, ref rnd, dtData.Rows[i][COL_DATA_TYPE].ToString() , count);

								break;
						}
					}
				}

				//ゼロ調整処理
				if (kata == 1 && keyVlu != "True" && optDefault.Checked == true) { //設定値に変更
					// In default mode, non-key text passes through C_getKetasuTyousei with the
					// column's not-null flag.
					retDsp = C_getKetasuTyousei(dtData.Rows[i][COL_DATA_NOTNULL].ToString() ,retDsp, count);
				}

				//プレビュー時の出力列数ゼロ調整処理

				if (kata == 1 && optDefault.Checked != true )	{
					
					//列埋めを選択しているならば
					if (retuSiz > 0)	{
						// In other modes text is adjusted to the fill length when fill applied,
						// otherwise to keta, with the type code passed along.
						retDsp = C_getKetasuMaxTyousei(retDsp , retuSiz , kataSub);
					}
					else {
						retDsp = C_getKetasuMaxTyousei(retDsp , keta , kataSub);
					}
					
				}


				// Default-mode numbers without zero suppression are reparsed as double, so "007"
				// becomes "7" and "1.50" becomes "1.5"; text that is not a number throws.
				if (kata == 2 && optDefault.Checked == true && zeroSup != true)	{
					double wdoubleDsp = double.Parse ( retDsp );
					retDsp = wdoubleDsp.ToString();
				}

				//ユニークキー部分は切り離して後ろにつける
				if (keyVlu == "True")	{
					// Key values are concatenated in column order, giving one combined key per
					// line.
					keyCheckVlu = keyCheckVlu + retDsp;
				}

				//一行の区切り文字変更
				if (retuSiz > 0)	{

					// With fill, the column name is written before the value, both inside the same
					// enclosing marks.
					retLine = retLine + kukuri + dataColNm + retDsp + kukuri + cma;

					// The preview row is filled by column index, so dtPrev needs at least as many
					// columns as dtData has rows (at most 100 in preview).
					if (mode == 0 || mode == 2)	{
						dr[i] = dataColNm + retDsp;
					}
				}
                else {

                    retLine = retLine + kukuri + retDsp + kukuri + cma;

                    if (mode == 0 || mode == 2) {
                        dr[i] = retDsp;
                    }
                }
			}

            // count rises once per line, after all columns, so every column in this call saw the
            // same count.
            count += 1;

            // Only preview keeps the row; modes 1 and 2 discard it.
            if (mode == 0)  {
				dtPrev.Rows.Add(dr);
			}

			//2017/01/26 => コード修正
			if (keyCheckVlu != "")	{

				// A line with no key columns adds nothing to dtKeyCheck, so C_checkKeyDouble only
				// sees keyed lines.
				DataRow kc = dtKeyCheck.NewRow();
				kc[0] = keyCheckVlu;
				dtKeyCheck.Rows.Add(kc);
			}


			// The line is returned without a line break; the caller adds one between lines.
			return retLine;
		}

		#endregion

		#region セルの妥当性チェック関連メソッド

		///<summary>
		///	定義シートの各項目の妥当性チェックの動作処理
		///</summary>
		///<param name="row">
		///	行
		///</param>
		///<parameter name="col">
		///	列
		///</parameter>
		private void S_cellValidatedCheck (int row , int col)	{

			DataGridView grd = grdTableLayout;

			try	{
				switch (grd.Columns[col].Name)	{

					//キーのチェック
					case COL_DATA_KEY :

						// Setting the key rejects type group 3 and resets the key; otherwise it
						// forces not-null to True and clears the decimal part.
						if (Convert.ToString (grd[COL_DATA_KEY , row].Value) == "True")	{

							//キーとバイナリ(画像)
							if (plaCom.getKataValue ( grd[COL_DATA_TYPE , row].Value.ToString()) == 3)	{
								MessageBox.Show (ERROR_KEY , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

								grd[COL_DATA_KEY , row].Value = "False";
								return ;
							}

							grd[COL_DATA_NOTNULL , row].Value = "True";
							grd[COL_DATA_SYOU , row].Value = "";
						}

						break;

					//非NULL
					case COL_DATA_NOTNULL:

						//非NULLがFalseの時
						if (Convert.ToString (grd[COL_DATA_NOTNULL , row].Value) == "False")	{
							// Clearing not-null also clears the key, so a key column is always
							// not-null.
							grd[COL_DATA_KEY , row].Value = "False";
						}

						break;

					//型
					case COL_DATA_TYPE:

						//キーがTrueの時に発生するエラー
						if (plaCom.getKataValue ( Convert.ToString (grd[COL_DATA_TYPE , row].Value)) == 3)	{

							// Changing to type group 3 while the key is set is refused and the
							// previous type from oldKata is put back.
							if (grd[COL_DATA_KEY , row].Value.ToString() == "True")	{

								//エラー
								MessageBox.Show (ERROR_KEY2 , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

								grd[COL_DATA_TYPE , row].Value = oldKata;
								return ;

							}

						}

						// Group 1 clears the decimal part, group 3 clears both length and decimal
						// part; group 2 keeps both.
						switch (plaCom.getKataValue ( Convert.ToString (grd[COL_DATA_TYPE , row].Value)))	{

							//文字列
							case 1:
								grd[COL_DATA_SYOU , row].Value = "";
								break;

							//日時
							case 3:
								grd[COL_DATA_KETA , row].Value = "";
								grd[COL_DATA_SYOU , row].Value = "";
								break;

						}
						break;

					//小数部
					case COL_DATA_SYOU:

						if (Convert.ToString (grd[COL_DATA_KEY , row].Value) == "True" )	{
							if (grd[COL_DATA_SYOU , row].Value.ToString() != "")	{
								MessageBox.Show (ERROR_KEY3 , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
								grd[COL_DATA_SYOU , row].Value = "";
							}
						}

						break;

				}
			}
			catch (Exception ex)	{
				// Any exception, such as a null cell value, is shown as a bare message and the
				// cell keeps its value.
				MessageBox.Show (ex.Message);
			}
		}


		///<summary>
		///	定義シートの各項目のセルの内容が変更された時の妥当性チェックの動作処理
		///</summary>
		///<param name="row">
		///	行
		///</param>
		///<parameter name="col">
		///	列
		///</parameter>
		///<parameter name="e">
		///	イベントデータを伝えるCellValidatingイベントを処理するメソッドにより使用されるデータを含むオブジェクト
		///</parameter>
		private bool S_cellValidatingCheck (int row , int col , DataGridViewCellValidatingEventArgs e)	{

			DataGridView grd = grdTableLayout;

			try	{
				if (Convert.ToString (grd[COL_DATA_TYPE , row].Value) != "")	{
					plaCom.getKataValue ( grd[COL_DATA_TYPE , row].Value.ToString());
				}


				switch (grd.Columns[col].Name)	{

					//項目名
					case COL_DATA_COLNM:

						// Names longer than 50 characters return false; an empty name is accepted.
						if (e.FormattedValue.ToString() != "")	{
							int s1 = e.FormattedValue.ToString().Length;

							if (s1 > 50)	{
								MessageBox.Show (ERROR_COLNM_MAX , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

								return false;
							}
						}

						break;

					//桁数
					case COL_DATA_KETA:

						if (e.FormattedValue.ToString() != "")	{
							int s2;

							// Lengths must be 1 to 256. An entry that is not a whole number in
							// that range is refused the same way.
							if (Int32.TryParse (e.FormattedValue.ToString(), out s2) == false || s2 < 1 || s2 > 256)	{
								MessageBox.Show (ERROR_KETA_HANI , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

								return false;
							}

						}

						break;

					//小数部
					case COL_DATA_SYOU:

						if (e.FormattedValue.ToString() != "")	{
							int s3;

							// Decimal places must be a whole number from 1 to 10, so 0 is refused.
							if (Int32.TryParse (e.FormattedValue.ToString(), out s3) == false || s3 < 1 || s3 > 10)	{
								MessageBox.Show (ERROR_SYOUSU_HANI , "定義エラー" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);

								return false;
							}

						}

						break;

				}
			}
			catch (Exception ex)	{
				// After an exception the message is shown and the method still returns true.
				MessageBox.Show (ex.Message);
			}

			return true;
		}

		#endregion

		#region 便利関数

		///<summary>
		///	ゼロサプレスを行う種類のデータ型を参照するメソッド
		///
		///	※ プレビュー時の調整用
		///</summary>
		///<param name="kata">
		///	型サブ番号
		///</param>
		///<returns>
		///	true	: ゼロサプレスを行わない
		///	false	: ゼロサプレスを行う
		///</returns>
		private bool C_getZeroSuppress (string kata)	{

			bool retTF = false;

			if (kata == null || kata == "")	{
				return false;
			}

			// Only "10" gives true; "11", any other code and null or empty give false.
			switch (kata)	{
				case "10":			//小数なし

					retTF = true;
					break;

				case "11":			//整数
					retTF = false;
					break;
			}

			return retTF;

		}


		///<summary>
		///	ユニークキーの状態を決定するメソッド
		///
		///	ユニークキーの数、最初のユニークキーの位置を決めます。
		///</summary>
		private void C_keyHantei()	{

			// numKey and numFirstKey are reset first, so with no qualifying key column they stay 0
			// and -1 and S_getText skips key numbering.
			numKey = 0;
			numFirstKey = -1;

			for (int i=0; i < dtData.Rows.Count; i++)	{
				// A key column counts in default mode, or when it is outside pattern and repeat
				// output and either is not a pattern key under the two pattern dummy modes or the
				// mode is DefSetDum.
				if (dtData.Rows[i][COL_DATA_KEY].ToString() == "True" && optDefault.Checked == true ||
					//この行は最初、パターンフラグを採用してたけど、クリアぽい採番の処理のせいで入力情報でユニーク判定するように変更しました。
					//2016/01/13
					(dtData.Rows[i][COL_DATA_KEY].ToString() == "True" && C_checkPatternOutColumn(i) != true &&
					C_checkRepeatOutColumn(i) != true && 
                    (dtData.Rows[i][COL_DATA_PAT_KEY].ToString() != "True" && (optPatternDum.Checked == true || optSetPDum.Checked == true) || optDefSetDum.Checked == true)))	{

						// numKey is the total length of counted keys, e.g. lengths 1 and 2 give 3;
						// an empty length throws.
						numKey += Int32.Parse (dtData.Rows[i][COL_DATA_KETA].ToString());

					if (numFirstKey < 0)	{
						numFirstKey = i;
					}
				}
			}

		}


		///<summary>
		///	データ行を作成したときに、ユニーク制約の問題(データ内の重複)を起こしていないかを確認するメソッドです。
		///</summary>
		///<returns>
		///	true	: 重複あり
		///	false	: 重複なし
		///</returns>
		private bool C_checkKeyDouble()	{

			bool bRet = false;

			// A sorted copy is made so that duplicates become neighbours; dtKeyCheck must have a
			// column named "KEY".
			DataView dv = new DataView(dtKeyCheck);
			dv.Sort = "KEY";

			DataTable dtWK = dv.ToTable().Copy();



			string preValue = "";

			for (int i=0; i < dtWK.Rows.Count; i++)	{
				// The i != 0 check stops an empty first key from matching the initial preValue;
				// e.g. A02, A01, A02 sort to A01, A02, A02 and return true.
				if (preValue == dtWK.Rows[i][0].ToString() && i != 0)	{
					bRet = true;

					break;
				}
				preValue = dtWK.Rows[i][0].ToString();
			
			}

			return bRet;

		}


		///<summary>
		///	定義シートのファイルが使用されているかどうか調べます。
		///</summary>
		///<parameter name="dt">
		///	定義シートのデータ内容が格納されているテーブル
		///</parameter>
		///<returns>
		///	true	: 使用されている
		///	false	: 使用されていない
		///</returns>
		private bool C_defineFileCheck (DataTable dt)	{

			// Only the layout is compared: the same column count and the same names in the same
			// order; rows are not looked at.
			if (dtDataTmp.Columns.Count != dt.Columns.Count)	{
				return false;
			}
			for (int i=0; i < dtDataTmp.Columns.Count; i++)	{
				if (dtDataTmp.Columns[i].ColumnName != dt.Columns[i].ColumnName)	{
					return false;
				}
			}

			return true;
		}
		#endregion
	}
}
