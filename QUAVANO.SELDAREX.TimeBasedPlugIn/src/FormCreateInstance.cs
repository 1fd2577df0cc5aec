/*
 * Collects entry and exit settings for one new algo instance, asks the launcher's instance manager
 * to create it in Automatic mode, and then maps the chosen client account to the new instance. The
 * constructor copies the plugin's declared parameters and builds the controls. Init must run next:
 * it fills the account and index lists and then loads parameter defaults into the fields. On
 * Create, each parameter descriptor is looked up by exact name, given a value from a control or a
 * constant, and sent as one array to the create request. After a successful create, the form
 * subscribes the client and refreshes the launcher's grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
using PlugInAlgoInstanceMode = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInAlgoInstanceMode;
using System.Linq;

namespace QUAVANO.SELDAREX.TimeBasedPlugIn
{
    /// <summary>
    /// Dialog that builds the parameter list for one new algo run, creates it in Automatic mode
    /// and maps the chosen client account to it.
    /// </summary>
    public class FormCreateInstance : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnCreate;
        private Button btnCancel;
        private Panel panelMain;
        private Label algoName;
        private Label label1;
        private GroupBox groupBoxStrategyParameter;
        private Label label3;
        private TextBox textBoxOptionSelection;
        private TextBox textBoxExpiry;
        private Label label4;
        private TextBox textBoxEntryStartTime;
        private TextBox textBoxEntryEndTime;
        private ComboBox comboBoxIndexName;
        private Label lbl_EndTime;
        private Label lbl_Exchange;
        private Label lbl_StartTime;
        private TextBox textBoxMarketMoveBy;
        private Label label10;
        private Label label11;
        private TextBox textBoxStopLoss;
        private Label label2;
        private ComboBox comboBoxSide;
        private Label lbl_ClientID;
        private ComboBox comboBoxAccounts;
        private Label label16;
        private TextBox textBoxLot;
        private Label label5;
        private TextBox textBoxStopLossMoveBy;
        private Label label6;
        private TextBox textBoxReEntryCount;
        private GroupBox groupBoxStrategyExitParameter;
        private Label label9;
        private TextBox textProfit;
        private Label label12;
        private TextBox textMaxProfit;
        private Label label13;
        private Label label14;
        private TextBox textMaxLoss;
        private TextBox textTrailLoss;
        private CheckBox checkBoxTrailToCost;
        /// <summary>
        /// Snapshot of the plugin's parameter descriptors. Each lookup below uses List.Find with an
        /// exact, case-sensitive name, so a name that is not declared yields null and the following
        /// member access throws.
        /// </summary>
        private readonly List<IPlugInAlgoParamInfo> _algoInParameters;
        private readonly AlgoPlugInLauncher _pluginLauncher;

        public FormCreateInstance(AlgoPlugInLauncher pluginLauncher)
        {
            _pluginLauncher = pluginLauncher;
            // The list is built before InitializeComponent because both InitFormWithDefault and
            // btnCreate_Click search it by name.
            _algoInParameters = _pluginLauncher.PluginAlgoInfo.Parameters.ToList();
            InitializeComponent();
        }
        /// <summary>
        /// Replaces the designer's text with each parameter's declared default. Convert.ToString
        /// turns a null default into an empty string. Profit, MaxProfit, MaxLoss, TrailLoss and
        /// TrailToCost are not set here, so they keep their designer values.
        /// </summary>
        void InitFormWithDefault()
        {
            // The index combo is a DropDownList, so its Text can only take a value that is already
            // in Items. This is why Init adds the index names before calling this method.
            comboBoxIndexName.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "Index").DefaultValue);
            textBoxEntryStartTime.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "StartTime").DefaultValue);
            textBoxEntryEndTime.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "EndTime").DefaultValue);
            textBoxExpiry.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "Expiry").DefaultValue);
            comboBoxSide.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "Side").DefaultValue);
            textBoxOptionSelection.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "OptionSelection").DefaultValue);
            textBoxLot.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "Lot").DefaultValue);
            textBoxStopLoss.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "StopLoss").DefaultValue);
            textBoxMarketMoveBy.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "MarketMoveBy").DefaultValue);
            // The lookup key "StopLossMoveBY" must match the declared parameter name exactly,
            // including its casing.
            textBoxStopLossMoveBy.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "StopLossMoveBY").DefaultValue);
            textBoxReEntryCount.Text = Convert.ToString(_algoInParameters.Find(iterator => iterator.Name == "ReEntryCountOnPT").DefaultValue);
        }
        /// <summary>
        /// Must be called after construction and before the form is shown, because the constructor
        /// fills neither combo box nor the defaults. The first client ID is preselected only when
        /// the launcher returns at least one.
        /// </summary>
        public void Init()
        {
            string[] clientIds = _pluginLauncher.ClientManager.GetClientIDs();
            comboBoxAccounts.Items.AddRange(clientIds);
            if (comboBoxAccounts.Items.Count != 0)
            {
                comboBoxAccounts.SelectedIndex = 0;
            }
            comboBoxIndexName.Items.Add("BANKNIFTY");
            comboBoxIndexName.Items.Add("NIFTY");
            comboBoxIndexName.Items.Add("FINNIFTY");
            comboBoxIndexName.Items.Add("MIDCPNIFTY");
            comboBoxIndexName.Enabled = true;
            // Runs last so that the index combo already holds its items when its default text is
            // assigned.
            InitFormWithDefault();

        }

        /// <summary>
        /// Closes without setting DialogResult, so a modal caller gets Cancel rather than OK.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                _pluginLauncher.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Error occured in  CreateInstance.btnClose_Click()");
                _pluginLauncher.Logger.WriteAlgoLogLine(ex);
            }
        }

        /// <summary>
        /// Builds the full parameter set, creates the instance, and then subscribes the client. Any
        /// exception is only logged, and the form stays open with no message shown.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                List<IPlugInAlgoInstanceParamInfo> paramInfos = new List<IPlugInAlgoInstanceParamInfo>();
                // These three parameters get fixed values instead of user input: routing on, a
                // publish interval of 100, and log level 2 passed as a short. Each SetValue call
                // returns the instance-level parameter object that is collected here.
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "OrderRouting").SetValue(true));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "PublishInterval").SetValue(100));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "LogLevel").SetValue((short)2));
                // From this line on, the raw control text is passed with no parsing or checks, so
                // "10%" or "09:15:00" reaches the instance manager as a string.
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "Index").SetValue(comboBoxIndexName.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "StartTime").SetValue(textBoxEntryStartTime.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "EndTime").SetValue(textBoxEntryEndTime.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "Expiry").SetValue(textBoxExpiry.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "Side").SetValue(comboBoxSide.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "OptionSelection").SetValue(textBoxOptionSelection.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "Lot").SetValue(textBoxLot.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "Profit").SetValue(textProfit.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "StopLoss").SetValue(textBoxStopLoss.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "MarketMoveBy").SetValue(textBoxMarketMoveBy.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "StopLossMoveBY").SetValue(textBoxStopLossMoveBy.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "ReEntryCountOnPT").SetValue(textBoxReEntryCount.Text));
                // This is the only value taken from the form that is passed as a bool instead of
                // text.
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "TrailToCost").SetValue(checkBoxTrailToCost.Checked));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "MaxProfit").SetValue(textMaxProfit.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "MaxLoss").SetValue(textMaxLoss.Text));
                paramInfos.Add(_algoInParameters.Find(iterator => iterator.Name == "TrailLoss").SetValue(textTrailLoss.Text));

                // The same errorString is passed by ref to both the create call and the subscribe
                // call. The message shown after a failed subscribe therefore reflects whatever the
                // subscribe call left in it.
                string errorString = string.Empty;
                string instanceName = _pluginLauncher.GetNewInstanceName();
                // The request sends an empty symbol map and Automatic mode, under a name newly
                // generated by the launcher.
                IPlugInCreateInstanceResponse response = _pluginLauncher.InstanceManager.CreateAlgoInstanceRequest(_pluginLauncher.PluginAlgoInfo.AlgoId, _pluginLauncher.PortfolioID, instanceName, _pluginLauncher.ClientManager.UserID, paramInfos.ToArray(), new IPlugInAlgoSymbolMap[0], PlugInAlgoInstanceMode.Automatic, ref errorString);
                // On failure the message uses response.ErrorString, not the ref errorString. The
                // early return keeps the dialog open so the user can edit the fields and try
                // again.
                if (response.IsSuccess == false)
                {
                    MessageBox.Show($"Error while creating Instance {response.ErrorString}");
                    return;
                }
                // The client ID is the combo's current text, so an ID typed by hand is used as
                // well as one picked from the list.
                PlugInClientDetails plugInClient = new PlugInClientDetails(comboBoxAccounts.Text, 1);

                // Only a successful mapping refreshes the launcher's grid row for the new instance
                // ID.
                if (_pluginLauncher.InstanceManager.SubscribeClient(_pluginLauncher.PluginAlgoInfo.AlgoId, _pluginLauncher.PortfolioID, response.InstanceID, plugInClient, ref errorString) == true)
                {
                    _pluginLauncher.Logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"{plugInClient.ClientID} Client mapped successfully");
                    _pluginLauncher.UpdateGrid(response.InstanceID);
                }
                else
                {
                    MessageBox.Show($"Could not map client : {plugInClient.ClientID} Reason -{errorString}");
                    _pluginLauncher.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"Could not map client : {plugInClient.ClientID} Reason -{errorString}");
                }
                // OK is set even when the client mapping failed, because by this point the
                // instance has already been created.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                _pluginLauncher.Logger.WriteAlgoLogLine(PlugInLogType.Error, () => "Error occured in FormCreateInstance.btnCreate_Click()");
                _pluginLauncher.Logger.WriteAlgoLogLine(ex);

            }
        }
        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form releases
        /// its controls.
        /// </summary>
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
        /// Creates and lays out the controls and wires the Create and Cancel buttons to their
        /// handlers. Designer texts such as "10%" only remain visible for fields that
        /// InitFormWithDefault does not overwrite.
        /// </summary>
        private void InitializeComponent()
        {
            btnCreate = new Button();
            btnCancel = new Button();
            panelMain = new Panel();
            groupBoxStrategyExitParameter = new GroupBox();
            textBoxReEntryCount = new TextBox();
            textBoxStopLossMoveBy = new TextBox();
            label6 = new Label();
            label2 = new Label();
            label11 = new Label();
            label10 = new Label();
            textBoxStopLoss = new TextBox();
            textBoxMarketMoveBy = new TextBox();
            algoName = new Label();
            label1 = new Label();
            groupBoxStrategyParameter = new GroupBox();
            label5 = new Label();
            textBoxLot = new TextBox();
            label3 = new Label();
            textBoxOptionSelection = new TextBox();
            textBoxExpiry = new TextBox();
            lbl_Exchange = new Label();
            label4 = new Label();
            comboBoxSide = new ComboBox();
            comboBoxIndexName = new ComboBox();
            lbl_ClientID = new Label();
            textBoxEntryStartTime = new TextBox();
            textBoxEntryEndTime = new TextBox();
            lbl_EndTime = new Label();
            lbl_StartTime = new Label();
            comboBoxAccounts = new ComboBox();
            label16 = new Label();
            label9 = new Label();
            textProfit = new TextBox();
            label12 = new Label();
            textMaxProfit = new TextBox();
            label13 = new Label();
            label14 = new Label();
            textMaxLoss = new TextBox();
            textTrailLoss = new TextBox();
            checkBoxTrailToCost = new CheckBox();
            panelMain.SuspendLayout();
            groupBoxStrategyExitParameter.SuspendLayout();
            groupBoxStrategyParameter.SuspendLayout();
            SuspendLayout();
            // 
            // btnCreate
            // 
            btnCreate.BackColor = System.Drawing.Color.Black;
            btnCreate.FlatStyle = FlatStyle.Popup;
            btnCreate.ForeColor = System.Drawing.Color.White;
            btnCreate.Location = new System.Drawing.Point(752, 199);
            btnCreate.Name = "btnCreate";
            btnCreate.Size = new System.Drawing.Size(92, 41);
            btnCreate.TabIndex = 14;
            btnCreate.Text = "C&reate";
            btnCreate.UseVisualStyleBackColor = false;
            btnCreate.Click += new EventHandler(btnCreate_Click);
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Black;
            btnCancel.FlatStyle = FlatStyle.Popup;
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(884, 196);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(92, 41);
            btnCancel.TabIndex = 41;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnClose_Click);
            // 
            // panelMain
            // 
            panelMain.BorderStyle = BorderStyle.Fixed3D;
            panelMain.Controls.Add(checkBoxTrailToCost);
            panelMain.Controls.Add(comboBoxAccounts);
            panelMain.Controls.Add(btnCancel);
            panelMain.Controls.Add(textBoxReEntryCount);
            panelMain.Controls.Add(btnCreate);
            panelMain.Controls.Add(label16);
            panelMain.Controls.Add(groupBoxStrategyExitParameter);
            panelMain.Controls.Add(algoName);
            panelMain.Controls.Add(label1);
            panelMain.Controls.Add(groupBoxStrategyParameter);
            panelMain.Controls.Add(lbl_EndTime);
            panelMain.Controls.Add(textBoxEntryStartTime);
            panelMain.Controls.Add(textBoxEntryEndTime);
            panelMain.Controls.Add(lbl_StartTime);
            panelMain.Controls.Add(label10);
            panelMain.Location = new System.Drawing.Point(13, 13);
            panelMain.Margin = new System.Windows.Forms.Padding(4);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(1119, 269);
            panelMain.TabIndex = 53;
            // 
            // groupBoxStrategyExitParameter
            // 
            groupBoxStrategyExitParameter.Controls.Add(label12);
            groupBoxStrategyExitParameter.Controls.Add(textMaxProfit);
            groupBoxStrategyExitParameter.Controls.Add(label13);
            groupBoxStrategyExitParameter.Controls.Add(label14);
            groupBoxStrategyExitParameter.Controls.Add(textMaxLoss);
            groupBoxStrategyExitParameter.Controls.Add(textTrailLoss);
            groupBoxStrategyExitParameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBoxStrategyExitParameter.Location = new System.Drawing.Point(58, 153);
            groupBoxStrategyExitParameter.Margin = new System.Windows.Forms.Padding(4);
            groupBoxStrategyExitParameter.Name = "groupBoxStrategyExitParameter";
            groupBoxStrategyExitParameter.Padding = new System.Windows.Forms.Padding(4);
            groupBoxStrategyExitParameter.Size = new System.Drawing.Size(303, 96);
            groupBoxStrategyExitParameter.TabIndex = 1043;
            groupBoxStrategyExitParameter.TabStop = false;
            groupBoxStrategyExitParameter.Text = "Combine Parameters";
            // 
            // textBoxReEntryCount
            // 
            textBoxReEntryCount.BackColor = System.Drawing.Color.White;
            textBoxReEntryCount.BorderStyle = BorderStyle.FixedSingle;
            textBoxReEntryCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxReEntryCount.Location = new System.Drawing.Point(764, 4);
            textBoxReEntryCount.Margin = new System.Windows.Forms.Padding(4);
            textBoxReEntryCount.Name = "textBoxReEntryCount";
            textBoxReEntryCount.Size = new System.Drawing.Size(100, 24);
            textBoxReEntryCount.TabIndex = 13;
            textBoxReEntryCount.Text = "0";
            // 
            // textBoxStopLossMoveBy
            // 
            textBoxStopLossMoveBy.BackColor = System.Drawing.Color.White;
            textBoxStopLossMoveBy.BorderStyle = BorderStyle.FixedSingle;
            textBoxStopLossMoveBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxStopLossMoveBy.Location = new System.Drawing.Point(960, 53);
            textBoxStopLossMoveBy.Margin = new System.Windows.Forms.Padding(4);
            textBoxStopLossMoveBy.Name = "textBoxStopLossMoveBy";
            textBoxStopLossMoveBy.Size = new System.Drawing.Size(100, 24);
            textBoxStopLossMoveBy.TabIndex = 12;
            textBoxStopLossMoveBy.Text = "10%";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(960, 27);
            label6.Margin = new System.Windows.Forms.Padding(4);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(134, 18);
            label6.TabIndex = 1040;
            label6.Text = "StopLoss Move By";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(754, 29);
            label2.Margin = new System.Windows.Forms.Padding(4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 18);
            label2.TabIndex = 1030;
            label2.Text = "StopLoss";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(836, 27);
            label11.Margin = new System.Windows.Forms.Padding(4);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(116, 18);
            label11.TabIndex = 1030;
            label11.Text = "Market Move By";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(651, 4);
            label10.Margin = new System.Windows.Forms.Padding(4);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(105, 18);
            label10.TabIndex = 1032;
            label10.Text = "ReEntry Count";
            // 
            // textBoxStopLoss
            // 
            textBoxStopLoss.BackColor = System.Drawing.Color.White;
            textBoxStopLoss.BorderStyle = BorderStyle.FixedSingle;
            textBoxStopLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxStopLoss.Location = new System.Drawing.Point(754, 55);
            textBoxStopLoss.Margin = new System.Windows.Forms.Padding(4);
            textBoxStopLoss.Name = "textBoxStopLoss";
            textBoxStopLoss.Size = new System.Drawing.Size(74, 24);
            textBoxStopLoss.TabIndex = 10;
            textBoxStopLoss.Text = "10%";
            // 
            // textBoxMarketMoveBy
            // 
            textBoxMarketMoveBy.BackColor = System.Drawing.Color.White;
            textBoxMarketMoveBy.BorderStyle = BorderStyle.FixedSingle;
            textBoxMarketMoveBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxMarketMoveBy.Location = new System.Drawing.Point(839, 53);
            textBoxMarketMoveBy.Margin = new System.Windows.Forms.Padding(4);
            textBoxMarketMoveBy.Name = "textBoxMarketMoveBy";
            textBoxMarketMoveBy.Size = new System.Drawing.Size(100, 24);
            textBoxMarketMoveBy.TabIndex = 11;
            textBoxMarketMoveBy.Text = "10%";
            // 
            // algoName
            // 
            algoName.AutoSize = true;
            algoName.BorderStyle = BorderStyle.FixedSingle;
            algoName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            algoName.ForeColor = System.Drawing.Color.MediumBlue;
            algoName.Location = new System.Drawing.Point(115, 10);
            algoName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            algoName.Name = "algoName";
            algoName.Size = new System.Drawing.Size(135, 20);
            algoName.TabIndex = 999;
            algoName.Text = "MultilegTimeBased";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(21, 10);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(85, 18);
            label1.TabIndex = 999;
            label1.Text = "Algo Name:";
            // 
            // groupBoxStrategyParameter
            // 
            groupBoxStrategyParameter.Controls.Add(label9);
            groupBoxStrategyParameter.Controls.Add(textProfit);
            groupBoxStrategyParameter.Controls.Add(textBoxStopLossMoveBy);
            groupBoxStrategyParameter.Controls.Add(label6);
            groupBoxStrategyParameter.Controls.Add(label2);
            groupBoxStrategyParameter.Controls.Add(label5);
            groupBoxStrategyParameter.Controls.Add(label11);
            groupBoxStrategyParameter.Controls.Add(textBoxLot);
            groupBoxStrategyParameter.Controls.Add(textBoxStopLoss);
            groupBoxStrategyParameter.Controls.Add(textBoxMarketMoveBy);
            groupBoxStrategyParameter.Controls.Add(label3);
            groupBoxStrategyParameter.Controls.Add(textBoxOptionSelection);
            groupBoxStrategyParameter.Controls.Add(textBoxExpiry);
            groupBoxStrategyParameter.Controls.Add(lbl_Exchange);
            groupBoxStrategyParameter.Controls.Add(label4);
            groupBoxStrategyParameter.Controls.Add(comboBoxSide);
            groupBoxStrategyParameter.Controls.Add(comboBoxIndexName);
            groupBoxStrategyParameter.Controls.Add(lbl_ClientID);
            groupBoxStrategyParameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBoxStrategyParameter.Location = new System.Drawing.Point(11, 31);
            groupBoxStrategyParameter.Margin = new System.Windows.Forms.Padding(4);
            groupBoxStrategyParameter.Name = "groupBoxStrategyParameter";
            groupBoxStrategyParameter.Padding = new System.Windows.Forms.Padding(4);
            groupBoxStrategyParameter.Size = new System.Drawing.Size(1100, 108);
            groupBoxStrategyParameter.TabIndex = 999;
            groupBoxStrategyParameter.TabStop = false;
            groupBoxStrategyParameter.Text = "Entry Parameters";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(560, 30);
            label5.Margin = new System.Windows.Forms.Padding(4);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 18);
            label5.TabIndex = 1032;
            label5.Text = "Lot";
            // 
            // textBoxLot
            // 
            textBoxLot.BackColor = System.Drawing.Color.White;
            textBoxLot.BorderStyle = BorderStyle.FixedSingle;
            textBoxLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxLot.Location = new System.Drawing.Point(560, 54);
            textBoxLot.Margin = new System.Windows.Forms.Padding(4);
            textBoxLot.Name = "textBoxLot";
            textBoxLot.Size = new System.Drawing.Size(100, 24);
            textBoxLot.TabIndex = 8;
            textBoxLot.Text = "1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(433, 30);
            label3.Margin = new System.Windows.Forms.Padding(4);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(117, 18);
            label3.TabIndex = 1028;
            label3.Text = "Option Selection";
            // 
            // textBoxOptionSelection
            // 
            textBoxOptionSelection.BackColor = System.Drawing.Color.White;
            textBoxOptionSelection.BorderStyle = BorderStyle.FixedSingle;
            textBoxOptionSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxOptionSelection.Location = new System.Drawing.Point(436, 53);
            textBoxOptionSelection.Margin = new System.Windows.Forms.Padding(4);
            textBoxOptionSelection.Name = "textBoxOptionSelection";
            textBoxOptionSelection.Size = new System.Drawing.Size(100, 24);
            textBoxOptionSelection.TabIndex = 7;
            textBoxOptionSelection.Text = "ATM";
            // 
            // textBoxExpiry
            // 
            textBoxExpiry.BackColor = System.Drawing.Color.White;
            textBoxExpiry.BorderStyle = BorderStyle.FixedSingle;
            textBoxExpiry.CharacterCasing = CharacterCasing.Upper;
            textBoxExpiry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxExpiry.Location = new System.Drawing.Point(186, 57);
            textBoxExpiry.Margin = new System.Windows.Forms.Padding(4);
            textBoxExpiry.Name = "textBoxExpiry";
            textBoxExpiry.Size = new System.Drawing.Size(100, 24);
            textBoxExpiry.TabIndex = 4;
            textBoxExpiry.Text = "CURRENT";
            // 
            // lbl_Exchange
            // 
            lbl_Exchange.AutoSize = true;
            lbl_Exchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_Exchange.ForeColor = System.Drawing.Color.Black;
            lbl_Exchange.Location = new System.Drawing.Point(61, 30);
            lbl_Exchange.Margin = new System.Windows.Forms.Padding(4);
            lbl_Exchange.Name = "lbl_Exchange";
            lbl_Exchange.Size = new System.Drawing.Size(58, 18);
            lbl_Exchange.TabIndex = 999;
            lbl_Exchange.Text = "Symbol";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(186, 31);
            label4.Margin = new System.Windows.Forms.Padding(4);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(48, 18);
            label4.TabIndex = 1025;
            label4.Text = "Expiry";
            // 
            // comboBoxSide
            // 
            comboBoxSide.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxSide.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxSide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            comboBoxSide.Items.AddRange(new object[] { "SELL", "BUY" });
            comboBoxSide.Location = new System.Drawing.Point(313, 53);
            comboBoxSide.Margin = new System.Windows.Forms.Padding(4);
            comboBoxSide.Name = "comboBoxSide";
            comboBoxSide.Size = new System.Drawing.Size(100, 26);
            comboBoxSide.TabIndex = 5;
            comboBoxSide.Text = "SELL";
            // 
            // comboBoxIndexName
            // 
            comboBoxIndexName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxIndexName.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBoxIndexName.BackColor = System.Drawing.Color.White;
            comboBoxIndexName.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIndexName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            comboBoxIndexName.FormattingEnabled = true;
            comboBoxIndexName.Location = new System.Drawing.Point(46, 57);
            comboBoxIndexName.Margin = new System.Windows.Forms.Padding(4);
            comboBoxIndexName.Name = "comboBoxIndexName";
            comboBoxIndexName.Size = new System.Drawing.Size(120, 26);
            comboBoxIndexName.TabIndex = 1;
            // 
            // lbl_ClientID
            // 
            lbl_ClientID.AutoSize = true;
            lbl_ClientID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_ClientID.ForeColor = System.Drawing.Color.Black;
            lbl_ClientID.Location = new System.Drawing.Point(310, 31);
            lbl_ClientID.Margin = new System.Windows.Forms.Padding(4);
            lbl_ClientID.Name = "lbl_ClientID";
            lbl_ClientID.Size = new System.Drawing.Size(37, 18);
            lbl_ClientID.TabIndex = 999;
            lbl_ClientID.Text = "Side";
            // 
            // textBoxEntryStartTime
            // 
            textBoxEntryStartTime.BackColor = System.Drawing.Color.White;
            textBoxEntryStartTime.BorderStyle = BorderStyle.FixedSingle;
            textBoxEntryStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxEntryStartTime.Location = new System.Drawing.Point(370, 173);
            textBoxEntryStartTime.Margin = new System.Windows.Forms.Padding(4);
            textBoxEntryStartTime.Name = "textBoxEntryStartTime";
            textBoxEntryStartTime.Size = new System.Drawing.Size(100, 24);
            textBoxEntryStartTime.TabIndex = 2;
            textBoxEntryStartTime.Text = "09:15:00";
            // 
            // textBoxEntryEndTime
            // 
            textBoxEntryEndTime.BackColor = System.Drawing.Color.White;
            textBoxEntryEndTime.BorderStyle = BorderStyle.FixedSingle;
            textBoxEntryEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textBoxEntryEndTime.Location = new System.Drawing.Point(369, 225);
            textBoxEntryEndTime.Margin = new System.Windows.Forms.Padding(4);
            textBoxEntryEndTime.Name = "textBoxEntryEndTime";
            textBoxEntryEndTime.Size = new System.Drawing.Size(100, 24);
            textBoxEntryEndTime.TabIndex = 3;
            textBoxEntryEndTime.Text = "09:20:00";
            // 
            // lbl_EndTime
            // 
            lbl_EndTime.AutoSize = true;
            lbl_EndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_EndTime.ForeColor = System.Drawing.Color.Black;
            lbl_EndTime.Location = new System.Drawing.Point(369, 199);
            lbl_EndTime.Margin = new System.Windows.Forms.Padding(4);
            lbl_EndTime.Name = "lbl_EndTime";
            lbl_EndTime.Size = new System.Drawing.Size(71, 18);
            lbl_EndTime.TabIndex = 999;
            lbl_EndTime.Text = "End Time";
            // 
            // lbl_StartTime
            // 
            lbl_StartTime.AutoSize = true;
            lbl_StartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_StartTime.ForeColor = System.Drawing.Color.Black;
            lbl_StartTime.Location = new System.Drawing.Point(370, 147);
            lbl_StartTime.Margin = new System.Windows.Forms.Padding(4);
            lbl_StartTime.Name = "lbl_StartTime";
            lbl_StartTime.Size = new System.Drawing.Size(76, 18);
            lbl_StartTime.TabIndex = 999;
            lbl_StartTime.Text = "Start Time";
            // 
            // comboBoxAccounts
            // 
            comboBoxAccounts.Location = new System.Drawing.Point(493, 207);
            comboBoxAccounts.Margin = new System.Windows.Forms.Padding(4);
            comboBoxAccounts.Name = "comboBoxAccounts";
            comboBoxAccounts.Size = new System.Drawing.Size(199, 25);
            comboBoxAccounts.TabIndex = 17;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label16.ForeColor = System.Drawing.Color.Black;
            label16.Location = new System.Drawing.Point(500, 181);
            label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(107, 18);
            label16.TabIndex = 1030;
            label16.Text = "Client_Account";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(672, 29);
            label9.Margin = new System.Windows.Forms.Padding(4);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(43, 18);
            label9.TabIndex = 1042;
            label9.Text = "Profit";
            // 
            // textProfit
            // 
            textProfit.BackColor = System.Drawing.Color.White;
            textProfit.BorderStyle = BorderStyle.FixedSingle;
            textProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textProfit.Location = new System.Drawing.Point(672, 55);
            textProfit.Margin = new System.Windows.Forms.Padding(4);
            textProfit.Name = "textProfit";
            textProfit.Size = new System.Drawing.Size(74, 24);
            textProfit.TabIndex = 1041;
            textProfit.Text = "10%";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(18, 28);
            label12.Margin = new System.Windows.Forms.Padding(4);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(43, 18);
            label12.TabIndex = 1048;
            label12.Text = "Profit";
            // 
            // textMaxProfit
            // 
            textMaxProfit.BackColor = System.Drawing.Color.White;
            textMaxProfit.BorderStyle = BorderStyle.FixedSingle;
            textMaxProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textMaxProfit.Location = new System.Drawing.Point(18, 54);
            textMaxProfit.Margin = new System.Windows.Forms.Padding(4);
            textMaxProfit.Name = "textMaxProfit";
            textMaxProfit.Size = new System.Drawing.Size(74, 24);
            textMaxProfit.TabIndex = 1047;
            textMaxProfit.Text = "10%";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label13.ForeColor = System.Drawing.Color.Black;
            label13.Location = new System.Drawing.Point(100, 28);
            label13.Margin = new System.Windows.Forms.Padding(4);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(72, 18);
            label13.TabIndex = 1045;
            label13.Text = "StopLoss";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(185, 25);
            label14.Margin = new System.Windows.Forms.Padding(4);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(54, 18);
            label14.TabIndex = 1046;
            label14.Text = "TrailSL";
            // 
            // textMaxLoss
            // 
            textMaxLoss.BackColor = System.Drawing.Color.White;
            textMaxLoss.BorderStyle = BorderStyle.FixedSingle;
            textMaxLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textMaxLoss.Location = new System.Drawing.Point(100, 54);
            textMaxLoss.Margin = new System.Windows.Forms.Padding(4);
            textMaxLoss.Name = "textMaxLoss";
            textMaxLoss.Size = new System.Drawing.Size(74, 24);
            textMaxLoss.TabIndex = 1043;
            textMaxLoss.Text = "10%";
            // 
            // textTrailLoss
            // 
            textTrailLoss.BackColor = System.Drawing.Color.White;
            textTrailLoss.BorderStyle = BorderStyle.FixedSingle;
            textTrailLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            textTrailLoss.Location = new System.Drawing.Point(188, 52);
            textTrailLoss.Margin = new System.Windows.Forms.Padding(4);
            textTrailLoss.Name = "textTrailLoss";
            textTrailLoss.Size = new System.Drawing.Size(100, 24);
            textTrailLoss.TabIndex = 1044;
            textTrailLoss.Text = "10%";
            // 
            // checkBoxTrailToCost
            // 
            checkBoxTrailToCost.AutoSize = true;
            checkBoxTrailToCost.Location = new System.Drawing.Point(927, 4);
            checkBoxTrailToCost.Name = "checkBoxTrailToCost";
            checkBoxTrailToCost.Size = new System.Drawing.Size(103, 21);
            checkBoxTrailToCost.TabIndex = 1044;
            checkBoxTrailToCost.Text = "TrailToCost";
            checkBoxTrailToCost.UseVisualStyleBackColor = true;
            // 
            // FormCreateInstance
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1145, 289);
            Controls.Add(panelMain);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCreateInstance";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Create Instance";
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            groupBoxStrategyExitParameter.ResumeLayout(false);
            groupBoxStrategyExitParameter.PerformLayout();
            groupBoxStrategyParameter.ResumeLayout(false);
            groupBoxStrategyParameter.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
