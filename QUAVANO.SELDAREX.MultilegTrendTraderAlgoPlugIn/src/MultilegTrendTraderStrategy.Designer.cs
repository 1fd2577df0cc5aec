namespace QUAVANO.SELDAREX.MultilegTrendTraderAlgoPlugIn
{
    partial class MultilegTrendTraderStrategy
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.textBoxCurrentValue = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.comboBoxSelectLeg = new System.Windows.Forms.ComboBox();
            this.buttonGetCurrentValue = new System.Windows.Forms.Button();
            this.labelSelectLeg = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.buttonCrt = new System.Windows.Forms.Button();
            this.labelEntryTrailing = new System.Windows.Forms.Label();
            this.comboBoxEntryTrailing = new System.Windows.Forms.ComboBox();
            this.label_MaxAccumulation = new System.Windows.Forms.Label();
            this.numericUpDownMaxAccumulation = new System.Windows.Forms.NumericUpDown();
            this.label_MaxLoss = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxProfit = new System.Windows.Forms.NumericUpDown();
            this.label_MaxProfit = new System.Windows.Forms.Label();
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownExitDiff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEntryDiff = new System.Windows.Forms.NumericUpDown();
            this.lbl_EntryDiff = new System.Windows.Forms.Label();
            this.label_ExitDiff = new System.Windows.Forms.Label();
            this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
            this.label_ClientID = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.lbl_PoductType = new System.Windows.Forms.Label();
            this.numericUpDownStartPrice = new System.Windows.Forms.NumericUpDown();
            this.labelTotal_StartPrice = new System.Windows.Forms.Label();
            this.algoName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxStrategyParameter = new System.Windows.Forms.GroupBox();
            this.panel_Symbol = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_StrikePrice = new System.Windows.Forms.Label();
            this.lbl_Symbol = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_Exchange = new System.Windows.Forms.Label();
            this.lbl_Segment = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_ExpDate = new System.Windows.Forms.Label();
            this.lbl_OptionType = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAccumulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.panel_Symbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.textBoxPortfolio);
            this.panelMain.Controls.Add(this.textBoxCurrentValue);
            this.panelMain.Controls.Add(this.labelPortfolio);
            this.panelMain.Controls.Add(this.comboBoxSelectLeg);
            this.panelMain.Controls.Add(this.buttonGetCurrentValue);
            this.panelMain.Controls.Add(this.labelSelectLeg);
            this.panelMain.Controls.Add(this.groupBox1);
            this.panelMain.Controls.Add(this.algoName);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.groupBoxStrategyParameter);
            this.panelMain.Location = new System.Drawing.Point(10, 10);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(679, 401);
            this.panelMain.TabIndex = 53;
            // 
            // textBoxPortfolio
            // 
            this.textBoxPortfolio.Location = new System.Drawing.Point(300, 5);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(84, 20);
            this.textBoxPortfolio.TabIndex = 1025;
            // 
            // textBoxCurrentValue
            // 
            this.textBoxCurrentValue.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCurrentValue.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentValue.Location = new System.Drawing.Point(527, 6);
            this.textBoxCurrentValue.Name = "textBoxCurrentValue";
            this.textBoxCurrentValue.Size = new System.Drawing.Size(66, 20);
            this.textBoxCurrentValue.TabIndex = 10002;
            this.textBoxCurrentValue.Text = "0";
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(246, 8);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(48, 13);
            this.labelPortfolio.TabIndex = 1026;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // comboBoxSelectLeg
            // 
            this.comboBoxSelectLeg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxSelectLeg.FormattingEnabled = true;
            this.comboBoxSelectLeg.Items.AddRange(new object[] {
            "1 Leg",
            "2 Leg",
            "3 Leg",
            "4 Leg"});
            this.comboBoxSelectLeg.Location = new System.Drawing.Point(454, 5);
            this.comboBoxSelectLeg.Name = "comboBoxSelectLeg";
            this.comboBoxSelectLeg.Size = new System.Drawing.Size(62, 21);
            this.comboBoxSelectLeg.TabIndex = 1074;
            this.comboBoxSelectLeg.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectLeg_SelectedIndexChanged);
            // 
            // buttonGetCurrentValue
            // 
            this.buttonGetCurrentValue.BackColor = System.Drawing.Color.Gold;
            this.buttonGetCurrentValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGetCurrentValue.Location = new System.Drawing.Point(599, 2);
            this.buttonGetCurrentValue.Name = "buttonGetCurrentValue";
            this.buttonGetCurrentValue.Size = new System.Drawing.Size(69, 28);
            this.buttonGetCurrentValue.TabIndex = 10001;
            this.buttonGetCurrentValue.Text = "Get Value";
            this.buttonGetCurrentValue.UseVisualStyleBackColor = false;
            this.buttonGetCurrentValue.Click += new System.EventHandler(this.buttonGetCurrentValue_Click);
            // 
            // labelSelectLeg
            // 
            this.labelSelectLeg.AutoSize = true;
            this.labelSelectLeg.Location = new System.Drawing.Point(390, 8);
            this.labelSelectLeg.Name = "labelSelectLeg";
            this.labelSelectLeg.Size = new System.Drawing.Size(58, 13);
            this.labelSelectLeg.TabIndex = 1018;
            this.labelSelectLeg.Text = "Select Leg";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.buttonCrt);
            this.groupBox1.Controls.Add(this.labelEntryTrailing);
            this.groupBox1.Controls.Add(this.comboBoxEntryTrailing);
            this.groupBox1.Controls.Add(this.label_MaxAccumulation);
            this.groupBox1.Controls.Add(this.numericUpDownMaxAccumulation);
            this.groupBox1.Controls.Add(this.label_MaxLoss);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.numericUpDownMaxProfit);
            this.groupBox1.Controls.Add(this.label_MaxProfit);
            this.groupBox1.Controls.Add(this.textEntryEndTime);
            this.groupBox1.Controls.Add(this.lbl_EndTime);
            this.groupBox1.Controls.Add(this.textEntryStartTime);
            this.groupBox1.Controls.Add(this.lbl_StartTime);
            this.groupBox1.Controls.Add(this.numericUpDownExitDiff);
            this.groupBox1.Controls.Add(this.numericUpDownEntryDiff);
            this.groupBox1.Controls.Add(this.lbl_EntryDiff);
            this.groupBox1.Controls.Add(this.label_ExitDiff);
            this.groupBox1.Controls.Add(this.comboBoxAccounts);
            this.groupBox1.Controls.Add(this.label_ClientID);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.lbl_PoductType);
            this.groupBox1.Controls.Add(this.numericUpDownStartPrice);
            this.groupBox1.Controls.Add(this.labelTotal_StartPrice);
            this.groupBox1.Location = new System.Drawing.Point(3, 277);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 116);
            this.groupBox1.TabIndex = 1017;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(584, 34);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 31);
            this.btnCancel.TabIndex = 1075;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // buttonCrt
            // 
            this.buttonCrt.BackColor = System.Drawing.Color.DodgerBlue;
            this.buttonCrt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCrt.Location = new System.Drawing.Point(584, 82);
            this.buttonCrt.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCrt.Name = "buttonCrt";
            this.buttonCrt.Size = new System.Drawing.Size(69, 31);
            this.buttonCrt.TabIndex = 1074;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // labelEntryTrailing
            // 
            this.labelEntryTrailing.AutoSize = true;
            this.labelEntryTrailing.Location = new System.Drawing.Point(203, 74);
            this.labelEntryTrailing.Name = "labelEntryTrailing";
            this.labelEntryTrailing.Size = new System.Drawing.Size(65, 13);
            this.labelEntryTrailing.TabIndex = 1072;
            this.labelEntryTrailing.Text = "EntryTrailing";
            // 
            // comboBoxEntryTrailing
            // 
            this.comboBoxEntryTrailing.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxEntryTrailing.FormattingEnabled = true;
            this.comboBoxEntryTrailing.Items.AddRange(new object[] {
            "True",
            "False"});
            this.comboBoxEntryTrailing.Location = new System.Drawing.Point(205, 89);
            this.comboBoxEntryTrailing.Name = "comboBoxEntryTrailing";
            this.comboBoxEntryTrailing.Size = new System.Drawing.Size(76, 21);
            this.comboBoxEntryTrailing.TabIndex = 1023;
            // 
            // label_MaxAccumulation
            // 
            this.label_MaxAccumulation.AutoSize = true;
            this.label_MaxAccumulation.Location = new System.Drawing.Point(488, 74);
            this.label_MaxAccumulation.Name = "label_MaxAccumulation";
            this.label_MaxAccumulation.Size = new System.Drawing.Size(91, 13);
            this.label_MaxAccumulation.TabIndex = 1070;
            this.label_MaxAccumulation.Text = "MaxAccumulation";
            this.label_MaxAccumulation.UseWaitCursor = true;
            // 
            // numericUpDownMaxAccumulation
            // 
            this.numericUpDownMaxAccumulation.Location = new System.Drawing.Point(491, 90);
            this.numericUpDownMaxAccumulation.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxAccumulation.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownMaxAccumulation.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numericUpDownMaxAccumulation.Name = "numericUpDownMaxAccumulation";
            this.numericUpDownMaxAccumulation.Size = new System.Drawing.Size(88, 20);
            this.numericUpDownMaxAccumulation.TabIndex = 1026;
            // 
            // label_MaxLoss
            // 
            this.label_MaxLoss.AutoSize = true;
            this.label_MaxLoss.Location = new System.Drawing.Point(396, 74);
            this.label_MaxLoss.Name = "label_MaxLoss";
            this.label_MaxLoss.Size = new System.Drawing.Size(49, 13);
            this.label_MaxLoss.TabIndex = 1068;
            this.label_MaxLoss.Text = "MaxLoss";
            this.label_MaxLoss.UseWaitCursor = true;
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(399, 90);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxLoss.TabIndex = 1025;
            // 
            // numericUpDownMaxProfit
            // 
            this.numericUpDownMaxProfit.DecimalPlaces = 2;
            this.numericUpDownMaxProfit.Location = new System.Drawing.Point(305, 90);
            this.numericUpDownMaxProfit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxProfit.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownMaxProfit.Name = "numericUpDownMaxProfit";
            this.numericUpDownMaxProfit.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownMaxProfit.TabIndex = 1024;
            // 
            // label_MaxProfit
            // 
            this.label_MaxProfit.AutoSize = true;
            this.label_MaxProfit.Location = new System.Drawing.Point(302, 74);
            this.label_MaxProfit.Name = "label_MaxProfit";
            this.label_MaxProfit.Size = new System.Drawing.Size(51, 13);
            this.label_MaxProfit.TabIndex = 1060;
            this.label_MaxProfit.Text = "MaxProfit";
            // 
            // textEntryEndTime
            // 
            this.textEntryEndTime.BackColor = System.Drawing.Color.White;
            this.textEntryEndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryEndTime.Location = new System.Drawing.Point(102, 42);
            this.textEntryEndTime.MaxLength = 327675467;
            this.textEntryEndTime.Name = "textEntryEndTime";
            this.textEntryEndTime.Size = new System.Drawing.Size(66, 20);
            this.textEntryEndTime.TabIndex = 1016;
            this.textEntryEndTime.Text = "15:30:00";
            // 
            // lbl_EndTime
            // 
            this.lbl_EndTime.AutoSize = true;
            this.lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_EndTime.Location = new System.Drawing.Point(108, 26);
            this.lbl_EndTime.Name = "lbl_EndTime";
            this.lbl_EndTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_EndTime.TabIndex = 1054;
            this.lbl_EndTime.Text = "End Time";
            // 
            // textEntryStartTime
            // 
            this.textEntryStartTime.BackColor = System.Drawing.Color.White;
            this.textEntryStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryStartTime.Location = new System.Drawing.Point(7, 41);
            this.textEntryStartTime.MaxLength = 327675467;
            this.textEntryStartTime.Name = "textEntryStartTime";
            this.textEntryStartTime.Size = new System.Drawing.Size(68, 20);
            this.textEntryStartTime.TabIndex = 1015;
            this.textEntryStartTime.Text = "09:15:00";
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_StartTime.Location = new System.Drawing.Point(13, 25);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_StartTime.TabIndex = 1052;
            this.lbl_StartTime.Text = "StartTime";
            // 
            // numericUpDownExitDiff
            // 
            this.numericUpDownExitDiff.DecimalPlaces = 2;
            this.numericUpDownExitDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownExitDiff.Location = new System.Drawing.Point(102, 90);
            this.numericUpDownExitDiff.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownExitDiff.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownExitDiff.Name = "numericUpDownExitDiff";
            this.numericUpDownExitDiff.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownExitDiff.TabIndex = 1022;
            // 
            // numericUpDownEntryDiff
            // 
            this.numericUpDownEntryDiff.DecimalPlaces = 2;
            this.numericUpDownEntryDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownEntryDiff.Location = new System.Drawing.Point(9, 90);
            this.numericUpDownEntryDiff.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownEntryDiff.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownEntryDiff.Name = "numericUpDownEntryDiff";
            this.numericUpDownEntryDiff.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownEntryDiff.TabIndex = 1021;
            // 
            // lbl_EntryDiff
            // 
            this.lbl_EntryDiff.AutoSize = true;
            this.lbl_EntryDiff.Location = new System.Drawing.Point(6, 74);
            this.lbl_EntryDiff.Name = "lbl_EntryDiff";
            this.lbl_EntryDiff.Size = new System.Drawing.Size(47, 13);
            this.lbl_EntryDiff.TabIndex = 1051;
            this.lbl_EntryDiff.Text = "EntryDiff";
            // 
            // label_ExitDiff
            // 
            this.label_ExitDiff.AutoSize = true;
            this.label_ExitDiff.Location = new System.Drawing.Point(99, 73);
            this.label_ExitDiff.Name = "label_ExitDiff";
            this.label_ExitDiff.Size = new System.Drawing.Size(40, 13);
            this.label_ExitDiff.TabIndex = 1044;
            this.label_ExitDiff.Text = "ExitDiff";
            // 
            // comboBoxAccounts
            // 
            this.comboBoxAccounts.Location = new System.Drawing.Point(315, 41);
            this.comboBoxAccounts.Name = "comboBoxAccounts";
            this.comboBoxAccounts.Size = new System.Drawing.Size(112, 21);
            this.comboBoxAccounts.TabIndex = 1018;
            // 
            // label_ClientID
            // 
            this.label_ClientID.AutoSize = true;
            this.label_ClientID.ForeColor = System.Drawing.Color.Black;
            this.label_ClientID.Location = new System.Drawing.Point(329, 25);
            this.label_ClientID.Name = "label_ClientID";
            this.label_ClientID.Size = new System.Drawing.Size(44, 13);
            this.label_ClientID.TabIndex = 1030;
            this.label_ClientID.Text = "ClientID";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "MIS",
            "NRML"});
            this.comboBoxProductType.Location = new System.Drawing.Point(206, 41);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(86, 21);
            this.comboBoxProductType.TabIndex = 1017;
            // 
            // lbl_PoductType
            // 
            this.lbl_PoductType.AutoSize = true;
            this.lbl_PoductType.Location = new System.Drawing.Point(210, 26);
            this.lbl_PoductType.Name = "lbl_PoductType";
            this.lbl_PoductType.Size = new System.Drawing.Size(71, 13);
            this.lbl_PoductType.TabIndex = 1034;
            this.lbl_PoductType.Text = "Product Type";
            // 
            // numericUpDownStartPrice
            // 
            this.numericUpDownStartPrice.DecimalPlaces = 2;
            this.numericUpDownStartPrice.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.numericUpDownStartPrice.Location = new System.Drawing.Point(461, 41);
            this.numericUpDownStartPrice.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStartPrice.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numericUpDownStartPrice.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.numericUpDownStartPrice.Name = "numericUpDownStartPrice";
            this.numericUpDownStartPrice.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownStartPrice.TabIndex = 1020;
            // 
            // labelTotal_StartPrice
            // 
            this.labelTotal_StartPrice.AutoSize = true;
            this.labelTotal_StartPrice.ForeColor = System.Drawing.Color.Black;
            this.labelTotal_StartPrice.Location = new System.Drawing.Point(461, 26);
            this.labelTotal_StartPrice.Name = "labelTotal_StartPrice";
            this.labelTotal_StartPrice.Size = new System.Drawing.Size(53, 13);
            this.labelTotal_StartPrice.TabIndex = 1005;
            this.labelTotal_StartPrice.Text = "StartPrice";
            // 
            // algoName
            // 
            this.algoName.AutoSize = true;
            this.algoName.ForeColor = System.Drawing.Color.MediumBlue;
            this.algoName.Location = new System.Drawing.Point(86, 8);
            this.algoName.Name = "algoName";
            this.algoName.Size = new System.Drawing.Size(105, 13);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "Multileg TrendTrader";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 999;
            this.label1.Text = "Algo Name:";
            // 
            // groupBoxStrategyParameter
            // 
            this.groupBoxStrategyParameter.Controls.Add(this.panel_Symbol);
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(9, 26);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(662, 245);
            this.groupBoxStrategyParameter.TabIndex = 999;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Symbol Parameter";
            // 
            // panel_Symbol
            // 
            this.panel_Symbol.AutoScroll = true;
            this.panel_Symbol.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel_Symbol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Symbol.Controls.Add(this.label4);
            this.panel_Symbol.Controls.Add(this.lbl_StrikePrice);
            this.panel_Symbol.Controls.Add(this.lbl_Symbol);
            this.panel_Symbol.Controls.Add(this.label11);
            this.panel_Symbol.Controls.Add(this.lbl_Exchange);
            this.panel_Symbol.Controls.Add(this.lbl_Segment);
            this.panel_Symbol.Controls.Add(this.label12);
            this.panel_Symbol.Controls.Add(this.lbl_ExpDate);
            this.panel_Symbol.Controls.Add(this.lbl_OptionType);
            this.panel_Symbol.Location = new System.Drawing.Point(3, 18);
            this.panel_Symbol.Margin = new System.Windows.Forms.Padding(2);
            this.panel_Symbol.Name = "panel_Symbol";
            this.panel_Symbol.Size = new System.Drawing.Size(654, 223);
            this.panel_Symbol.TabIndex = 10001;
            this.panel_Symbol.Tag = "Symbol Selection";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(4, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 1000;
            this.label4.Text = "Leg";
            // 
            // lbl_StrikePrice
            // 
            this.lbl_StrikePrice.AutoSize = true;
            this.lbl_StrikePrice.ForeColor = System.Drawing.Color.Black;
            this.lbl_StrikePrice.Location = new System.Drawing.Point(451, 8);
            this.lbl_StrikePrice.Name = "lbl_StrikePrice";
            this.lbl_StrikePrice.Size = new System.Drawing.Size(61, 13);
            this.lbl_StrikePrice.TabIndex = 999;
            this.lbl_StrikePrice.Text = "Strike Price";
            // 
            // lbl_Symbol
            // 
            this.lbl_Symbol.AutoSize = true;
            this.lbl_Symbol.ForeColor = System.Drawing.Color.Black;
            this.lbl_Symbol.Location = new System.Drawing.Point(193, 9);
            this.lbl_Symbol.Name = "lbl_Symbol";
            this.lbl_Symbol.Size = new System.Drawing.Size(41, 13);
            this.lbl_Symbol.TabIndex = 999;
            this.lbl_Symbol.Text = "Symbol";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(526, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 13);
            this.label11.TabIndex = 999;
            this.label11.Text = "Side";
            // 
            // lbl_Exchange
            // 
            this.lbl_Exchange.AutoSize = true;
            this.lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            this.lbl_Exchange.Location = new System.Drawing.Point(51, 8);
            this.lbl_Exchange.Name = "lbl_Exchange";
            this.lbl_Exchange.Size = new System.Drawing.Size(55, 13);
            this.lbl_Exchange.TabIndex = 999;
            this.lbl_Exchange.Text = "Exchange";
            // 
            // lbl_Segment
            // 
            this.lbl_Segment.AutoSize = true;
            this.lbl_Segment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Segment.Location = new System.Drawing.Point(127, 8);
            this.lbl_Segment.Name = "lbl_Segment";
            this.lbl_Segment.Size = new System.Drawing.Size(49, 13);
            this.lbl_Segment.TabIndex = 999;
            this.lbl_Segment.Text = "Segment";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(586, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 999;
            this.label12.Text = "Lot";
            // 
            // lbl_ExpDate
            // 
            this.lbl_ExpDate.AutoSize = true;
            this.lbl_ExpDate.ForeColor = System.Drawing.Color.Black;
            this.lbl_ExpDate.Location = new System.Drawing.Point(302, 8);
            this.lbl_ExpDate.Name = "lbl_ExpDate";
            this.lbl_ExpDate.Size = new System.Drawing.Size(61, 13);
            this.lbl_ExpDate.TabIndex = 999;
            this.lbl_ExpDate.Text = "Expiry Date";
            // 
            // lbl_OptionType
            // 
            this.lbl_OptionType.AutoSize = true;
            this.lbl_OptionType.ForeColor = System.Drawing.Color.Black;
            this.lbl_OptionType.Location = new System.Drawing.Point(386, 8);
            this.lbl_OptionType.Name = "lbl_OptionType";
            this.lbl_OptionType.Size = new System.Drawing.Size(65, 13);
            this.lbl_OptionType.TabIndex = 999;
            this.lbl_OptionType.Text = "Option Type";
            // 
            // MultilegTrendTraderStrategy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 412);
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultilegTrendTraderStrategy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Instance";
            this.Load += new System.EventHandler(this.FormCreateInstance_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAccumulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPrice)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.panel_Symbol.ResumeLayout(false);
            this.panel_Symbol.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label algoName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxStrategyParameter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxProfit;
        private System.Windows.Forms.Label label_MaxProfit;
        private System.Windows.Forms.TextBox textEntryEndTime;
        private System.Windows.Forms.Label lbl_EndTime;
        private System.Windows.Forms.TextBox textEntryStartTime;
        private System.Windows.Forms.Label lbl_StartTime;
        private System.Windows.Forms.NumericUpDown numericUpDownExitDiff;
        private System.Windows.Forms.NumericUpDown numericUpDownEntryDiff;
        private System.Windows.Forms.Label lbl_EntryDiff;
        private System.Windows.Forms.Label label_ExitDiff;
        private System.Windows.Forms.ComboBox comboBoxAccounts;
        private System.Windows.Forms.Label label_ClientID;
        private System.Windows.Forms.ComboBox comboBoxProductType;
        private System.Windows.Forms.Label lbl_PoductType;
        private System.Windows.Forms.NumericUpDown numericUpDownStartPrice;
        private System.Windows.Forms.Label labelTotal_StartPrice;
        private System.Windows.Forms.Label label_MaxLoss;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        private System.Windows.Forms.Label labelEntryTrailing;
        private System.Windows.Forms.ComboBox comboBoxEntryTrailing;
        private System.Windows.Forms.Label label_MaxAccumulation;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxAccumulation;
        private System.Windows.Forms.Panel panel_Symbol;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_StrikePrice;
        private System.Windows.Forms.Label lbl_Symbol;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbl_Exchange;
        private System.Windows.Forms.Label lbl_Segment;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl_ExpDate;
        private System.Windows.Forms.Label lbl_OptionType;
        private System.Windows.Forms.ComboBox comboBoxSelectLeg;
        private System.Windows.Forms.Label labelSelectLeg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button buttonCrt;
        private System.Windows.Forms.TextBox textBoxCurrentValue;
        private System.Windows.Forms.Button buttonGetCurrentValue;
        private System.Windows.Forms.TextBox textBoxPortfolio;
        private System.Windows.Forms.Label labelPortfolio;
    }
}
