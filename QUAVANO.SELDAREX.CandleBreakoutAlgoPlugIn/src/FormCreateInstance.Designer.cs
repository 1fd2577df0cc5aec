namespace QUAVANO.SELDAREX.CandleBreakoutAlgoPlugIn
{
    partial class FormCreateInstance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxPortfolio = new System.Windows.Forms.TextBox();
            this.labelPortfolio = new System.Windows.Forms.Label();
            this.textBoxCurrentLtp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxEndTimeSquareOff = new System.Windows.Forms.CheckBox();
            this.checkBoxReEntry = new System.Windows.Forms.CheckBox();
            this.numericUpDownProfit = new System.Windows.Forms.NumericUpDown();
            this.lbl_Profit = new System.Windows.Forms.Label();
            this.numericUpDownStoploss = new System.Windows.Forms.NumericUpDown();
            this.label_Stoploss = new System.Windows.Forms.Label();
            this.label_MaxLoss = new System.Windows.Forms.Label();
            this.numericUpDownMaxLoss = new System.Windows.Forms.NumericUpDown();
            this.buttonCrt = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.textEntryEndTime = new System.Windows.Forms.TextBox();
            this.lbl_EndTime = new System.Windows.Forms.Label();
            this.textEntryStartTime = new System.Windows.Forms.TextBox();
            this.lbl_StartTime = new System.Windows.Forms.Label();
            this.numericUpDownLot = new System.Windows.Forms.NumericUpDown();
            this.lbl_Lot = new System.Windows.Forms.Label();
            this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
            this.label_ClientID = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.lbl_PoductType = new System.Windows.Forms.Label();
            this.numericUpDownCandlePeriod = new System.Windows.Forms.NumericUpDown();
            this.labelCandlePeriod = new System.Windows.Forms.Label();
            this.algoName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxStrategyParameter = new System.Windows.Forms.GroupBox();
            this.comboBoxStrikePrice = new System.Windows.Forms.ComboBox();
            this.comboBoxOptionType = new System.Windows.Forms.ComboBox();
            this.comboBoxExpiry = new System.Windows.Forms.ComboBox();
            this.comboBoxSymbol = new System.Windows.Forms.ComboBox();
            this.comboBoxSegment = new System.Windows.Forms.ComboBox();
            this.comboBoxExchange = new System.Windows.Forms.ComboBox();
            this.lbl_StrikePrice = new System.Windows.Forms.Label();
            this.lbl_Symbol = new System.Windows.Forms.Label();
            this.lbl_Exchange = new System.Windows.Forms.Label();
            this.lbl_Segment = new System.Windows.Forms.Label();
            this.lbl_ExpDate = new System.Windows.Forms.Label();
            this.lbl_OptionType = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCandlePeriod)).BeginInit();
            this.groupBoxStrategyParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxPortfolio
            // 
            this.textBoxPortfolio.Location = new System.Drawing.Point(244, 5);
            this.textBoxPortfolio.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textBoxPortfolio.Name = "textBoxPortfolio";
            this.textBoxPortfolio.Size = new System.Drawing.Size(77, 20);
            this.textBoxPortfolio.TabIndex = 0;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.Location = new System.Drawing.Point(194, 8);
            this.labelPortfolio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new System.Drawing.Size(48, 13);
            this.labelPortfolio.TabIndex = 1020;
            this.labelPortfolio.Text = "Portfolio:";
            // 
            // textBoxCurrentLtp
            // 
            this.textBoxCurrentLtp.BackColor = System.Drawing.Color.Black;
            this.textBoxCurrentLtp.ForeColor = System.Drawing.Color.Yellow;
            this.textBoxCurrentLtp.Location = new System.Drawing.Point(422, 5);
            this.textBoxCurrentLtp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textBoxCurrentLtp.Name = "textBoxCurrentLtp";
            this.textBoxCurrentLtp.Size = new System.Drawing.Size(68, 20);
            this.textBoxCurrentLtp.TabIndex = 1;
            this.textBoxCurrentLtp.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 1018;
            this.label2.Text = "Current Ltp:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxEndTimeSquareOff);
            this.groupBox1.Controls.Add(this.checkBoxReEntry);
            this.groupBox1.Controls.Add(this.numericUpDownProfit);
            this.groupBox1.Controls.Add(this.lbl_Profit);
            this.groupBox1.Controls.Add(this.numericUpDownStoploss);
            this.groupBox1.Controls.Add(this.label_Stoploss);
            this.groupBox1.Controls.Add(this.label_MaxLoss);
            this.groupBox1.Controls.Add(this.numericUpDownMaxLoss);
            this.groupBox1.Controls.Add(this.buttonCrt);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.textEntryEndTime);
            this.groupBox1.Controls.Add(this.lbl_EndTime);
            this.groupBox1.Controls.Add(this.textEntryStartTime);
            this.groupBox1.Controls.Add(this.lbl_StartTime);
            this.groupBox1.Controls.Add(this.numericUpDownLot);
            this.groupBox1.Controls.Add(this.lbl_Lot);
            this.groupBox1.Controls.Add(this.comboBoxAccounts);
            this.groupBox1.Controls.Add(this.label_ClientID);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.lbl_PoductType);
            this.groupBox1.Controls.Add(this.numericUpDownCandlePeriod);
            this.groupBox1.Controls.Add(this.labelCandlePeriod);
            this.groupBox1.Location = new System.Drawing.Point(8, 96);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(496, 102);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Strategy Parameter";
            // 
            // checkBoxEndTimeSquareOff
            // 
            this.checkBoxEndTimeSquareOff.AutoSize = true;
            this.checkBoxEndTimeSquareOff.Location = new System.Drawing.Point(227, 77);
            this.checkBoxEndTimeSquareOff.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxEndTimeSquareOff.Name = "checkBoxEndTimeSquareOff";
            this.checkBoxEndTimeSquareOff.Size = new System.Drawing.Size(122, 17);
            this.checkBoxEndTimeSquareOff.TabIndex = 10;
            this.checkBoxEndTimeSquareOff.Text = "End Time SquareOff";
            this.checkBoxEndTimeSquareOff.UseVisualStyleBackColor = true;
            // 
            // checkBoxReEntry
            // 
            this.checkBoxReEntry.AutoSize = true;
            this.checkBoxReEntry.Location = new System.Drawing.Point(163, 77);
            this.checkBoxReEntry.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxReEntry.Name = "checkBoxReEntry";
            this.checkBoxReEntry.Size = new System.Drawing.Size(64, 17);
            this.checkBoxReEntry.TabIndex = 9;
            this.checkBoxReEntry.Text = "ReEntry";
            this.checkBoxReEntry.UseVisualStyleBackColor = true;
            // 
            // numericUpDownProfit
            // 
            this.numericUpDownProfit.DecimalPlaces = 2;
            this.numericUpDownProfit.Location = new System.Drawing.Point(281, 35);
            this.numericUpDownProfit.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownProfit.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numericUpDownProfit.Name = "numericUpDownProfit";
            this.numericUpDownProfit.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownProfit.TabIndex = 4;
            this.numericUpDownProfit.Enter += new System.EventHandler(this.numericUpDownCandlePeriod_Enter);
            // 
            // lbl_Profit
            // 
            this.lbl_Profit.AutoSize = true;
            this.lbl_Profit.Location = new System.Drawing.Point(284, 18);
            this.lbl_Profit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Profit.Name = "lbl_Profit";
            this.lbl_Profit.Size = new System.Drawing.Size(31, 13);
            this.lbl_Profit.TabIndex = 1070;
            this.lbl_Profit.Text = "Profit";
            // 
            // numericUpDownStoploss
            // 
            this.numericUpDownStoploss.DecimalPlaces = 2;
            this.numericUpDownStoploss.Location = new System.Drawing.Point(344, 35);
            this.numericUpDownStoploss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownStoploss.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownStoploss.Name = "numericUpDownStoploss";
            this.numericUpDownStoploss.Size = new System.Drawing.Size(53, 20);
            this.numericUpDownStoploss.TabIndex = 5;
            this.numericUpDownStoploss.Enter += new System.EventHandler(this.numericUpDownCandlePeriod_Enter);
            // 
            // label_Stoploss
            // 
            this.label_Stoploss.AutoSize = true;
            this.label_Stoploss.Location = new System.Drawing.Point(346, 18);
            this.label_Stoploss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Stoploss.Name = "label_Stoploss";
            this.label_Stoploss.Size = new System.Drawing.Size(47, 13);
            this.label_Stoploss.TabIndex = 1046;
            this.label_Stoploss.Text = "Stoploss";
            // 
            // label_MaxLoss
            // 
            this.label_MaxLoss.AutoSize = true;
            this.label_MaxLoss.Location = new System.Drawing.Point(407, 18);
            this.label_MaxLoss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_MaxLoss.Name = "label_MaxLoss";
            this.label_MaxLoss.Size = new System.Drawing.Size(49, 13);
            this.label_MaxLoss.TabIndex = 1068;
            this.label_MaxLoss.Text = "MaxLoss";
            this.label_MaxLoss.UseWaitCursor = true;
            // 
            // numericUpDownMaxLoss
            // 
            this.numericUpDownMaxLoss.DecimalPlaces = 2;
            this.numericUpDownMaxLoss.Location = new System.Drawing.Point(405, 35);
            this.numericUpDownMaxLoss.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownMaxLoss.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownMaxLoss.Name = "numericUpDownMaxLoss";
            this.numericUpDownMaxLoss.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownMaxLoss.TabIndex = 6;
            this.numericUpDownMaxLoss.Enter += new System.EventHandler(this.numericUpDownCandlePeriod_Enter);
            // 
            // buttonCrt
            // 
            this.buttonCrt.BackColor = System.Drawing.Color.Black;
            this.buttonCrt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCrt.ForeColor = System.Drawing.Color.White;
            this.buttonCrt.Location = new System.Drawing.Point(374, 70);
            this.buttonCrt.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCrt.Name = "buttonCrt";
            this.buttonCrt.Size = new System.Drawing.Size(52, 24);
            this.buttonCrt.TabIndex = 11;
            this.buttonCrt.Text = "Create";
            this.buttonCrt.UseVisualStyleBackColor = false;
            this.buttonCrt.Click += new System.EventHandler(this.buttonCrt_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(429, 70);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 24);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // textEntryEndTime
            // 
            this.textEntryEndTime.BackColor = System.Drawing.Color.White;
            this.textEntryEndTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryEndTime.Location = new System.Drawing.Point(158, 35);
            this.textEntryEndTime.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textEntryEndTime.MaxLength = 327675467;
            this.textEntryEndTime.Name = "textEntryEndTime";
            this.textEntryEndTime.Size = new System.Drawing.Size(54, 20);
            this.textEntryEndTime.TabIndex = 2;
            this.textEntryEndTime.Text = "15:30:00";
            this.textEntryEndTime.Enter += new System.EventHandler(this.textEntryEndTime_Enter);
            // 
            // lbl_EndTime
            // 
            this.lbl_EndTime.AutoSize = true;
            this.lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_EndTime.Location = new System.Drawing.Point(160, 18);
            this.lbl_EndTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_EndTime.Name = "lbl_EndTime";
            this.lbl_EndTime.Size = new System.Drawing.Size(49, 13);
            this.lbl_EndTime.TabIndex = 1054;
            this.lbl_EndTime.Text = "EndTime";
            // 
            // textEntryStartTime
            // 
            this.textEntryStartTime.BackColor = System.Drawing.Color.White;
            this.textEntryStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textEntryStartTime.Location = new System.Drawing.Point(97, 35);
            this.textEntryStartTime.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textEntryStartTime.MaxLength = 327675467;
            this.textEntryStartTime.Name = "textEntryStartTime";
            this.textEntryStartTime.Size = new System.Drawing.Size(54, 20);
            this.textEntryStartTime.TabIndex = 1;
            this.textEntryStartTime.Text = "09:15:00";
            this.textEntryStartTime.Enter += new System.EventHandler(this.textEntryEndTime_Enter);
            // 
            // lbl_StartTime
            // 
            this.lbl_StartTime.AutoSize = true;
            this.lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            this.lbl_StartTime.Location = new System.Drawing.Point(100, 18);
            this.lbl_StartTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_StartTime.Name = "lbl_StartTime";
            this.lbl_StartTime.Size = new System.Drawing.Size(52, 13);
            this.lbl_StartTime.TabIndex = 1052;
            this.lbl_StartTime.Text = "StartTime";
            // 
            // numericUpDownLot
            // 
            this.numericUpDownLot.Location = new System.Drawing.Point(220, 35);
            this.numericUpDownLot.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownLot.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownLot.Name = "numericUpDownLot";
            this.numericUpDownLot.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLot.TabIndex = 3;
            this.numericUpDownLot.Enter += new System.EventHandler(this.numericUpDownCandlePeriod_Enter);
            // 
            // lbl_Lot
            // 
            this.lbl_Lot.AutoSize = true;
            this.lbl_Lot.Location = new System.Drawing.Point(222, 18);
            this.lbl_Lot.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Lot.Name = "lbl_Lot";
            this.lbl_Lot.Size = new System.Drawing.Size(22, 13);
            this.lbl_Lot.TabIndex = 1043;
            this.lbl_Lot.Text = "Lot";
            // 
            // comboBoxAccounts
            // 
            this.comboBoxAccounts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxAccounts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxAccounts.Location = new System.Drawing.Point(9, 76);
            this.comboBoxAccounts.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.comboBoxAccounts.Name = "comboBoxAccounts";
            this.comboBoxAccounts.Size = new System.Drawing.Size(81, 21);
            this.comboBoxAccounts.TabIndex = 7;
            this.comboBoxAccounts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // label_ClientID
            // 
            this.label_ClientID.AutoSize = true;
            this.label_ClientID.ForeColor = System.Drawing.Color.Black;
            this.label_ClientID.Location = new System.Drawing.Point(11, 60);
            this.label_ClientID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_ClientID.Name = "label_ClientID";
            this.label_ClientID.Size = new System.Drawing.Size(44, 13);
            this.label_ClientID.TabIndex = 1030;
            this.label_ClientID.Text = "ClientID";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxProductType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "MIS",
            "NRML",
            "CNC"});
            this.comboBoxProductType.Location = new System.Drawing.Point(98, 76);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(57, 21);
            this.comboBoxProductType.TabIndex = 8;
            this.comboBoxProductType.Text = "NRML";
            this.comboBoxProductType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // lbl_PoductType
            // 
            this.lbl_PoductType.AutoSize = true;
            this.lbl_PoductType.Location = new System.Drawing.Point(100, 60);
            this.lbl_PoductType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_PoductType.Name = "lbl_PoductType";
            this.lbl_PoductType.Size = new System.Drawing.Size(44, 13);
            this.lbl_PoductType.TabIndex = 1034;
            this.lbl_PoductType.Text = "Product";
            // 
            // numericUpDownCandlePeriod
            // 
            this.numericUpDownCandlePeriod.Location = new System.Drawing.Point(8, 35);
            this.numericUpDownCandlePeriod.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownCandlePeriod.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownCandlePeriod.Name = "numericUpDownCandlePeriod";
            this.numericUpDownCandlePeriod.Size = new System.Drawing.Size(81, 20);
            this.numericUpDownCandlePeriod.TabIndex = 0;
            this.numericUpDownCandlePeriod.Enter += new System.EventHandler(this.numericUpDownCandlePeriod_Enter);
            // 
            // labelCandlePeriod
            // 
            this.labelCandlePeriod.AutoSize = true;
            this.labelCandlePeriod.ForeColor = System.Drawing.Color.Black;
            this.labelCandlePeriod.Location = new System.Drawing.Point(10, 18);
            this.labelCandlePeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCandlePeriod.Name = "labelCandlePeriod";
            this.labelCandlePeriod.Size = new System.Drawing.Size(64, 13);
            this.labelCandlePeriod.TabIndex = 1005;
            this.labelCandlePeriod.Text = "Period(mins)";
            // 
            // algoName
            // 
            this.algoName.AutoSize = true;
            this.algoName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.algoName.ForeColor = System.Drawing.Color.MediumBlue;
            this.algoName.Location = new System.Drawing.Point(76, 8);
            this.algoName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.algoName.Name = "algoName";
            this.algoName.Size = new System.Drawing.Size(112, 15);
            this.algoName.TabIndex = 999;
            this.algoName.Text = "QUAVANO Candle Breakout";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(15, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 999;
            this.label1.Text = "Algo Name:";
            // 
            // groupBoxStrategyParameter
            // 
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxStrikePrice);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxOptionType);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxExpiry);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxSymbol);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxSegment);
            this.groupBoxStrategyParameter.Controls.Add(this.comboBoxExchange);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_StrikePrice);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Symbol);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Exchange);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_Segment);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_ExpDate);
            this.groupBoxStrategyParameter.Controls.Add(this.lbl_OptionType);
            this.groupBoxStrategyParameter.Location = new System.Drawing.Point(9, 25);
            this.groupBoxStrategyParameter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            this.groupBoxStrategyParameter.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBoxStrategyParameter.Size = new System.Drawing.Size(496, 66);
            this.groupBoxStrategyParameter.TabIndex = 2;
            this.groupBoxStrategyParameter.TabStop = false;
            this.groupBoxStrategyParameter.Text = " Symbol Parameter";
            // 
            // comboBoxStrikePrice
            // 
            this.comboBoxStrikePrice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStrikePrice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStrikePrice.FormattingEnabled = true;
            this.comboBoxStrikePrice.Location = new System.Drawing.Point(412, 40);
            this.comboBoxStrikePrice.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxStrikePrice.Name = "comboBoxStrikePrice";
            this.comboBoxStrikePrice.Size = new System.Drawing.Size(77, 21);
            this.comboBoxStrikePrice.TabIndex = 5;
            this.comboBoxStrikePrice.SelectedIndexChanged += new System.EventHandler(this.comboBoxStrikePrice_SelectedIndexChanged);
            this.comboBoxStrikePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // comboBoxOptionType
            // 
            this.comboBoxOptionType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxOptionType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxOptionType.FormattingEnabled = true;
            this.comboBoxOptionType.Location = new System.Drawing.Point(338, 40);
            this.comboBoxOptionType.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxOptionType.Name = "comboBoxOptionType";
            this.comboBoxOptionType.Size = new System.Drawing.Size(70, 21);
            this.comboBoxOptionType.TabIndex = 4;
            this.comboBoxOptionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOptionType_SelectedIndexChanged);
            this.comboBoxOptionType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // comboBoxExpiry
            // 
            this.comboBoxExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExpiry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExpiry.FormattingEnabled = true;
            this.comboBoxExpiry.Location = new System.Drawing.Point(262, 40);
            this.comboBoxExpiry.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExpiry.Name = "comboBoxExpiry";
            this.comboBoxExpiry.Size = new System.Drawing.Size(71, 21);
            this.comboBoxExpiry.TabIndex = 3;
            this.comboBoxExpiry.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpiry_SelectedIndexChanged);
            this.comboBoxExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // comboBoxSymbol
            // 
            this.comboBoxSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSymbol.FormattingEnabled = true;
            this.comboBoxSymbol.Location = new System.Drawing.Point(152, 40);
            this.comboBoxSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSymbol.Name = "comboBoxSymbol";
            this.comboBoxSymbol.Size = new System.Drawing.Size(104, 21);
            this.comboBoxSymbol.TabIndex = 2;
            this.comboBoxSymbol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbol_SelectedIndexChanged);
            this.comboBoxSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // comboBoxSegment
            // 
            this.comboBoxSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSegment.FormattingEnabled = true;
            this.comboBoxSegment.Location = new System.Drawing.Point(81, 40);
            this.comboBoxSegment.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxSegment.Name = "comboBoxSegment";
            this.comboBoxSegment.Size = new System.Drawing.Size(67, 21);
            this.comboBoxSegment.TabIndex = 1;
            this.comboBoxSegment.SelectedIndexChanged += new System.EventHandler(this.comboBoxSegment_SelectedIndexChanged);
            this.comboBoxSegment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // comboBoxExchange
            // 
            this.comboBoxExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxExchange.FormattingEnabled = true;
            this.comboBoxExchange.Location = new System.Drawing.Point(8, 40);
            this.comboBoxExchange.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(69, 21);
            this.comboBoxExchange.TabIndex = 0;
            this.comboBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comboBoxExchange_SelectedIndexChanged);
            this.comboBoxExchange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxExchange_KeyPress_1);
            // 
            // lbl_StrikePrice
            // 
            this.lbl_StrikePrice.AutoSize = true;
            this.lbl_StrikePrice.ForeColor = System.Drawing.Color.Black;
            this.lbl_StrikePrice.Location = new System.Drawing.Point(414, 22);
            this.lbl_StrikePrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_StrikePrice.Name = "lbl_StrikePrice";
            this.lbl_StrikePrice.Size = new System.Drawing.Size(61, 13);
            this.lbl_StrikePrice.TabIndex = 1000;
            this.lbl_StrikePrice.Text = "Strike Price";
            // 
            // lbl_Symbol
            // 
            this.lbl_Symbol.AutoSize = true;
            this.lbl_Symbol.ForeColor = System.Drawing.Color.Black;
            this.lbl_Symbol.Location = new System.Drawing.Point(155, 22);
            this.lbl_Symbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Symbol.Name = "lbl_Symbol";
            this.lbl_Symbol.Size = new System.Drawing.Size(41, 13);
            this.lbl_Symbol.TabIndex = 1001;
            this.lbl_Symbol.Text = "Symbol";
            // 
            // lbl_Exchange
            // 
            this.lbl_Exchange.AutoSize = true;
            this.lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            this.lbl_Exchange.Location = new System.Drawing.Point(11, 22);
            this.lbl_Exchange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Exchange.Name = "lbl_Exchange";
            this.lbl_Exchange.Size = new System.Drawing.Size(55, 13);
            this.lbl_Exchange.TabIndex = 1003;
            this.lbl_Exchange.Text = "Exchange";
            // 
            // lbl_Segment
            // 
            this.lbl_Segment.AutoSize = true;
            this.lbl_Segment.ForeColor = System.Drawing.Color.Black;
            this.lbl_Segment.Location = new System.Drawing.Point(83, 22);
            this.lbl_Segment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Segment.Name = "lbl_Segment";
            this.lbl_Segment.Size = new System.Drawing.Size(49, 13);
            this.lbl_Segment.TabIndex = 1004;
            this.lbl_Segment.Text = "Segment";
            // 
            // lbl_ExpDate
            // 
            this.lbl_ExpDate.AutoSize = true;
            this.lbl_ExpDate.ForeColor = System.Drawing.Color.Black;
            this.lbl_ExpDate.Location = new System.Drawing.Point(262, 22);
            this.lbl_ExpDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ExpDate.Name = "lbl_ExpDate";
            this.lbl_ExpDate.Size = new System.Drawing.Size(35, 13);
            this.lbl_ExpDate.TabIndex = 1006;
            this.lbl_ExpDate.Text = "Expiry";
            // 
            // lbl_OptionType
            // 
            this.lbl_OptionType.AutoSize = true;
            this.lbl_OptionType.ForeColor = System.Drawing.Color.Black;
            this.lbl_OptionType.Location = new System.Drawing.Point(340, 22);
            this.lbl_OptionType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_OptionType.Name = "lbl_OptionType";
            this.lbl_OptionType.Size = new System.Drawing.Size(51, 13);
            this.lbl_OptionType.TabIndex = 1007;
            this.lbl_OptionType.Text = "Opt Type";
            // 
            // FormCreateInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 205);
            this.Controls.Add(this.textBoxPortfolio);
            this.Controls.Add(this.labelPortfolio);
            this.Controls.Add(this.groupBoxStrategyParameter);
            this.Controls.Add(this.textBoxCurrentLtp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.algoName);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateInstance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Instance";
            this.Load += new System.EventHandler(this.FormCreateInstance_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStoploss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCandlePeriod)).EndInit();
            this.groupBoxStrategyParameter.ResumeLayout(false);
            this.groupBoxStrategyParameter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label algoName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxStrategyParameter;
        private System.Windows.Forms.Label lbl_StrikePrice;
        private System.Windows.Forms.Label lbl_Symbol;
        private System.Windows.Forms.Label lbl_Exchange;
        private System.Windows.Forms.Label lbl_Segment;
        private System.Windows.Forms.Label lbl_ExpDate;
        private System.Windows.Forms.Label lbl_OptionType;
        private System.Windows.Forms.ComboBox comboBoxStrikePrice;
        private System.Windows.Forms.ComboBox comboBoxOptionType;
        private System.Windows.Forms.ComboBox comboBoxExpiry;
        private System.Windows.Forms.ComboBox comboBoxSymbol;
        private System.Windows.Forms.ComboBox comboBoxSegment;
        private System.Windows.Forms.ComboBox comboBoxExchange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textEntryEndTime;
        private System.Windows.Forms.Label lbl_EndTime;
        private System.Windows.Forms.TextBox textEntryStartTime;
        private System.Windows.Forms.Label lbl_StartTime;
        private System.Windows.Forms.NumericUpDown numericUpDownLot;
        private System.Windows.Forms.Label lbl_Lot;
        private System.Windows.Forms.ComboBox comboBoxAccounts;
        private System.Windows.Forms.Label label_ClientID;
        private System.Windows.Forms.ComboBox comboBoxProductType;
        private System.Windows.Forms.Label lbl_PoductType;
        private System.Windows.Forms.Button buttonCrt;
        private System.Windows.Forms.NumericUpDown numericUpDownCandlePeriod;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelCandlePeriod;
        private System.Windows.Forms.Label label_MaxLoss;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxLoss;
        private System.Windows.Forms.TextBox textBoxCurrentLtp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownProfit;
        private System.Windows.Forms.Label lbl_Profit;
        private System.Windows.Forms.NumericUpDown numericUpDownStoploss;
        private System.Windows.Forms.Label label_Stoploss;
        private System.Windows.Forms.CheckBox checkBoxEndTimeSquareOff;
        private System.Windows.Forms.CheckBox checkBoxReEntry;
        private System.Windows.Forms.TextBox textBoxPortfolio;
        private System.Windows.Forms.Label labelPortfolio;
    }
}
