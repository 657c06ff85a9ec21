namespace GraphWinForm
{
  partial class FormGraph
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveFormulaAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveCoordinatesAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveImageAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.colorDialog1 = new System.Windows.Forms.ColorDialog();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tbFiles = new System.Windows.Forms.TabPage();
      this.btnSaveGraphImage = new System.Windows.Forms.Button();
      this.btnDeleteGraph = new System.Windows.Forms.Button();
      this.btnSaveCoordAs = new System.Windows.Forms.Button();
      this.btnSaveFormulaAs = new System.Windows.Forms.Button();
      this.btnSaveGraph = new System.Windows.Forms.Button();
      this.btnBuildGraph = new System.Windows.Forms.Button();
      this.label11 = new System.Windows.Forms.Label();
      this.cbSelectedGraphs = new System.Windows.Forms.ComboBox();
      this.tbFromFormula = new System.Windows.Forms.TabPage();
      this.helpAdvancedEntry = new System.Windows.Forms.LinkLabel();
      this.lblFormulaEnd = new System.Windows.Forms.Label();
      this.cbAdvancedEntry = new System.Windows.Forms.CheckBox();
      this.gbY = new System.Windows.Forms.GroupBox();
      this.tbYNum = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.tbYEnd = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.tbYStart = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.gbX = new System.Windows.Forms.GroupBox();
      this.tbXNum = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.tbXEnd = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.tbXStart = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblFormulaStart = new System.Windows.Forms.Label();
      this.btnDrawFromFormula = new System.Windows.Forms.Button();
      this.cbFunction = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.rtbFormula = new System.Windows.Forms.RichTextBox();
      this.tbSettings = new System.Windows.Forms.TabPage();
      this.panel2 = new System.Windows.Forms.Panel();
      this.llblShowMore = new System.Windows.Forms.LinkLabel();
      this.btnRefreshSettings = new System.Windows.Forms.Button();
      this.btnRightView = new System.Windows.Forms.Button();
      this.btnLeftView = new System.Windows.Forms.Button();
      this.btnSpin = new System.Windows.Forms.Button();
      this.label10 = new System.Windows.Forms.Label();
      this.tbXAxisAngle = new System.Windows.Forms.TextBox();
      this.gbColors = new System.Windows.Forms.GroupBox();
      this.lblColorAxis = new System.Windows.Forms.Label();
      this.lblColorSurface = new System.Windows.Forms.Label();
      this.btnColorAxis = new System.Windows.Forms.Button();
      this.btnColorSurface = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.tbYAxisAngle = new System.Windows.Forms.TextBox();
      this.gbAxisLines = new System.Windows.Forms.GroupBox();
      this.cbAxisLines = new System.Windows.Forms.ComboBox();
      this.cbBehindSurface = new System.Windows.Forms.CheckBox();
      this.gbSurfaceLines = new System.Windows.Forms.GroupBox();
      this.cbHideInvisible = new System.Windows.Forms.CheckBox();
      this.rbLines = new System.Windows.Forms.RadioButton();
      this.rbInterpolation = new System.Windows.Forms.RadioButton();
      this.tbFromCoord = new System.Windows.Forms.TabPage();
      this.btnDrawFromCoords = new System.Windows.Forms.Button();
      this.rtbCoordinates = new System.Windows.Forms.RichTextBox();
      this.pnlMessage = new System.Windows.Forms.Panel();
      this.lblMessage = new System.Windows.Forms.Label();
      this.pbGraph = new System.Windows.Forms.PictureBox();
      this.menuStrip1.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tbFiles.SuspendLayout();
      this.tbFromFormula.SuspendLayout();
      this.gbY.SuspendLayout();
      this.gbX.SuspendLayout();
      this.tbSettings.SuspendLayout();
      this.gbColors.SuspendLayout();
      this.gbAxisLines.SuspendLayout();
      this.gbSurfaceLines.SuspendLayout();
      this.tbFromCoord.SuspendLayout();
      this.pnlMessage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).BeginInit();
      this.SuspendLayout();
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.aboutToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(931, 24);
      this.menuStrip1.TabIndex = 3;
      this.menuStrip1.Text = "menuStrip1";
      this.menuStrip1.Visible = false;
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveFormulaAsToolStripMenuItem,
            this.saveCoordinatesAsToolStripMenuItem,
            this.saveImageAsToolStripMenuItem});
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(35, 20);
      this.toolStripMenuItem1.Text = "File";
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.openToolStripMenuItem.Text = "Open";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.btnLoadFromFile_Click);
      // 
      // saveToolStripMenuItem
      // 
      this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
      this.saveToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.saveToolStripMenuItem.Text = "Save";
      this.saveToolStripMenuItem.Click += new System.EventHandler(this.tsmiSave_Click);
      // 
      // saveFormulaAsToolStripMenuItem
      // 
      this.saveFormulaAsToolStripMenuItem.Name = "saveFormulaAsToolStripMenuItem";
      this.saveFormulaAsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.saveFormulaAsToolStripMenuItem.Text = "Save Formula As";
      this.saveFormulaAsToolStripMenuItem.Click += new System.EventHandler(this.btnSaveFormula_Click);
      // 
      // saveCoordinatesAsToolStripMenuItem
      // 
      this.saveCoordinatesAsToolStripMenuItem.Name = "saveCoordinatesAsToolStripMenuItem";
      this.saveCoordinatesAsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.saveCoordinatesAsToolStripMenuItem.Text = "Save Coordinates As";
      this.saveCoordinatesAsToolStripMenuItem.Click += new System.EventHandler(this.btnSaveCoords_Click);
      // 
      // saveImageAsToolStripMenuItem
      // 
      this.saveImageAsToolStripMenuItem.Name = "saveImageAsToolStripMenuItem";
      this.saveImageAsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.saveImageAsToolStripMenuItem.Text = "Save Image As";
      this.saveImageAsToolStripMenuItem.Click += new System.EventHandler(this.btnSaveImage_Click);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
      this.aboutToolStripMenuItem.Text = "About";
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
      this.splitContainer1.Panel1MinSize = 234;
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.pnlMessage);
      this.splitContainer1.Panel2.Controls.Add(this.pbGraph);
      this.splitContainer1.Size = new System.Drawing.Size(931, 529);
      this.splitContainer1.SplitterDistance = 244;
      this.splitContainer1.SplitterWidth = 6;
      this.splitContainer1.TabIndex = 7;
      this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tbFiles);
      this.tabControl1.Controls.Add(this.tbFromFormula);
      this.tabControl1.Controls.Add(this.tbSettings);
      this.tabControl1.Controls.Add(this.tbFromCoord);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(244, 529);
      this.tabControl1.TabIndex = 22;
      // 
      // tbFiles
      // 
      this.tbFiles.Controls.Add(this.btnSaveGraphImage);
      this.tbFiles.Controls.Add(this.btnDeleteGraph);
      this.tbFiles.Controls.Add(this.btnSaveCoordAs);
      this.tbFiles.Controls.Add(this.btnSaveFormulaAs);
      this.tbFiles.Controls.Add(this.btnSaveGraph);
      this.tbFiles.Controls.Add(this.btnBuildGraph);
      this.tbFiles.Controls.Add(this.label11);
      this.tbFiles.Controls.Add(this.cbSelectedGraphs);
      this.tbFiles.Location = new System.Drawing.Point(4, 22);
      this.tbFiles.Name = "tbFiles";
      this.tbFiles.Padding = new System.Windows.Forms.Padding(3);
      this.tbFiles.Size = new System.Drawing.Size(236, 503);
      this.tbFiles.TabIndex = 3;
      this.tbFiles.Text = "Saved";
      this.tbFiles.UseVisualStyleBackColor = true;
      // 
      // btnSaveGraphImage
      // 
      this.btnSaveGraphImage.Location = new System.Drawing.Point(11, 194);
      this.btnSaveGraphImage.Name = "btnSaveGraphImage";
      this.btnSaveGraphImage.Size = new System.Drawing.Size(160, 23);
      this.btnSaveGraphImage.TabIndex = 7;
      this.btnSaveGraphImage.Text = "Save Graph Image As";
      this.btnSaveGraphImage.UseVisualStyleBackColor = true;
      this.btnSaveGraphImage.Click += new System.EventHandler(this.btnSaveImage_Click);
      // 
      // btnDeleteGraph
      // 
      this.btnDeleteGraph.Location = new System.Drawing.Point(11, 239);
      this.btnDeleteGraph.Name = "btnDeleteGraph";
      this.btnDeleteGraph.Size = new System.Drawing.Size(160, 23);
      this.btnDeleteGraph.TabIndex = 6;
      this.btnDeleteGraph.Text = "Delete Selected Graph File";
      this.btnDeleteGraph.UseVisualStyleBackColor = true;
      this.btnDeleteGraph.Click += new System.EventHandler(this.btnDeleteGraph_Click);
      // 
      // btnSaveCoordAs
      // 
      this.btnSaveCoordAs.Location = new System.Drawing.Point(11, 169);
      this.btnSaveCoordAs.Name = "btnSaveCoordAs";
      this.btnSaveCoordAs.Size = new System.Drawing.Size(160, 23);
      this.btnSaveCoordAs.TabIndex = 5;
      this.btnSaveCoordAs.Text = "Save Graph Coordinates As";
      this.btnSaveCoordAs.UseVisualStyleBackColor = true;
      this.btnSaveCoordAs.Click += new System.EventHandler(this.btnSaveCoords_Click);
      // 
      // btnSaveFormulaAs
      // 
      this.btnSaveFormulaAs.Location = new System.Drawing.Point(11, 144);
      this.btnSaveFormulaAs.Name = "btnSaveFormulaAs";
      this.btnSaveFormulaAs.Size = new System.Drawing.Size(160, 23);
      this.btnSaveFormulaAs.TabIndex = 4;
      this.btnSaveFormulaAs.Text = "Save Graph Formula As";
      this.btnSaveFormulaAs.UseVisualStyleBackColor = true;
      this.btnSaveFormulaAs.Click += new System.EventHandler(this.btnSaveFormula_Click);
      // 
      // btnSaveGraph
      // 
      this.btnSaveGraph.Location = new System.Drawing.Point(11, 119);
      this.btnSaveGraph.Name = "btnSaveGraph";
      this.btnSaveGraph.Size = new System.Drawing.Size(160, 23);
      this.btnSaveGraph.TabIndex = 3;
      this.btnSaveGraph.Text = "Save Selected Graph";
      this.btnSaveGraph.UseVisualStyleBackColor = true;
      this.btnSaveGraph.Click += new System.EventHandler(this.tsmiSave_Click);
      // 
      // btnBuildGraph
      // 
      this.btnBuildGraph.Location = new System.Drawing.Point(11, 74);
      this.btnBuildGraph.Name = "btnBuildGraph";
      this.btnBuildGraph.Size = new System.Drawing.Size(160, 23);
      this.btnBuildGraph.TabIndex = 2;
      this.btnBuildGraph.Text = "Load and Buid Seleted Graph";
      this.btnBuildGraph.UseVisualStyleBackColor = true;
      this.btnBuildGraph.Click += new System.EventHandler(this.btnLoadFromFile_Click);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(8, 18);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(111, 13);
      this.label11.TabIndex = 1;
      this.label11.Text = "Select Saved Graphs:";
      // 
      // cbSelectedGraphs
      // 
      this.cbSelectedGraphs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbSelectedGraphs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbSelectedGraphs.FormattingEnabled = true;
      this.cbSelectedGraphs.Location = new System.Drawing.Point(11, 32);
      this.cbSelectedGraphs.MaxDropDownItems = 15;
      this.cbSelectedGraphs.Name = "cbSelectedGraphs";
      this.cbSelectedGraphs.Size = new System.Drawing.Size(215, 23);
      this.cbSelectedGraphs.TabIndex = 0;
      this.cbSelectedGraphs.SelectedIndexChanged += new System.EventHandler(this.cbSelectedGraphs_SelectedIndexChanged);
      // 
      // tbFromFormula
      // 
      this.tbFromFormula.Controls.Add(this.helpAdvancedEntry);
      this.tbFromFormula.Controls.Add(this.lblFormulaEnd);
      this.tbFromFormula.Controls.Add(this.cbAdvancedEntry);
      this.tbFromFormula.Controls.Add(this.gbY);
      this.tbFromFormula.Controls.Add(this.gbX);
      this.tbFromFormula.Controls.Add(this.lblFormulaStart);
      this.tbFromFormula.Controls.Add(this.btnDrawFromFormula);
      this.tbFromFormula.Controls.Add(this.cbFunction);
      this.tbFromFormula.Controls.Add(this.label2);
      this.tbFromFormula.Controls.Add(this.rtbFormula);
      this.tbFromFormula.Location = new System.Drawing.Point(4, 22);
      this.tbFromFormula.Name = "tbFromFormula";
      this.tbFromFormula.Padding = new System.Windows.Forms.Padding(3);
      this.tbFromFormula.Size = new System.Drawing.Size(236, 503);
      this.tbFromFormula.TabIndex = 1;
      this.tbFromFormula.Text = "Formula";
      this.tbFromFormula.UseVisualStyleBackColor = true;
      // 
      // helpAdvancedEntry
      // 
      this.helpAdvancedEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.helpAdvancedEntry.AutoSize = true;
      this.helpAdvancedEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.helpAdvancedEntry.Location = new System.Drawing.Point(216, 281);
      this.helpAdvancedEntry.Name = "helpAdvancedEntry";
      this.helpAdvancedEntry.Size = new System.Drawing.Size(14, 13);
      this.helpAdvancedEntry.TabIndex = 37;
      this.helpAdvancedEntry.TabStop = true;
      this.helpAdvancedEntry.Text = "?";
      this.helpAdvancedEntry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLinkClicked);
      // 
      // lblFormulaEnd
      // 
      this.lblFormulaEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblFormulaEnd.AutoSize = true;
      this.lblFormulaEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFormulaEnd.Location = new System.Drawing.Point(12, 279);
      this.lblFormulaEnd.Name = "lblFormulaEnd";
      this.lblFormulaEnd.Size = new System.Drawing.Size(54, 13);
      this.lblFormulaEnd.TabIndex = 36;
      this.lblFormulaEnd.Text = "return z;";
      // 
      // cbAdvancedEntry
      // 
      this.cbAdvancedEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cbAdvancedEntry.AutoSize = true;
      this.cbAdvancedEntry.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.cbAdvancedEntry.Location = new System.Drawing.Point(110, 280);
      this.cbAdvancedEntry.Name = "cbAdvancedEntry";
      this.cbAdvancedEntry.Size = new System.Drawing.Size(102, 17);
      this.cbAdvancedEntry.TabIndex = 35;
      this.cbAdvancedEntry.Text = "Advanced Entry";
      this.cbAdvancedEntry.UseVisualStyleBackColor = true;
      this.cbAdvancedEntry.CheckedChanged += new System.EventHandler(this.cbAdvancedEntry_CheckedChanged);
      // 
      // gbY
      // 
      this.gbY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.gbY.Controls.Add(this.tbYNum);
      this.gbY.Controls.Add(this.label9);
      this.gbY.Controls.Add(this.tbYEnd);
      this.gbY.Controls.Add(this.label6);
      this.gbY.Controls.Add(this.tbYStart);
      this.gbY.Controls.Add(this.label7);
      this.gbY.Location = new System.Drawing.Point(120, 309);
      this.gbY.Name = "gbY";
      this.gbY.Size = new System.Drawing.Size(110, 102);
      this.gbY.TabIndex = 34;
      this.gbY.TabStop = false;
      this.gbY.Text = " Y ";
      // 
      // tbYNum
      // 
      this.tbYNum.Location = new System.Drawing.Point(38, 70);
      this.tbYNum.Name = "tbYNum";
      this.tbYNum.Size = new System.Drawing.Size(65, 20);
      this.tbYNum.TabIndex = 36;
      this.tbYNum.Text = "20";
      this.tbYNum.TextChanged += new System.EventHandler(this.tbYNum_TextChanged);
      this.tbYNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(2, 73);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(35, 13);
      this.label9.TabIndex = 35;
      this.label9.Text = "points";
      // 
      // tbYEnd
      // 
      this.tbYEnd.Location = new System.Drawing.Point(39, 45);
      this.tbYEnd.Name = "tbYEnd";
      this.tbYEnd.Size = new System.Drawing.Size(65, 20);
      this.tbYEnd.TabIndex = 34;
      this.tbYEnd.Text = "100";
      this.tbYEnd.TextChanged += new System.EventHandler(this.tbYEnd_TextChanged);
      this.tbYEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(6, 48);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(19, 13);
      this.label6.TabIndex = 33;
      this.label6.Text = "to ";
      // 
      // tbYStart
      // 
      this.tbYStart.Location = new System.Drawing.Point(39, 20);
      this.tbYStart.Name = "tbYStart";
      this.tbYStart.Size = new System.Drawing.Size(65, 20);
      this.tbYStart.TabIndex = 32;
      this.tbYStart.Text = "0";
      this.tbYStart.TextChanged += new System.EventHandler(this.tbYStart_TextChanged);
      this.tbYStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(6, 23);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(27, 13);
      this.label7.TabIndex = 31;
      this.label7.Text = "from";
      // 
      // gbX
      // 
      this.gbX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.gbX.Controls.Add(this.tbXNum);
      this.gbX.Controls.Add(this.label8);
      this.gbX.Controls.Add(this.tbXEnd);
      this.gbX.Controls.Add(this.label5);
      this.gbX.Controls.Add(this.tbXStart);
      this.gbX.Controls.Add(this.label4);
      this.gbX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbX.Location = new System.Drawing.Point(6, 309);
      this.gbX.Name = "gbX";
      this.gbX.Size = new System.Drawing.Size(110, 102);
      this.gbX.TabIndex = 33;
      this.gbX.TabStop = false;
      this.gbX.Text = " X ";
      // 
      // tbXNum
      // 
      this.tbXNum.Location = new System.Drawing.Point(39, 70);
      this.tbXNum.Name = "tbXNum";
      this.tbXNum.Size = new System.Drawing.Size(65, 20);
      this.tbXNum.TabIndex = 32;
      this.tbXNum.Text = "20";
      this.tbXNum.TextChanged += new System.EventHandler(this.tbXNum_TextChanged);
      this.tbXNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(3, 73);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(35, 13);
      this.label8.TabIndex = 31;
      this.label8.Text = "points";
      // 
      // tbXEnd
      // 
      this.tbXEnd.Location = new System.Drawing.Point(39, 45);
      this.tbXEnd.Name = "tbXEnd";
      this.tbXEnd.Size = new System.Drawing.Size(65, 20);
      this.tbXEnd.TabIndex = 30;
      this.tbXEnd.Text = "100";
      this.tbXEnd.TextChanged += new System.EventHandler(this.tbXEnd_TextChanged);
      this.tbXEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 49);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(19, 13);
      this.label5.TabIndex = 29;
      this.label5.Text = "to ";
      // 
      // tbXStart
      // 
      this.tbXStart.Location = new System.Drawing.Point(39, 20);
      this.tbXStart.Name = "tbXStart";
      this.tbXStart.Size = new System.Drawing.Size(65, 20);
      this.tbXStart.TabIndex = 28;
      this.tbXStart.Text = "0";
      this.tbXStart.TextChanged += new System.EventHandler(this.tbXStart_TextChanged);
      this.tbXStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 23);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(27, 13);
      this.label4.TabIndex = 27;
      this.label4.Text = "from";
      // 
      // lblFormulaStart
      // 
      this.lblFormulaStart.AutoSize = true;
      this.lblFormulaStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFormulaStart.Location = new System.Drawing.Point(12, 55);
      this.lblFormulaStart.Name = "lblFormulaStart";
      this.lblFormulaStart.Size = new System.Drawing.Size(81, 13);
      this.lblFormulaStart.TabIndex = 24;
      this.lblFormulaStart.Text = "double z = 0;";
      // 
      // btnDrawFromFormula
      // 
      this.btnDrawFromFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnDrawFromFormula.Location = new System.Drawing.Point(6, 428);
      this.btnDrawFromFormula.Name = "btnDrawFromFormula";
      this.btnDrawFromFormula.Size = new System.Drawing.Size(160, 23);
      this.btnDrawFromFormula.TabIndex = 5;
      this.btnDrawFromFormula.Text = "Draw Graph from Formula";
      this.btnDrawFromFormula.UseVisualStyleBackColor = true;
      this.btnDrawFromFormula.Click += new System.EventHandler(this.btnDrawFromFormula_Click);
      // 
      // cbFunction
      // 
      this.cbFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbFunction.FormattingEnabled = true;
      this.cbFunction.Items.AddRange(new object[] {
            "Sin",
            "Sinh",
            "Cos",
            "Cosh",
            "Tan",
            "Tanh",
            "Log",
            "Log10",
            "Exp",
            "Sqrt",
            "Pow"});
      this.cbFunction.Location = new System.Drawing.Point(6, 22);
      this.cbFunction.Name = "cbFunction";
      this.cbFunction.Size = new System.Drawing.Size(224, 21);
      this.cbFunction.TabIndex = 4;
      this.cbFunction.SelectedIndexChanged += new System.EventHandler(this.cbFunction_SelectedIndexChanged);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(6, 9);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(115, 15);
      this.label2.TabIndex = 3;
      this.label2.Text = "Available Functions:";
      // 
      // rtbFormula
      // 
      this.rtbFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtbFormula.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtbFormula.Location = new System.Drawing.Point(6, 71);
      this.rtbFormula.Name = "rtbFormula";
      this.rtbFormula.Size = new System.Drawing.Size(224, 209);
      this.rtbFormula.TabIndex = 0;
      this.rtbFormula.Text = "";
      this.rtbFormula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtbFormula_KeyPress);
      this.rtbFormula.TextChanged += new System.EventHandler(this.rtbFormula_TextChanged);
      // 
      // tbSettings
      // 
      this.tbSettings.Controls.Add(this.panel2);
      this.tbSettings.Controls.Add(this.llblShowMore);
      this.tbSettings.Controls.Add(this.btnRefreshSettings);
      this.tbSettings.Controls.Add(this.btnRightView);
      this.tbSettings.Controls.Add(this.btnLeftView);
      this.tbSettings.Controls.Add(this.btnSpin);
      this.tbSettings.Controls.Add(this.label10);
      this.tbSettings.Controls.Add(this.tbXAxisAngle);
      this.tbSettings.Controls.Add(this.gbColors);
      this.tbSettings.Controls.Add(this.label1);
      this.tbSettings.Controls.Add(this.tbYAxisAngle);
      this.tbSettings.Controls.Add(this.gbAxisLines);
      this.tbSettings.Controls.Add(this.gbSurfaceLines);
      this.tbSettings.Location = new System.Drawing.Point(4, 22);
      this.tbSettings.Name = "tbSettings";
      this.tbSettings.Padding = new System.Windows.Forms.Padding(3);
      this.tbSettings.Size = new System.Drawing.Size(236, 503);
      this.tbSettings.TabIndex = 0;
      this.tbSettings.Text = "Settings";
      this.tbSettings.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel2.Location = new System.Drawing.Point(68, 211);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(147, 4);
      this.panel2.TabIndex = 35;
      // 
      // llblShowMore
      // 
      this.llblShowMore.AutoSize = true;
      this.llblShowMore.Location = new System.Drawing.Point(8, 200);
      this.llblShowMore.Name = "llblShowMore";
      this.llblShowMore.Size = new System.Drawing.Size(60, 13);
      this.llblShowMore.TabIndex = 34;
      this.llblShowMore.TabStop = true;
      this.llblShowMore.Text = "Show more";
      this.llblShowMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblShowMore_LinkClicked);
      // 
      // btnRefreshSettings
      // 
      this.btnRefreshSettings.Location = new System.Drawing.Point(11, 415);
      this.btnRefreshSettings.Name = "btnRefreshSettings";
      this.btnRefreshSettings.Size = new System.Drawing.Size(160, 23);
      this.btnRefreshSettings.TabIndex = 22;
      this.btnRefreshSettings.Text = "Refresh Graph";
      this.btnRefreshSettings.UseVisualStyleBackColor = true;
      this.btnRefreshSettings.Visible = false;
      this.btnRefreshSettings.Click += new System.EventHandler(this.btnRefresh_Click);
      // 
      // btnRightView
      // 
      this.btnRightView.Location = new System.Drawing.Point(120, 72);
      this.btnRightView.Name = "btnRightView";
      this.btnRightView.Size = new System.Drawing.Size(95, 23);
      this.btnRightView.TabIndex = 33;
      this.btnRightView.Text = "View from Right";
      this.btnRightView.UseVisualStyleBackColor = true;
      this.btnRightView.Click += new System.EventHandler(this.btnRightView_Click);
      // 
      // btnLeftView
      // 
      this.btnLeftView.Location = new System.Drawing.Point(11, 72);
      this.btnLeftView.Name = "btnLeftView";
      this.btnLeftView.Size = new System.Drawing.Size(95, 23);
      this.btnLeftView.TabIndex = 32;
      this.btnLeftView.Text = "View from Left";
      this.btnLeftView.UseVisualStyleBackColor = true;
      this.btnLeftView.Click += new System.EventHandler(this.btnLeftView_Click);
      // 
      // btnSpin
      // 
      this.btnSpin.Location = new System.Drawing.Point(147, 38);
      this.btnSpin.Name = "btnSpin";
      this.btnSpin.Size = new System.Drawing.Size(68, 23);
      this.btnSpin.TabIndex = 31;
      this.btnSpin.Text = "Spin";
      this.btnSpin.UseVisualStyleBackColor = true;
      this.btnSpin.Click += new System.EventHandler(this.btnSpin_Click);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(81, 24);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(57, 13);
      this.label10.TabIndex = 30;
      this.label10.Text = "turn angle:";
      // 
      // tbXAxisAngle
      // 
      this.tbXAxisAngle.Location = new System.Drawing.Point(84, 40);
      this.tbXAxisAngle.MaxLength = 3;
      this.tbXAxisAngle.Name = "tbXAxisAngle";
      this.tbXAxisAngle.Size = new System.Drawing.Size(55, 20);
      this.tbXAxisAngle.TabIndex = 29;
      this.tbXAxisAngle.Text = "30";
      this.tbXAxisAngle.TextChanged += new System.EventHandler(this.tbXAxisAngle_TextChanged);
      this.tbXAxisAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // gbColors
      // 
      this.gbColors.Controls.Add(this.lblColorAxis);
      this.gbColors.Controls.Add(this.lblColorSurface);
      this.gbColors.Controls.Add(this.btnColorAxis);
      this.gbColors.Controls.Add(this.btnColorSurface);
      this.gbColors.Location = new System.Drawing.Point(11, 108);
      this.gbColors.Name = "gbColors";
      this.gbColors.Size = new System.Drawing.Size(203, 82);
      this.gbColors.TabIndex = 28;
      this.gbColors.TabStop = false;
      this.gbColors.Text = "Colors";
      // 
      // lblColorAxis
      // 
      this.lblColorAxis.AutoSize = true;
      this.lblColorAxis.BackColor = System.Drawing.Color.Green;
      this.lblColorAxis.Location = new System.Drawing.Point(154, 54);
      this.lblColorAxis.Name = "lblColorAxis";
      this.lblColorAxis.Size = new System.Drawing.Size(37, 13);
      this.lblColorAxis.TabIndex = 14;
      this.lblColorAxis.Text = "          ";
      // 
      // lblColorSurface
      // 
      this.lblColorSurface.AutoSize = true;
      this.lblColorSurface.BackColor = System.Drawing.Color.Red;
      this.lblColorSurface.Location = new System.Drawing.Point(154, 24);
      this.lblColorSurface.Name = "lblColorSurface";
      this.lblColorSurface.Size = new System.Drawing.Size(37, 13);
      this.lblColorSurface.TabIndex = 13;
      this.lblColorSurface.Text = "          ";
      // 
      // btnColorAxis
      // 
      this.btnColorAxis.Location = new System.Drawing.Point(11, 48);
      this.btnColorAxis.Name = "btnColorAxis";
      this.btnColorAxis.Size = new System.Drawing.Size(128, 23);
      this.btnColorAxis.TabIndex = 12;
      this.btnColorAxis.Text = "Change Axis Color";
      this.btnColorAxis.UseVisualStyleBackColor = true;
      this.btnColorAxis.Click += new System.EventHandler(this.btnColorAxis_Click);
      // 
      // btnColorSurface
      // 
      this.btnColorSurface.Location = new System.Drawing.Point(11, 19);
      this.btnColorSurface.Name = "btnColorSurface";
      this.btnColorSurface.Size = new System.Drawing.Size(128, 23);
      this.btnColorSurface.TabIndex = 11;
      this.btnColorSurface.Text = "Change Surface Color";
      this.btnColorSurface.UseVisualStyleBackColor = true;
      this.btnColorSurface.Click += new System.EventHandler(this.btnColorSurface_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(8, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(67, 13);
      this.label1.TabIndex = 27;
      this.label1.Text = "Y axis angle:";
      // 
      // tbYAxisAngle
      // 
      this.tbYAxisAngle.Location = new System.Drawing.Point(11, 40);
      this.tbYAxisAngle.MaxLength = 3;
      this.tbYAxisAngle.Name = "tbYAxisAngle";
      this.tbYAxisAngle.Size = new System.Drawing.Size(55, 20);
      this.tbYAxisAngle.TabIndex = 26;
      this.tbYAxisAngle.Text = "30";
      this.tbYAxisAngle.TextChanged += new System.EventHandler(this.tbYAxisAngle_TextChanged);
      this.tbYAxisAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbXStart_KeyPress);
      // 
      // gbAxisLines
      // 
      this.gbAxisLines.Controls.Add(this.cbAxisLines);
      this.gbAxisLines.Controls.Add(this.cbBehindSurface);
      this.gbAxisLines.Location = new System.Drawing.Point(11, 325);
      this.gbAxisLines.Name = "gbAxisLines";
      this.gbAxisLines.Size = new System.Drawing.Size(203, 74);
      this.gbAxisLines.TabIndex = 24;
      this.gbAxisLines.TabStop = false;
      this.gbAxisLines.Text = "Axis Lines";
      this.gbAxisLines.Visible = false;
      // 
      // cbAxisLines
      // 
      this.cbAxisLines.FormattingEnabled = true;
      this.cbAxisLines.Items.AddRange(new object[] {
            "don\'t show",
            "pnlLines only",
            "pnlLines and borders",
            "pnlLines, borders and nets"});
      this.cbAxisLines.Location = new System.Drawing.Point(8, 19);
      this.cbAxisLines.Name = "cbAxisLines";
      this.cbAxisLines.Size = new System.Drawing.Size(184, 21);
      this.cbAxisLines.TabIndex = 5;
      this.cbAxisLines.SelectedIndexChanged += new System.EventHandler(this.cbAxisLines_SelectedIndexChanged);
      // 
      // cbBehindSurface
      // 
      this.cbBehindSurface.AutoSize = true;
      this.cbBehindSurface.Checked = true;
      this.cbBehindSurface.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbBehindSurface.Location = new System.Drawing.Point(8, 51);
      this.cbBehindSurface.Name = "cbBehindSurface";
      this.cbBehindSurface.Size = new System.Drawing.Size(114, 17);
      this.cbBehindSurface.TabIndex = 4;
      this.cbBehindSurface.Text = "behind the surface";
      this.cbBehindSurface.UseVisualStyleBackColor = true;
      this.cbBehindSurface.CheckedChanged += new System.EventHandler(this.cbBehindSurface_CheckedChanged);
      // 
      // gbSurfaceLines
      // 
      this.gbSurfaceLines.Controls.Add(this.cbHideInvisible);
      this.gbSurfaceLines.Controls.Add(this.rbLines);
      this.gbSurfaceLines.Controls.Add(this.rbInterpolation);
      this.gbSurfaceLines.Location = new System.Drawing.Point(11, 229);
      this.gbSurfaceLines.Name = "gbSurfaceLines";
      this.gbSurfaceLines.Size = new System.Drawing.Size(203, 90);
      this.gbSurfaceLines.TabIndex = 23;
      this.gbSurfaceLines.TabStop = false;
      this.gbSurfaceLines.Text = "Surface Lines";
      this.gbSurfaceLines.Visible = false;
      // 
      // cbHideInvisible
      // 
      this.cbHideInvisible.AutoSize = true;
      this.cbHideInvisible.Checked = true;
      this.cbHideInvisible.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbHideInvisible.Location = new System.Drawing.Point(8, 67);
      this.cbHideInvisible.Name = "cbHideInvisible";
      this.cbHideInvisible.Size = new System.Drawing.Size(169, 17);
      this.cbHideInvisible.TabIndex = 26;
      this.cbHideInvisible.Text = "opaque (invisible parts hidden)";
      this.cbHideInvisible.UseVisualStyleBackColor = true;
      this.cbHideInvisible.Visible = false;
      this.cbHideInvisible.CheckedChanged += new System.EventHandler(this.cbHideInvisible_CheckedChanged);
      // 
      // rbLines
      // 
      this.rbLines.AutoSize = true;
      this.rbLines.Location = new System.Drawing.Point(8, 40);
      this.rbLines.Name = "rbLines";
      this.rbLines.Size = new System.Drawing.Size(102, 17);
      this.rbLines.TabIndex = 17;
      this.rbLines.TabStop = true;
      this.rbLines.Text = "shown with lines";
      this.rbLines.UseVisualStyleBackColor = true;
      this.rbLines.CheckedChanged += new System.EventHandler(this.rbLines_CheckedChanged);
      // 
      // rbInterpolation
      // 
      this.rbInterpolation.AutoSize = true;
      this.rbInterpolation.Checked = true;
      this.rbInterpolation.Location = new System.Drawing.Point(8, 20);
      this.rbInterpolation.Name = "rbInterpolation";
      this.rbInterpolation.Size = new System.Drawing.Size(80, 17);
      this.rbInterpolation.TabIndex = 16;
      this.rbInterpolation.TabStop = true;
      this.rbInterpolation.Text = "interpolated";
      this.rbInterpolation.UseVisualStyleBackColor = true;
      this.rbInterpolation.CheckedChanged += new System.EventHandler(this.rbInterpolation_CheckedChanged);
      // 
      // tbFromCoord
      // 
      this.tbFromCoord.Controls.Add(this.btnDrawFromCoords);
      this.tbFromCoord.Controls.Add(this.rtbCoordinates);
      this.tbFromCoord.Location = new System.Drawing.Point(4, 22);
      this.tbFromCoord.Name = "tbFromCoord";
      this.tbFromCoord.Padding = new System.Windows.Forms.Padding(3);
      this.tbFromCoord.Size = new System.Drawing.Size(236, 503);
      this.tbFromCoord.TabIndex = 2;
      this.tbFromCoord.Text = "Coordinates";
      this.tbFromCoord.UseVisualStyleBackColor = true;
      // 
      // btnDrawFromCoords
      // 
      this.btnDrawFromCoords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnDrawFromCoords.Location = new System.Drawing.Point(6, 444);
      this.btnDrawFromCoords.Name = "btnDrawFromCoords";
      this.btnDrawFromCoords.Size = new System.Drawing.Size(160, 23);
      this.btnDrawFromCoords.TabIndex = 40;
      this.btnDrawFromCoords.Text = "Draw Graph from Coordinates";
      this.btnDrawFromCoords.UseVisualStyleBackColor = true;
      this.btnDrawFromCoords.Click += new System.EventHandler(this.btnDrawFromCoords_Click);
      // 
      // rtbCoordinates
      // 
      this.rtbCoordinates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtbCoordinates.Location = new System.Drawing.Point(6, 18);
      this.rtbCoordinates.Name = "rtbCoordinates";
      this.rtbCoordinates.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
      this.rtbCoordinates.Size = new System.Drawing.Size(224, 408);
      this.rtbCoordinates.TabIndex = 39;
      this.rtbCoordinates.Text = "";
      this.rtbCoordinates.WordWrap = false;
      // 
      // pnlMessage
      // 
      this.pnlMessage.AutoSize = true;
      this.pnlMessage.Controls.Add(this.lblMessage);
      this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlMessage.Location = new System.Drawing.Point(0, 0);
      this.pnlMessage.Name = "pnlMessage";
      this.pnlMessage.Size = new System.Drawing.Size(681, 16);
      this.pnlMessage.TabIndex = 6;
      this.pnlMessage.Visible = false;
      // 
      // lblMessage
      // 
      this.lblMessage.AutoSize = true;
      this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMessage.ForeColor = System.Drawing.Color.Green;
      this.lblMessage.Location = new System.Drawing.Point(5, 3);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(57, 13);
      this.lblMessage.TabIndex = 0;
      this.lblMessage.Text = "Message";
      // 
      // pbGraph
      // 
      this.pbGraph.BackColor = System.Drawing.Color.White;
      this.pbGraph.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pbGraph.Location = new System.Drawing.Point(0, 0);
      this.pbGraph.Name = "pbGraph";
      this.pbGraph.Size = new System.Drawing.Size(681, 529);
      this.pbGraph.TabIndex = 4;
      this.pbGraph.TabStop = false;
      this.pbGraph.MouseLeave += new System.EventHandler(this.pbGraph_MouseLeave);
      this.pbGraph.MouseHover += new System.EventHandler(this.pbGraph_MouseHover);
      // 
      // FormGraph
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(931, 529);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.menuStrip1);
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "FormGraph";
      this.Text = "Graph Math 3D";
      this.SizeChanged += new System.EventHandler(this.btnRefresh_Click);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGraph_FormClosing);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      this.splitContainer1.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tbFiles.ResumeLayout(false);
      this.tbFiles.PerformLayout();
      this.tbFromFormula.ResumeLayout(false);
      this.tbFromFormula.PerformLayout();
      this.gbY.ResumeLayout(false);
      this.gbY.PerformLayout();
      this.gbX.ResumeLayout(false);
      this.gbX.PerformLayout();
      this.tbSettings.ResumeLayout(false);
      this.tbSettings.PerformLayout();
      this.gbColors.ResumeLayout(false);
      this.gbColors.PerformLayout();
      this.gbAxisLines.ResumeLayout(false);
      this.gbAxisLines.PerformLayout();
      this.gbSurfaceLines.ResumeLayout(false);
      this.gbSurfaceLines.PerformLayout();
      this.tbFromCoord.ResumeLayout(false);
      this.pnlMessage.ResumeLayout(false);
      this.pnlMessage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
