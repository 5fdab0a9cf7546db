/*
 * Builds the main form's controls, their layout and their event handlers in one pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PlaData
{
    public partial class Fmain : Form
    {
        /// <summary>
        /// Layout stays suspended until all the controls are configured, then it resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fmain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdTableLayout = new plaGrid();
            this.numUpDownLineCnt = new System.Windows.Forms.NumericUpDown();
            this.btnExecute = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.chkHeader = new System.Windows.Forms.CheckBox();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.optCma = new System.Windows.Forms.RadioButton();
            this.optTab = new System.Windows.Forms.RadioButton();
            this.btnAutoSet = new System.Windows.Forms.Button();
            this.numUpDownAutoSet = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.panelKukuri = new System.Windows.Forms.Panel();
            this.optNasi = new System.Windows.Forms.RadioButton();
            this.optSingle = new System.Windows.Forms.RadioButton();
            this.optDouble = new System.Windows.Forms.RadioButton();
            this.panelKugiri = new System.Windows.Forms.Panel();
            this.optKotei = new System.Windows.Forms.RadioButton();
            this.chkBoxKaigyou = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.optDefSetDum = new System.Windows.Forms.RadioButton();
            this.optDefSet = new System.Windows.Forms.RadioButton();
            this.optPatternDum = new System.Windows.Forms.RadioButton();
            this.optSetPDum = new System.Windows.Forms.RadioButton();
            this.optSetP = new System.Windows.Forms.RadioButton();
            this.optPattern = new System.Windows.Forms.RadioButton();
            this.optDefault = new System.Windows.Forms.RadioButton();
            this.btnPrev = new System.Windows.Forms.Button();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.lblLineCnt = new System.Windows.Forms.Label();
            this.chkBoxMax = new System.Windows.Forms.CheckBox();
            this.chkBoxRetu = new System.Windows.Forms.CheckBox();
            this.chkBoxRandom = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbKakutyousi = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOutFile = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.lblDir = new System.Windows.Forms.Label();
            this.txtOutFile = new System.Windows.Forms.TextBox();
            this.txtOutFolderPath = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.行挿入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtLineCount = new System.Windows.Forms.TextBox();
            this.menuStripClear = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tStripClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tStripAllClear = new System.Windows.Forms.ToolStripMenuItem();
            this.gBoxOutType = new System.Windows.Forms.GroupBox();
            this.btnErrorCk2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.chkAllPattern = new System.Windows.Forms.CheckBox();
            this.chkDummy = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbOutMode = new System.Windows.Forms.ComboBox();
            this.btnHaniMode = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnFileOpen = new System.Windows.Forms.ToolStripButton();
            this.btnFileSave = new System.Windows.Forms.ToolStripButton();
            this.tBtnHaniItem = new System.Windows.Forms.ToolStripButton();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConnect = new System.Windows.Forms.ToolStripButton();
            this.btnDefineGet = new System.Windows.Forms.ToolStripButton();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.gPrev = new System.Windows.Forms.DataGridView();
            this.btnGridPrev = new System.Windows.Forms.Button();
            this.rTxtPrev = new System.Windows.Forms.RichTextBox();
            this.btnTxtPrev = new System.Windows.Forms.Button();
            this.tLPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelPrev = new System.Windows.Forms.Panel();
            this.btnErrorCk = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.panelDefine = new System.Windows.Forms.Panel();
            this.lblHelp = new System.Windows.Forms.Label();
            this.tBtnHelp = new System.Windows.Forms.CheckBox();
            this.panelAutoCreate = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tBtnPrev = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdTableLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAutoSet)).BeginInit();
            this.panelKukuri.SuspendLayout();
            this.panelKugiri.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.menuStripClear.SuspendLayout();
            this.gBoxOutType.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gPrev)).BeginInit();
            this.tLPanel.SuspendLayout();
            this.panelPrev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.panelDefine.SuspendLayout();
            this.panelAutoCreate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdTableLayout
            // 
            this.grdTableLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdTableLayout.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.grdTableLayout.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdTableLayout.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdTableLayout.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdTableLayout.Location = new System.Drawing.Point(0, 40);
            this.grdTableLayout.Name = "grdTableLayout";
            this.grdTableLayout.RowTemplate.Height = 21;
            this.grdTableLayout.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdTableLayout.Size = new System.Drawing.Size(795, 200);
            this.grdTableLayout.TabIndex = 23;
            this.grdTableLayout.TabStop = false;
            this.grdTableLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdTableLayout_MouseDown);
            this.grdTableLayout.Enter += new System.EventHandler(this.grdTableLayout_Enter);
            this.grdTableLayout.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTableLayout_CellClick);
            this.grdTableLayout.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTableLayout_CellDoubleClick);
            this.grdTableLayout.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTableLayout_CellValidated);
            this.grdTableLayout.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdTableLayout_CellFormatting);
            this.grdTableLayout.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grdTableLayout_CellValidating);
            this.grdTableLayout.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdTableLayout_RowPostPaint);
            this.grdTableLayout.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdTableLayout_EditingControlShowing);
            this.grdTableLayout.CurrentCellChanged += new System.EventHandler(this.grdTableLayout_CurrentCellChanged);
            this.grdTableLayout.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTableLayout_CellEnter);
            // 
            // numUpDownLineCnt
            // 
            this.numUpDownLineCnt.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUpDownLineCnt.Location = new System.Drawing.Point(679, 23);
            this.numUpDownLineCnt.Maximum = new decimal(new int[] {
                1000000,
                0,
                0,
                0});
            this.numUpDownLineCnt.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numUpDownLineCnt.Name = "numUpDownLineCnt";
            this.numUpDownLineCnt.Size = new System.Drawing.Size(86, 22);
            this.numUpDownLineCnt.TabIndex = 151;
            this.numUpDownLineCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUpDownLineCnt.ThousandsSeparator = true;
            this.numUpDownLineCnt.Value = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.numUpDownLineCnt.ValueChanged += new System.EventHandler(this.numUpDownLineCnt_ValueChanged);
            // 
            // btnExecute
            // 
            this.btnExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExecute.ImageIndex = 4;
            this.btnExecute.ImageList = this.imageList2;
            this.btnExecute.Location = new System.Drawing.Point(594, 23);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(81, 22);
            this.btnExecute.TabIndex = 150;
            this.btnExecute.Text = "出力実行";
            this.btnExecute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "clear.ico");
            this.imageList2.Images.SetKeyName(1, "hani.ico");
            this.imageList2.Images.SetKeyName(2, "item.ico");
            this.imageList2.Images.SetKeyName(3, "拡大1.ico");
            this.imageList2.Images.SetKeyName(4, "out1.ico");
            this.imageList2.Images.SetKeyName(5, "自動作成.ico");
            this.imageList2.Images.SetKeyName(6, "ヘルプ.GIF");
            this.imageList2.Images.SetKeyName(7, "プレビュー表示22.ico");
            this.imageList2.Images.SetKeyName(8, "error4.ico");
            // 
            // chkHeader
            // 
            this.chkHeader.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeader.AutoSize = true;
            this.chkHeader.Checked = true;
            this.chkHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeader.Location = new System.Drawing.Point(66, 519);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Size = new System.Drawing.Size(41, 22);
            this.chkHeader.TabIndex = 31;
            this.chkHeader.Text = COL_OPT_HEAD;
            this.chkHeader.UseVisualStyleBackColor = true;
            this.chkHeader.CheckedChanged += new System.EventHandler(this.chkHeader_CheckedChanged);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "データ定義";
            // 
            // optCma
            // 
            this.optCma.Appearance = System.Windows.Forms.Appearance.Button;
            this.optCma.AutoSize = true;
            this.optCma.BackColor = System.Drawing.Color.DimGray;
            this.optCma.Checked = true;
            this.optCma.ForeColor = System.Drawing.Color.White;
            this.optCma.Location = new System.Drawing.Point(7, 3);
            this.optCma.Name = "optCma";
            this.optCma.Size = new System.Drawing.Size(23, 22);
            this.optCma.TabIndex = 81;
            this.optCma.TabStop = true;
            this.optCma.Text = "，";
            this.optCma.UseVisualStyleBackColor = false;
            this.optCma.CheckedChanged += new System.EventHandler(this.optCma_CheckedChanged);
            // 
            // optTab
            // 
            this.optTab.Appearance = System.Windows.Forms.Appearance.Button;
            this.optTab.AutoSize = true;
            this.optTab.ForeColor = System.Drawing.Color.Black;
            this.optTab.Location = new System.Drawing.Point(29, 3);
            this.optTab.Name = "optTab";
            this.optTab.Size = new System.Drawing.Size(38, 22);
            this.optTab.TabIndex = 82;
            this.optTab.Text = "TAB";
            this.optTab.UseVisualStyleBackColor = true;
            this.optTab.CheckedChanged += new System.EventHandler(this.optTab_CheckedChanged);
            // 
            // btnAutoSet
            // 
            this.btnAutoSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutoSet.ImageIndex = 5;
            this.btnAutoSet.ImageList = this.imageList2;
            this.btnAutoSet.Location = new System.Drawing.Point(89, 1);
            this.btnAutoSet.Name = "btnAutoSet";
            this.btnAutoSet.Size = new System.Drawing.Size(79, 21);
            this.btnAutoSet.TabIndex = 15;
            this.btnAutoSet.Text = "自動作成";
            this.btnAutoSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAutoSet.UseVisualStyleBackColor = false;
            this.btnAutoSet.Click += new System.EventHandler(this.btnAutoSet_Click);
            // 
            // numUpDownAutoSet
            // 
            this.numUpDownAutoSet.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUpDownAutoSet.Location = new System.Drawing.Point(46, 2);
            this.numUpDownAutoSet.Maximum = new decimal(new int[] {
                1000,
                0,
                0,
                0});
            this.numUpDownAutoSet.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numUpDownAutoSet.Name = "numUpDownAutoSet";
            this.numUpDownAutoSet.Size = new System.Drawing.Size(39, 19);
            this.numUpDownAutoSet.TabIndex = 14;
            this.numUpDownAutoSet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUpDownAutoSet.Value = new decimal(new int[] {
                20,
                0,
                0,
                0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "項目数";
            // 
            // panelKukuri
            // 
            this.panelKukuri.BackColor = System.Drawing.SystemColors.Control;
            this.panelKukuri.Controls.Add(this.optNasi);
            this.panelKukuri.Controls.Add(this.optSingle);
            this.panelKukuri.Controls.Add(this.optDouble);
            this.panelKukuri.Location = new System.Drawing.Point(537, 518);
            this.panelKukuri.Name = "panelKukuri";
            this.panelKukuri.Size = new System.Drawing.Size(124, 28);
            this.panelKukuri.TabIndex = 90;
            // 
            // optNasi
            // 
            this.optNasi.Appearance = System.Windows.Forms.Appearance.Button;
            this.optNasi.AutoSize = true;
            this.optNasi.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optNasi.ForeColor = System.Drawing.Color.Black;
            this.optNasi.Location = new System.Drawing.Point(79, 3);
            this.optNasi.Name = "optNasi";
            this.optNasi.Size = new System.Drawing.Size(39, 22);
            this.optNasi.TabIndex = 93;
            this.optNasi.Text = "なし";
            this.optNasi.UseVisualStyleBackColor = true;
            this.optNasi.CheckedChanged += new System.EventHandler(this.optNasi_CheckedChanged);
            // 
            // optSingle
            // 
            this.optSingle.Appearance = System.Windows.Forms.Appearance.Button;
            this.optSingle.AutoSize = true;
            this.optSingle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optSingle.ForeColor = System.Drawing.Color.Black;
            this.optSingle.Location = new System.Drawing.Point(41, 3);
            this.optSingle.Name = "optSingle";
            this.optSingle.Size = new System.Drawing.Size(39, 22);
            this.optSingle.TabIndex = 92;
            this.optSingle.Text = " ’ ";
            this.optSingle.UseVisualStyleBackColor = true;
            this.optSingle.CheckedChanged += new System.EventHandler(this.optSingle_CheckedChanged);
            // 
            // optDouble
            // 
            this.optDouble.Appearance = System.Windows.Forms.Appearance.Button;
            this.optDouble.AutoSize = true;
            this.optDouble.Checked = true;
            this.optDouble.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optDouble.ForeColor = System.Drawing.Color.Black;
            this.optDouble.Location = new System.Drawing.Point(3, 3);
            this.optDouble.Name = "optDouble";
            this.optDouble.Size = new System.Drawing.Size(39, 22);
            this.optDouble.TabIndex = 91;
            this.optDouble.TabStop = true;
            this.optDouble.Text = " ” ";
            this.optDouble.UseVisualStyleBackColor = true;
            this.optDouble.CheckedChanged += new System.EventHandler(this.optDouble_CheckedChanged);
            // 
            // panelKugiri
            // 
            this.panelKugiri.BackColor = System.Drawing.SystemColors.Control;
            this.panelKugiri.Controls.Add(this.optKotei);
            this.panelKugiri.Controls.Add(this.optTab);
            this.panelKugiri.Controls.Add(this.optCma);
            this.panelKugiri.Location = new System.Drawing.Point(408, 517);
            this.panelKugiri.Name = "panelKugiri";
            this.panelKugiri.Size = new System.Drawing.Size(123, 28);
            this.panelKugiri.TabIndex = 80;
            // 
            // optKotei
            // 
            this.optKotei.Appearance = System.Windows.Forms.Appearance.Button;
            this.optKotei.AutoSize = true;
            this.optKotei.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.optKotei.ForeColor = System.Drawing.Color.Black;
            this.optKotei.Location = new System.Drawing.Point(66, 3);
            this.optKotei.Name = "optKotei";
            this.optKotei.Size = new System.Drawing.Size(51, 22);
            this.optKotei.TabIndex = 83;
            this.optKotei.Text = "固定長";
            this.optKotei.UseVisualStyleBackColor = false;
            this.optKotei.CheckedChanged += new System.EventHandler(this.optKotei_CheckedChanged);
            // 
            // chkBoxKaigyou
            // 
            this.chkBoxKaigyou.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBoxKaigyou.AutoSize = true;
            this.chkBoxKaigyou.Checked = true;
            this.chkBoxKaigyou.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxKaigyou.Location = new System.Drawing.Point(106, 519);
            this.chkBoxKaigyou.Name = "chkBoxKaigyou";
            this.chkBoxKaigyou.Size = new System.Drawing.Size(39, 22);
            this.chkBoxKaigyou.TabIndex = 32;
            this.chkBoxKaigyou.Text = "改行";
            this.chkBoxKaigyou.UseVisualStyleBackColor = true;
            this.chkBoxKaigyou.CheckedChanged += new System.EventHandler(this.chkBoxKaigyou_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.optDefSetDum);
            this.panel2.Controls.Add(this.optDefSet);
            this.panel2.Controls.Add(this.optPatternDum);
            this.panel2.Controls.Add(this.optSetPDum);
            this.panel2.Controls.Add(this.optSetP);
            this.panel2.Controls.Add(this.optPattern);
            this.panel2.Controls.Add(this.optDefault);
            this.panel2.Location = new System.Drawing.Point(725, 523);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(32, 31);
            this.panel2.TabIndex = 31;
            this.panel2.Visible = false;
            // 
            // optDefSetDum
            // 
            this.optDefSetDum.AutoSize = true;
            this.optDefSetDum.ForeColor = System.Drawing.Color.MidnightBlue;
            this.optDefSetDum.Location = new System.Drawing.Point(217, 8);
            this.optDefSetDum.Name = "optDefSetDum";
            this.optDefSetDum.Size = new System.Drawing.Size(125, 16);
            this.optDefSetDum.TabIndex = 33;
            this.optDefSetDum.Text = "単純(指定値)＋ﾀﾞﾐｰ";
            this.optDefSetDum.UseVisualStyleBackColor = true;
            this.optDefSetDum.CheckedChanged += new System.EventHandler(this.optDefSetDum_CheckedChanged);
            // 
            // optDefSet
            // 
            this.optDefSet.AutoSize = true;
            this.optDefSet.ForeColor = System.Drawing.Color.MidnightBlue;
            this.optDefSet.Location = new System.Drawing.Point(120, 8);
            this.optDefSet.Name = "optDefSet";
            this.optDefSet.Size = new System.Drawing.Size(91, 16);
            this.optDefSet.TabIndex = 32;
            this.optDefSet.Text = "単純(指定値)";
            this.optDefSet.UseVisualStyleBackColor = true;
            this.optDefSet.CheckedChanged += new System.EventHandler(this.optDefSet_CheckedChanged);
            // 
            // optPatternDum
            // 
            this.optPatternDum.AutoSize = true;
            this.optPatternDum.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.optPatternDum.Location = new System.Drawing.Point(600, 8);
            this.optPatternDum.Name = "optPatternDum";
            this.optPatternDum.Size = new System.Drawing.Size(101, 16);
            this.optPatternDum.TabIndex = 37;
            this.optPatternDum.Text = "全ﾊﾟﾀｰﾝ＋ﾀﾞﾐｰ";
            this.optPatternDum.UseVisualStyleBackColor = true;
            this.optPatternDum.CheckedChanged += new System.EventHandler(this.optPatternDum_CheckedChanged);
            // 
            // optSetPDum
            // 
            this.optSetPDum.AutoSize = true;
            this.optSetPDum.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.optSetPDum.Location = new System.Drawing.Point(419, 8);
            this.optSetPDum.Name = "optSetPDum";
            this.optSetPDum.Size = new System.Drawing.Size(89, 16);
            this.optSetPDum.TabIndex = 35;
            this.optSetPDum.Text = "ﾊﾟﾀｰﾝ＋ﾀﾞﾐｰ";
            this.optSetPDum.UseVisualStyleBackColor = true;
            this.optSetPDum.CheckedChanged += new System.EventHandler(this.optSetPDum_CheckedChanged);
            // 
            // optSetP
            // 
            this.optSetP.AutoSize = true;
            this.optSetP.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.optSetP.Location = new System.Drawing.Point(358, 8);
            this.optSetP.Name = "optSetP";
            this.optSetP.Size = new System.Drawing.Size(55, 16);
            this.optSetP.TabIndex = 34;
            this.optSetP.Text = COL_DATA_PATTERN;
            this.optSetP.UseVisualStyleBackColor = true;
            this.optSetP.CheckedChanged += new System.EventHandler(this.optPatAndDef_CheckedChanged);
            // 
            // optPattern
            // 
            this.optPattern.AutoSize = true;
            this.optPattern.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.optPattern.Location = new System.Drawing.Point(527, 8);
            this.optPattern.Name = "optPattern";
            this.optPattern.Size = new System.Drawing.Size(67, 16);
            this.optPattern.TabIndex = 36;
            this.optPattern.Text = "全ﾊﾟﾀｰﾝ";
            this.optPattern.UseVisualStyleBackColor = true;
            this.optPattern.CheckedChanged += new System.EventHandler(this.optPattern_CheckedChanged);
            // 
            // optDefault
            // 
            this.optDefault.AutoSize = true;
            this.optDefault.ForeColor = System.Drawing.Color.MidnightBlue;
            this.optDefault.Location = new System.Drawing.Point(5, 8);
            this.optDefault.Name = "optDefault";
            this.optDefault.Size = new System.Drawing.Size(96, 16);
            this.optDefault.TabIndex = 31;
            this.optDefault.Text = "単純（ﾌﾙﾀﾞﾐｰ）";
            this.optDefault.UseVisualStyleBackColor = true;
            this.optDefault.CheckedChanged += new System.EventHandler(this.optDefault_CheckedChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrev.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrev.ImageIndex = 0;
            this.btnPrev.ImageList = this.imageList3;
            this.btnPrev.Location = new System.Drawing.Point(693, 6);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(78, 21);
            this.btnPrev.TabIndex = 80;
            this.btnPrev.Text = "拡大画面";
            this.btnPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "拡大1.ico");
            // 
            // lblLineCnt
            // 
            this.lblLineCnt.AutoSize = true;
            this.lblLineCnt.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLineCnt.Location = new System.Drawing.Point(772, 31);
            this.lblLineCnt.Name = "lblLineCnt";
            this.lblLineCnt.Size = new System.Drawing.Size(16, 11);
            this.lblLineCnt.TabIndex = 21;
            this.lblLineCnt.Text = "件";
            // 
            // chkBoxMax
            // 
            this.chkBoxMax.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBoxMax.AutoSize = true;
            this.chkBoxMax.ForeColor = System.Drawing.Color.Black;
            this.chkBoxMax.Location = new System.Drawing.Point(333, 519);
            this.chkBoxMax.Name = "chkBoxMax";
            this.chkBoxMax.Size = new System.Drawing.Size(61, 22);
            this.chkBoxMax.TabIndex = 72;
            this.chkBoxMax.Text = "全桁埋め";
            this.chkBoxMax.UseVisualStyleBackColor = true;
            this.chkBoxMax.CheckedChanged += new System.EventHandler(this.chkBoxMax_CheckedChanged);
            // 
            // chkBoxRetu
            // 
            this.chkBoxRetu.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBoxRetu.AutoSize = true;
            this.chkBoxRetu.BackColor = System.Drawing.Color.DimGray;
            this.chkBoxRetu.ForeColor = System.Drawing.Color.White;
            this.chkBoxRetu.Location = new System.Drawing.Point(156, 519);
            this.chkBoxRetu.Name = "chkBoxRetu";
            this.chkBoxRetu.Size = new System.Drawing.Size(100, 22);
            this.chkBoxRetu.TabIndex = 70;
            this.chkBoxRetu.Text = "値に列名を含める";
            this.chkBoxRetu.UseVisualStyleBackColor = false;
            this.chkBoxRetu.CheckedChanged += new System.EventHandler(this.chkBoxRetu_CheckedChanged);
            // 
            // chkBoxRandom
            // 
            this.chkBoxRandom.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBoxRandom.AutoSize = true;
            this.chkBoxRandom.ForeColor = System.Drawing.Color.Black;
            this.chkBoxRandom.Location = new System.Drawing.Point(255, 519);
            this.chkBoxRandom.Name = "chkBoxRandom";
            this.chkBoxRandom.Size = new System.Drawing.Size(79, 22);
            this.chkBoxRandom.TabIndex = 71;
            this.chkBoxRandom.Text = "ランダムデータ";
            this.chkBoxRandom.UseVisualStyleBackColor = true;
            this.chkBoxRandom.CheckedChanged += new System.EventHandler(this.chkBoxRandom_CheckedChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbKakutyousi);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.btnOutFile);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.lblDir);
            this.groupBox4.Controls.Add(this.txtOutFile);
            this.groupBox4.Controls.Add(this.txtOutFolderPath);
            this.groupBox4.Location = new System.Drawing.Point(10, 616);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(798, 54);
            this.groupBox4.TabIndex = 201;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "出力先";
            // 
            // cmbKakutyousi
            // 
            this.cmbKakutyousi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKakutyousi.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbKakutyousi.FormattingEnabled = true;
            this.cmbKakutyousi.Location = new System.Drawing.Point(731, 25);
            this.cmbKakutyousi.Name = "cmbKakutyousi";
            this.cmbKakutyousi.Size = new System.Drawing.Size(57, 21);
            this.cmbKakutyousi.TabIndex = 205;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(732, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 22;
            this.label5.Text = "拡張子";
            // 
            // btnOutFile
            // 
            this.btnOutFile.ImageIndex = 0;
            this.btnOutFile.ImageList = this.imageList1;
            this.btnOutFile.Location = new System.Drawing.Point(9, 25);
            this.btnOutFile.Name = "btnOutFile";
            this.btnOutFile.Size = new System.Drawing.Size(23, 22);
            this.btnOutFile.TabIndex = 202;
            this.btnOutFile.UseVisualStyleBackColor = true;
            this.btnOutFile.Click += new System.EventHandler(this.btnOutFile_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "開く.ico");
            this.imageList1.Images.SetKeyName(1, "key10.ico");
            this.imageList1.Images.SetKeyName(2, "no.ico");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(603, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "ファイル名";
            // 
            // lblDir
            // 
            this.lblDir.AutoSize = true;
            this.lblDir.Location = new System.Drawing.Point(50, 12);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(59, 12);
            this.lblDir.TabIndex = 18;
            this.lblDir.Text = "フォルダパス";
            // 
            // txtOutFile
            // 
            this.txtOutFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtOutFile.Location = new System.Drawing.Point(602, 27);
            this.txtOutFile.Name = "txtOutFile";
            this.txtOutFile.Size = new System.Drawing.Size(124, 19);
            this.txtOutFile.TabIndex = 204;
            // 
            // txtOutFolderPath
            // 
            this.txtOutFolderPath.Location = new System.Drawing.Point(35, 27);
            this.txtOutFolderPath.Name = "txtOutFolderPath";
            this.txtOutFolderPath.Size = new System.Drawing.Size(561, 19);
            this.txtOutFolderPath.TabIndex = 203;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.行挿入ToolStripMenuItem,
                this.行削除ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(107, 48);
            // 
            // 行挿入ToolStripMenuItem
            // 
            this.行挿入ToolStripMenuItem.Name = "行挿入ToolStripMenuItem";
            this.行挿入ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.行挿入ToolStripMenuItem.Text = "行挿入";
            this.行挿入ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.行挿入ToolStripMenuItem_MouseDown);
            // 
            // 行削除ToolStripMenuItem
            // 
            this.行削除ToolStripMenuItem.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.行削除ToolStripMenuItem.Text = "行削除";
            this.行削除ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.行削除ToolStripMenuItem_MouseDown);
            // 
            // txtLineCount
            // 
            this.txtLineCount.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtLineCount.Location = new System.Drawing.Point(681, 23);
            this.txtLineCount.Name = "txtLineCount";
            this.txtLineCount.ReadOnly = true;
            this.txtLineCount.Size = new System.Drawing.Size(84, 22);
            this.txtLineCount.TabIndex = 153;
            this.txtLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLineCount.Visible = false;
            // 
            // menuStripClear
            // 
            this.menuStripClear.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tStripClear,
                this.tStripAllClear});
            this.menuStripClear.Name = "menuStripClear";
            this.menuStripClear.Size = new System.Drawing.Size(155, 48);
            // 
            // tStripClear
            // 
            this.tStripClear.Image = ((System.Drawing.Image)(resources.GetObject("tStripClear.Image")));
            this.tStripClear.Name = "tStripClear";
            this.tStripClear.Size = new System.Drawing.Size(154, 22);
            this.tStripClear.Text = "クリア（指定値）";
            this.tStripClear.Click += new System.EventHandler(this.tStripClear_Click);
            // 
            // tStripAllClear
            // 
            this.tStripAllClear.Image = ((System.Drawing.Image)(resources.GetObject("tStripAllClear.Image")));
            this.tStripAllClear.Name = "tStripAllClear";
            this.tStripAllClear.Size = new System.Drawing.Size(154, 22);
            this.tStripAllClear.Text = "全クリア（指定値）";
            this.tStripAllClear.Click += new System.EventHandler(this.btnHaniClear_Click);
            // 
            // gBoxOutType
            // 
            this.gBoxOutType.BackColor = System.Drawing.SystemColors.Control;
            this.gBoxOutType.Controls.Add(this.btnErrorCk2);
            this.gBoxOutType.Controls.Add(this.label1);
            this.gBoxOutType.Controls.Add(this.cmbItem);
            this.gBoxOutType.Controls.Add(this.chkAllPattern);
            this.gBoxOutType.Controls.Add(this.chkDummy);
            this.gBoxOutType.Controls.Add(this.label6);
            this.gBoxOutType.Controls.Add(this.cmbOutMode);
            this.gBoxOutType.Controls.Add(this.btnExecute);
            this.gBoxOutType.Controls.Add(this.numUpDownLineCnt);
            this.gBoxOutType.Controls.Add(this.lblLineCnt);
            this.gBoxOutType.Controls.Add(this.txtLineCount);
            this.gBoxOutType.Location = new System.Drawing.Point(10, 554);
            this.gBoxOutType.Name = "gBoxOutType";
            this.gBoxOutType.Size = new System.Drawing.Size(798, 56);
            this.gBoxOutType.TabIndex = 181;
            this.gBoxOutType.TabStop = false;
            this.gBoxOutType.Text = "出力";
            // 
            // btnErrorCk2
            // 
            this.btnErrorCk2.BackColor = System.Drawing.SystemColors.Control;
            this.btnErrorCk2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnErrorCk2.ForeColor = System.Drawing.Color.Olive;
            this.btnErrorCk2.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnErrorCk2.ImageIndex = 8;
            this.btnErrorCk2.ImageList = this.imageList2;
            this.btnErrorCk2.Location = new System.Drawing.Point(564, 22);
            this.btnErrorCk2.Name = "btnErrorCk2";
            this.btnErrorCk2.Size = new System.Drawing.Size(23, 23);
            this.btnErrorCk2.TabIndex = 155;
            this.btnErrorCk2.TabStop = false;
            this.btnErrorCk2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnErrorCk2, "定義エラー一覧を表示します。");
            this.btnErrorCk2.UseVisualStyleBackColor = false;
            this.btnErrorCk2.Visible = false;
            this.btnErrorCk2.Click += new System.EventHandler(this.btnErrorCk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 154;
            this.label1.Text = "出力方式";
            // 
            // cmbItem
            // 
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Items.AddRange(new object[] {
                "有効",
                "無効"});
            this.cmbItem.Location = new System.Drawing.Point(240, 24);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(57, 20);
            this.cmbItem.TabIndex = 129;
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            // 
            // chkAllPattern
            // 
            this.chkAllPattern.AutoSize = true;
            this.chkAllPattern.Checked = true;
            this.chkAllPattern.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllPattern.Location = new System.Drawing.Point(437, 28);
            this.chkAllPattern.Name = "chkAllPattern";
            this.chkAllPattern.Size = new System.Drawing.Size(73, 16);
            this.chkAllPattern.TabIndex = 132;
            this.chkAllPattern.Text = "全パターン";
            this.chkAllPattern.UseVisualStyleBackColor = true;
            this.chkAllPattern.CheckedChanged += new System.EventHandler(this.chkAllPattern_CheckedChanged);
            // 
            // chkDummy
            // 
            this.chkDummy.AutoSize = true;
            this.chkDummy.Checked = true;
            this.chkDummy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDummy.Location = new System.Drawing.Point(338, 27);
            this.chkDummy.Name = "chkDummy";
            this.chkDummy.Size = new System.Drawing.Size(62, 16);
            this.chkDummy.TabIndex = 131;
            this.chkDummy.Text = "ダミー値";
            this.chkDummy.UseVisualStyleBackColor = true;
            this.chkDummy.CheckedChanged += new System.EventHandler(this.chkDummy_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(184, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 14);
            this.label6.TabIndex = 130;
            this.label6.Text = COL_DATA_DEFINE;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbOutMode
            // 
            this.cmbOutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutMode.FormattingEnabled = true;
            this.cmbOutMode.Items.AddRange(new object[] {
                "単純出力",
                "パターン出力"});
            this.cmbOutMode.Location = new System.Drawing.Point(69, 24);
            this.cmbOutMode.Name = "cmbOutMode";
            this.cmbOutMode.Size = new System.Drawing.Size(94, 20);
            this.cmbOutMode.TabIndex = 128;
            this.cmbOutMode.SelectedIndexChanged += new System.EventHandler(this.cmbOutMode_SelectedIndexChanged);
            // 
            // btnHaniMode
            // 
            this.btnHaniMode.BackColor = System.Drawing.SystemColors.Control;
            this.btnHaniMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHaniMode.ImageIndex = 2;
            this.btnHaniMode.ImageList = this.imageList2;
            this.btnHaniMode.Location = new System.Drawing.Point(720, 13);
            this.btnHaniMode.Name = "btnHaniMode";
            this.btnHaniMode.Size = new System.Drawing.Size(74, 21);
            this.btnHaniMode.TabIndex = 16;
            this.btnHaniMode.Text = "指定値 ";
            this.btnHaniMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnHaniMode, "範囲・ｱｲﾃﾑの指定");
            this.btnHaniMode.UseVisualStyleBackColor = false;
            this.btnHaniMode.Click += new System.EventHandler(this.btnHaniItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnNew,
                this.btnFileOpen,
                this.btnFileSave,
                this.tBtnHaniItem,
                this.sep1,
                this.btnConnect,
                this.btnDefineGet,
                this.btnInsert});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(816, 25);
            this.toolStrip1.TabIndex = 105;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "新規作成";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnFileOpen.Image")));
            this.btnFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(23, 22);
            this.btnFileOpen.Text = "定義取込";
            this.btnFileOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnFileSave
            // 
            this.btnFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFileSave.Image = ((System.Drawing.Image)(resources.GetObject("btnFileSave.Image")));
            this.btnFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.Size = new System.Drawing.Size(23, 22);
            this.btnFileSave.Text = "定義保存";
            this.btnFileSave.Click += new System.EventHandler(this.btnDefineSave_Click);
            // 
            // tBtnHaniItem
            // 
            this.tBtnHaniItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnHaniItem.Image = ((System.Drawing.Image)(resources.GetObject("tBtnHaniItem.Image")));
            this.tBtnHaniItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnHaniItem.Name = "tBtnHaniItem";
            this.tBtnHaniItem.Size = new System.Drawing.Size(23, 22);
            this.tBtnHaniItem.Text = "範囲・ｱｲﾃﾑ指定";
            this.tBtnHaniItem.Visible = false;
            this.tBtnHaniItem.Click += new System.EventHandler(this.btnHaniItem_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnConnect
            // 
            this.btnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnConnect.Image = ((System.Drawing.Image)(resources.GetObject("btnConnect.Image")));
            this.btnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(23, 22);
            this.btnConnect.Text = "DB接続";
            // 
            // btnDefineGet
            // 
            this.btnDefineGet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDefineGet.Image = ((System.Drawing.Image)(resources.GetObject("btnDefineGet.Image")));
            this.btnDefineGet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDefineGet.Name = "btnDefineGet";
            this.btnDefineGet.Size = new System.Drawing.Size(23, 22);
            this.btnDefineGet.Text = "テーブル定義取得";
            // 
            // btnInsert
            // 
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(23, 22);
            this.btnInsert.Text = "DBインサート";
            // 
            // gPrev
            // 
            this.gPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gPrev.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gPrev.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gPrev.DefaultCellStyle = dataGridViewCellStyle4;
            this.gPrev.Location = new System.Drawing.Point(2, 29);
            this.gPrev.Name = "gPrev";
            this.gPrev.RowTemplate.Height = 21;
            this.gPrev.Size = new System.Drawing.Size(793, 202);
            this.gPrev.TabIndex = 106;
            this.gPrev.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gPrev_KeyUp);
            // 
            // btnGridPrev
            // 
            this.btnGridPrev.BackColor = System.Drawing.SystemColors.Control;
            this.btnGridPrev.Location = new System.Drawing.Point(79, 3);
            this.btnGridPrev.Name = "btnGridPrev";
            this.btnGridPrev.Size = new System.Drawing.Size(75, 23);
            this.btnGridPrev.TabIndex = 22;
            this.btnGridPrev.Text = "セル表示";
            this.btnGridPrev.UseVisualStyleBackColor = false;
            this.btnGridPrev.Click += new System.EventHandler(this.btnGridPrev_Click);
            // 
            // rTxtPrev
            // 
            this.rTxtPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.rTxtPrev.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rTxtPrev.Location = new System.Drawing.Point(2, 29);
            this.rTxtPrev.Name = "rTxtPrev";
            this.rTxtPrev.ReadOnly = true;
            this.rTxtPrev.Size = new System.Drawing.Size(793, 202);
            this.rTxtPrev.TabIndex = 108;
            this.rTxtPrev.Text = "";
            this.rTxtPrev.WordWrap = false;
            // 
            // btnTxtPrev
            // 
            this.btnTxtPrev.BackColor = System.Drawing.SystemColors.Control;
            this.btnTxtPrev.Location = new System.Drawing.Point(3, 3);
            this.btnTxtPrev.Name = "btnTxtPrev";
            this.btnTxtPrev.Size = new System.Drawing.Size(75, 23);
            this.btnTxtPrev.TabIndex = 21;
            this.btnTxtPrev.Text = "テキスト表示";
            this.btnTxtPrev.UseVisualStyleBackColor = false;
            this.btnTxtPrev.Click += new System.EventHandler(this.btnTxtPrev_Click);
            // 
            // tLPanel
            // 
            this.tLPanel.ColumnCount = 1;
            this.tLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPanel.Controls.Add(this.panelPrev, 0, 1);
            this.tLPanel.Controls.Add(this.panelDefine, 0, 0);
            this.tLPanel.Location = new System.Drawing.Point(7, 26);
            this.tLPanel.Name = "tLPanel";
            this.tLPanel.RowCount = 2;
            this.tLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.02881F));
            this.tLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.97119F));
            this.tLPanel.Size = new System.Drawing.Size(801, 486);
            this.tLPanel.TabIndex = 0;
            // 
            // panelPrev
            // 
            this.panelPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrev.BackColor = System.Drawing.SystemColors.Control;
            this.panelPrev.Controls.Add(this.btnErrorCk);
            this.panelPrev.Controls.Add(this.lblMessage);
            this.panelPrev.Controls.Add(this.btnPrev);
            this.panelPrev.Controls.Add(this.picClose);
            this.panelPrev.Controls.Add(this.btnGridPrev);
            this.panelPrev.Controls.Add(this.btnTxtPrev);
            this.panelPrev.Controls.Add(this.rTxtPrev);
            this.panelPrev.Controls.Add(this.gPrev);
            this.panelPrev.Location = new System.Drawing.Point(3, 250);
            this.panelPrev.Name = "panelPrev";
            this.panelPrev.Size = new System.Drawing.Size(795, 233);
            this.panelPrev.TabIndex = 21;
            // 
            // btnErrorCk
            // 
            this.btnErrorCk.BackColor = System.Drawing.SystemColors.Control;
            this.btnErrorCk.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnErrorCk.ForeColor = System.Drawing.Color.Olive;
            this.btnErrorCk.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnErrorCk.ImageIndex = 8;
            this.btnErrorCk.ImageList = this.imageList2;
            this.btnErrorCk.Location = new System.Drawing.Point(175, 3);
            this.btnErrorCk.Name = "btnErrorCk";
            this.btnErrorCk.Size = new System.Drawing.Size(23, 23);
            this.btnErrorCk.TabIndex = 112;
            this.btnErrorCk.TabStop = false;
            this.btnErrorCk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnErrorCk, "定義エラー一覧を表示します。");
            this.btnErrorCk.UseVisualStyleBackColor = false;
            this.btnErrorCk.Visible = false;
            this.btnErrorCk.Click += new System.EventHandler(this.btnErrorCk_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(202, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(168, 12);
            this.lblMessage.TabIndex = 111;
            this.lblMessage.Text = "※プレビュー表示は最大100件まで";
            // 
            // picClose
            // 
            this.picClose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picClose.Image = ((System.Drawing.Image)(resources.GetObject("picClose.Image")));
            this.picClose.Location = new System.Drawing.Point(778, 11);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(14, 14);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picClose.TabIndex = 110;
            this.picClose.TabStop = false;
            this.toolTip.SetToolTip(this.picClose, "プレビュー画面を閉じます");
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // panelDefine
            // 
            this.panelDefine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDefine.Controls.Add(this.lblHelp);
            this.panelDefine.Controls.Add(this.tBtnHelp);
            this.panelDefine.Controls.Add(this.panelAutoCreate);
            this.panelDefine.Controls.Add(this.btnHaniMode);
            this.panelDefine.Controls.Add(this.grdTableLayout);
            this.panelDefine.Location = new System.Drawing.Point(3, 3);
            this.panelDefine.Name = "panelDefine";
            this.panelDefine.Size = new System.Drawing.Size(795, 241);
            this.panelDefine.TabIndex = 0;
            // 
            // lblHelp
            // 
            this.lblHelp.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHelp.ForeColor = System.Drawing.Color.LightSlateGray;
            this.lblHelp.Location = new System.Drawing.Point(27, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(505, 36);
            this.lblHelp.TabIndex = 159;
            this.lblHelp.Text = "定義入力\r\nごにょごにょごにょごにょごにょごにょごにょごにょごにょごにょごにょごにょ\r\nごにょごにょごにょごにょごにょごにょごにょごにょ";
            // 
            // tBtnHelp
            // 
            this.tBtnHelp.Appearance = System.Windows.Forms.Appearance.Button;
            this.tBtnHelp.AutoSize = true;
            this.tBtnHelp.Checked = true;
            this.tBtnHelp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tBtnHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.tBtnHelp.ImageIndex = 6;
            this.tBtnHelp.ImageList = this.imageList2;
            this.tBtnHelp.Location = new System.Drawing.Point(1, 4);
            this.tBtnHelp.Name = "tBtnHelp";
            this.tBtnHelp.Size = new System.Drawing.Size(22, 22);
            this.tBtnHelp.TabIndex = 160;
            this.tBtnHelp.TabStop = false;
            this.tBtnHelp.UseVisualStyleBackColor = true;
            this.tBtnHelp.Click += new System.EventHandler(this.tBtnHelp_Click);
            // 
            // panelAutoCreate
            // 
            this.panelAutoCreate.Controls.Add(this.btnAutoSet);
            this.panelAutoCreate.Controls.Add(this.numUpDownAutoSet);
            this.panelAutoCreate.Controls.Add(this.label2);
            this.panelAutoCreate.Location = new System.Drawing.Point(538, 12);
            this.panelAutoCreate.Name = "panelAutoCreate";
            this.panelAutoCreate.Size = new System.Drawing.Size(171, 24);
            this.panelAutoCreate.TabIndex = 14;
            // 
            // tBtnPrev
            // 
            this.tBtnPrev.Appearance = System.Windows.Forms.Appearance.Button;
            this.tBtnPrev.ForeColor = System.Drawing.Color.Black;
            this.tBtnPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tBtnPrev.ImageIndex = 7;
            this.tBtnPrev.ImageList = this.imageList2;
            this.tBtnPrev.Location = new System.Drawing.Point(706, 521);
            this.tBtnPrev.Name = "tBtnPrev";
            this.tBtnPrev.Size = new System.Drawing.Size(99, 22);
            this.tBtnPrev.TabIndex = 100;
            this.tBtnPrev.Text = COL_OPT_PREV;
            this.tBtnPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tBtnPrev.UseVisualStyleBackColor = true;
            this.tBtnPrev.CheckedChanged += new System.EventHandler(this.chkPrev_CheckedChanged);
            // 
            // Fmain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 679);
            this.Controls.Add(this.tBtnPrev);
            this.Controls.Add(this.panelKukuri);
            this.Controls.Add(this.chkBoxMax);
            this.Controls.Add(this.panelKugiri);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.chkBoxRandom);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tLPanel);
            this.Controls.Add(this.gBoxOutType);
            this.Controls.Add(this.chkBoxKaigyou);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chkBoxRetu);
            this.Controls.Add(this.chkHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Fmain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "プラデータ 4.0";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Fmain_DragDrop);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Fmain_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Fmain_FormClosing);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Fmain_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fmain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdTableLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAutoSet)).EndInit();
            this.panelKukuri.ResumeLayout(false);
            this.panelKukuri.PerformLayout();
            this.panelKugiri.ResumeLayout(false);
            this.panelKugiri.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.menuStripClear.ResumeLayout(false);
            this.gBoxOutType.ResumeLayout(false);
            this.gBoxOutType.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gPrev)).EndInit();
            this.tLPanel.ResumeLayout(false);
            this.panelPrev.ResumeLayout(false);
            this.panelPrev.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.panelDefine.ResumeLayout(false);
            this.panelDefine.PerformLayout();
            this.panelAutoCreate.ResumeLayout(false);
            this.panelAutoCreate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
