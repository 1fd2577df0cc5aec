/*
 * Dialog that gathers what is needed to create one instance of a plug-in algo: a name, a concrete
 * instrument for each symbol the algo registers, values for its input parameters, and the general
 * settings for log level, publish interval and order routing. Init must be called after
 * construction and before the form is shown. Init stores the algo, logger, portfolio and view,
 * then fills both grids from the algo's registered symbols and its In-direction parameters. Map
 * Symbol copies the selector's instrument into the current grid row. Create reads the rows back in
 * order, sends a Paper-mode creation request and keeps the response, which IsInstanceCreated and
 * GetLastInstanceId read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.DefaultAlgoPlugIn.Properties;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public class FormCreateInstance : Form
    {

        /// <summary>
        /// Instrument last taken from the symbol selector by Map Symbol; it is overwritten on every
        /// click.
        /// </summary>
        private Symbol _selectedInstrument;
        private IPlugInLogger _logger;
        /// <summary>
        /// Symbols the algo registers; row i of assignSymbolGridView stands for element i here, and
        /// btnCreate_Click depends on that pairing.
        /// </summary>
        private List<IPlugInAlgoSymbol> _algoSymbols = null;
        private int _portfolioId = 0;
        private IPlugInAlgoInfo _pluginAlgo;
        /// <summary>
        /// Holds only parameters whose direction is In; Out parameters are dropped in Init.
        /// </summary>
        private List<IPlugInAlgoParamInfo> _algoInParameters = null;
        /// <summary>
        /// Stays null until Create reaches the creation request; the result queries treat null as
        /// "nothing created".
        /// </summary>
        private IPlugInCreateInstanceResponse _createInstanceResponse = null;
        private AlgoGenericView _algogenericview = null;
        const string _messageBoxCaption = "Create Instance";
         /// <summary>
         /// Parameters in this category go to the general group box controls rather than the
         /// parameter grid.
         /// </summary>
         const string _GeneralInputParamCategory= "Default_General";

        private SymbolSelectorControl symbolSelectorControl1;
        private GroupBox groupBox1;
        private Button btnAddSymbol;
        private DataGridView assignSymbolGridView;
        private DataGridViewTextBoxColumn asSymbolName;
        private DataGridViewTextBoxColumn asInstruments;
        private DataGridViewTextBoxColumn asExchangeSegment;
        private DataGridViewTextBoxColumn asexchangeInstrumentID;
        private DataGridViewTextBoxColumn asInstrumentType;
        private TextBox txtInstanceName;
        private Label lblInstanceName;
        private GroupBox groupBox2;
        private DataGridView inputParamGridView;
        private DataGridViewTextBoxColumn inParamDisplayName;
        private DataGridViewTextBoxColumn inParamName;
        private DataGridViewTextBoxColumn inFieldType;
        private DataGridViewTextBoxColumn inParamValue;
        private GroupBox groupBox4;
        private ComboBox cmbLogLevel;
        private Label label2;
        private Label label1;
        private NumericUpDown PublishInterval;
        private CheckBox chkOrderRouting;
        private Button btnCreate;
        private Button btnCancel;
        private SplitContainer splitContainer1;
        private System.ComponentModel.IContainer components = null;

        
        #region Constructors
       
        /// <summary>
        /// Only builds the controls; the form has no algo, logger or data until Init runs.
        /// </summary>
        public FormCreateInstance()
        {
            InitializeComponent();
        }
        #endregion

       


        /// <summary>
        /// Initialize the form 
        /// </summary>
        /// <param name="symbolContainer">Symbol container</param>
        /// <param name="plugInLogger">Plugin logger</param>
        /// <param name="availableExchanges"></param>
        /// <param name="plugInAlgoInfo">The instantiated algo</param>
        public void Init(ISymbolContainer symbolContainer, IPlugInLogger plugInLogger, QUAVANO.SELDAREX.PlugIn.Common.Exchange[] availableExchanges, IPlugInAlgoInfo plugInAlgoInfo, int portfolioId, AlgoGenericView algoGenericView)
        {
  
            ShowIcon = true;

            // The icon is built from a handle taken from the INDEX resource bitmap, and the bitmap
            // itself is disposed when the using block ends.
            using (Bitmap exportButtonResourceBitmap = Resources.INDEX)
            {
                IntPtr exportButtonBitmapHIcon = exportButtonResourceBitmap.GetHicon();
                var exportButtonBitmapIcon = Icon.FromHandle(exportButtonBitmapHIcon);

                this.Icon = exportButtonBitmapIcon;
            }
            // Gives the selector the symbol source and exchanges it offers to the user for
            // mapping.
            symbolSelectorControl1.Init(symbolContainer, availableExchanges, plugInLogger);

            _logger = plugInLogger;
            _pluginAlgo = plugInAlgoInfo;
            _algoSymbols = new List<IPlugInAlgoSymbol>();
            _algoInParameters = new List<IPlugInAlgoParamInfo>();
            // Replaces the empty list created just above with the algo's own registered symbols.
            _algoSymbols = _pluginAlgo.RegisteredSymbols.ToList();
            _algogenericview = algoGenericView;

            // When the algo registers no symbols, the symbol panel is collapsed so only the
            // parameter panel shows.
            if (_algoSymbols != null && !(_algoSymbols.Count > 0))
            {
                splitContainer1.Panel1Collapsed = true;
            }
            _algoInParameters = _pluginAlgo.Parameters.ToList(); ;
            _algoInParameters = _algoInParameters.Where(x => x.Direction == PlugInAlgoParamDirection.In).ToList(); ;

            _portfolioId = portfolioId;
            // Log level names follow the enum's declaration order, and the first one starts
            // selected so Create has an item to parse.
            cmbLogLevel.Items.AddRange(Enum.GetNames(typeof(AlgoEnums.PlugInLoggingLevel)));
            cmbLogLevel.SelectedIndex = 0;
            // Must run last, because it reads the lists filled above.
            InitializeGrid();
        }

        /// <summary>
        /// InitialiseGrid
        /// </summary>
        private void InitializeGrid()
        {
            //SymbolAssignment
            if (_algoSymbols.Count() > 0)
            {
                // One row per registered symbol, in list order; only the name is filled, so the
                // mapping columns stay null until Map Symbol fills them.
                assignSymbolGridView.Rows.Add(_algoSymbols.Count());
                for (int i = 0; i < _algoSymbols.Count(); i++)
                {
                    assignSymbolGridView.Rows[i].Cells["asSymbolName"].Value = _algoSymbols[i].Name;
                }
                assignSymbolGridView.Refresh();
            }
            //General Input Parameters
            if (_algoInParameters.Count() > 0)
            {
                for (int i = 0; i < _algoInParameters.Count(); i++)
                {
                    // The only general parameters matched are OrderRouting and PublishInterval,
                    // and their DefaultValue must be a boxed bool and int for these casts to
                    // succeed. Any other general parameter is neither preset nor put in the grid.
                    if (_algoInParameters[i].CategoryName == _GeneralInputParamCategory)
                    {
                        if (_algoInParameters[i].Name == "OrderRouting")
                            chkOrderRouting.Checked = (bool)_algoInParameters[i].DefaultValue;
                        else if (_algoInParameters[i].Name == "PublishInterval")
                            PublishInterval.Value = (int)_algoInParameters[i].DefaultValue;
                    }
                    else
                    {
                        // Each non-general parameter gets a new row at the end, which is then
                        // filled. The hidden real-name column is what Create later matches
                        // against.
                        inputParamGridView.Rows.Add(1);

                        inputParamGridView.Rows[inputParamGridView.Rows.Count - 1].Cells["inParamDisplayName"].Value = _algoInParameters[i].DisplayName;
                        inputParamGridView.Rows[inputParamGridView.Rows.Count - 1].Cells["inParamName"].Value = _algoInParameters[i].Name;
                        inputParamGridView.Rows[inputParamGridView.Rows.Count - 1].Cells["inFieldType"].Value = _algoInParameters[i].FieldDataType;
                        inputParamGridView.Rows[inputParamGridView.Rows.Count - 1].Cells["inParamValue"].Value = _algoInParameters[i].DefaultValue;
                    }
                }
                inputParamGridView.Refresh();
            }
        }

        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // A failure while closing is logged, not rethrown, so the dialog stays usable.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, new PlugInMessageFetcher(() => "Error occured in  CreateInstance.btnClose_Click()"), "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }
        private void btnAddSymbol_Click(object sender, EventArgs e)
        {
            // Writes into whichever row is selected, replacing any earlier mapping there. The
            // exchange segment is stored as an int and unboxed back to Exchange in Create.
            _selectedInstrument = symbolSelectorControl1.SelectedInstrument;

            int cIndex = assignSymbolGridView.CurrentRow.Index;

            assignSymbolGridView.Rows[cIndex].Cells["asInstruments"].Value = _selectedInstrument.Name;
            assignSymbolGridView.Rows[cIndex].Cells["asExchangeSegment"].Value = (int)_selectedInstrument.ExchangeSegment;
            assignSymbolGridView.Rows[cIndex].Cells["asexchangeInstrumentID"].Value = _selectedInstrument.ExchangeInstrumentID;
            assignSymbolGridView.Rows[cIndex].Cells["asInstrumentType"].Value = _selectedInstrument.SymbolSet;
            assignSymbolGridView.Refresh();
        }
       
        private void btnCreate_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            try
            {
                // A name that is empty or only whitespace shows a prompt and is logged; no request
                // is sent.
                if (txtInstanceName.Text.Trim() != string.Empty) 
                {
                    List<IPlugInAlgoSymbolMap> algoSymbolMaps = new List<IPlugInAlgoSymbolMap>();

                    for (int i = 0; i < assignSymbolGridView.Rows.Count; i++)
                    {
                        // If any row lacks a mapping, creation stops with a message, and the maps
                        // already built for earlier rows are discarded.
                        if (assignSymbolGridView.Rows[i].Cells["asExchangeSegment"].Value == null)
                        {
                            MessageBox.Show("No symbol mapped");
                            return;
                        }
                        Exchange exchangeSegment = (Exchange)assignSymbolGridView.Rows[i].Cells["asExchangeSegment"].Value;
                        // SymbolCategory.All accepts any instrument. For any other category, the
                        // hidden instrument-type column must hold exactly that category, or
                        // creation stops.
                        SymbolCategory selectSymbolType = _algoSymbols[i].SymbolType;
                        if (selectSymbolType != SymbolCategory.All)
                        {
                            if ((SymbolCategory)assignSymbolGridView.Rows[i].Cells["asInstrumentType"].Value != selectSymbolType)
                            {
                                MessageBox.Show(this, "Selected Instrument Type does not match.", _messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        // Builds the algo's map from the segment and the instrument ID, which is
                        // unboxed from the hidden cell as a long.
                        IPlugInAlgoSymbolMap algoSymbolMap = _algoSymbols[i].CreateMap(exchangeSegment, (long)assignSymbolGridView.Rows[i].Cells["asexchangeInstrumentID"].Value);
                        algoSymbolMaps.Add(algoSymbolMap);
                        
                    }

                    IPlugInAlgoInstanceParamInfo instanceParam = null;
                    List<IPlugInAlgoInstanceParamInfo> enteredParameters = new List<IPlugInAlgoInstanceParamInfo>();

                    // Walks every algo parameter and filters on In itself, rather than using
                    // _algoInParameters.
                    foreach (IPlugInAlgoParamInfo param in _pluginAlgo.Parameters)
                    {
                        if (param.Direction != PlugInAlgoParamDirection.In)
                        {
                            continue;
                        }

                        // Reset so a value set for the previous parameter is not added again for
                        // this one.
                        instanceParam = null;

                        // Three names are read from the general controls. Any other name is looked
                        // up in the grid by its hidden real name, and the first matching row's
                        // cell value is passed as it stands.
                        switch (param.Name)
                        {
                            case "OrderRouting":
                                instanceParam = param.SetValue(this.chkOrderRouting.Checked);
                                break;
                            case "PublishInterval":
                                    instanceParam = param.SetValue((int)this.PublishInterval.Value);
                                break;
                            case "LogLevel":
                                // The selected name is parsed back to the enum and sent as Int16.
                                // For example, the first declared name becomes that member's
                                // numeric value.
                                AlgoEnums.PlugInLoggingLevel loglevel = (AlgoEnums.PlugInLoggingLevel)Enum.Parse(typeof(AlgoEnums.PlugInLoggingLevel), (String)this.cmbLogLevel.SelectedItem);
                                instanceParam = param.SetValue((Int16)loglevel);
                                break;
                            default:
                                for (int i = 0; i < inputParamGridView.Rows.Count; i++)
                                {
                                    var rowName = inputParamGridView.Rows[i].Cells["inParamName"].Value.ToString();
                                    if (rowName == param.Name)
                                    {
                                        {
                                            instanceParam = param.SetValue(inputParamGridView.Rows[i].Cells["inParamValue"].Value);
                                            break;
                                        }
                                    }
                                }
                                break;
                        }

                        // we may have some parameters which are not supported
                        // at the moment, this happens that the param
                        // is null and we skip the assignment.
                        if (instanceParam != null)
                        {
                            enteredParameters.Add(instanceParam);
                        }
                    }


                    // Always requests Paper mode for this portfolio and the current user, using
                    // the trimmed name. errorMessage is passed by ref for the manager to fill.
                    _createInstanceResponse = AlgoGenericPlugInLauncher.Instance.InstanceManager.CreateAlgoInstanceRequest(_pluginAlgo.AlgoId, _portfolioId, this.txtInstanceName.Text.Trim(), AlgoGenericPlugInLauncher.Instance.ClientManager.UserID, enteredParameters.ToArray(), algoSymbolMaps.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Paper, ref errorMessage);

                    // On failure the message is shown and the form stays open, while the stored
                    // response lets IsInstanceCreated log the error string.
                    if (!_createInstanceResponse.IsSuccess)
                    {
                        MessageBox.Show("Error while creating Instance " + _createInstanceResponse.ErrorString);
                        return;
                    }
                    // DialogResult is set to OK before Close, and the owning view is told the new
                    // instance ID.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    _algogenericview.UpdateImportedValues(_createInstanceResponse.InstanceID);

                    Close();
                }
                else
                {
                    MessageBox.Show("Please enter instance name");
                    _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, new PlugInMessageFetcher(() => "Intance name text is empty  FormCreateInstance.btnCreate_Click()"), "", "");
                }
            }
            catch (Exception ex)
            {
                // Any exception in the flow, such as a failed cast of a cell value, is logged and
                // leaves the dialog open.
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, new PlugInMessageFetcher(() => "Error occured in FormCreateInstance.btnCreate_Click()"), "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        #region Hot Keys
        /// <summary>
        /// On key down of short cut keys
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e values</param>
        private void FormCreateInstance_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape reaches this handler even when a child control has focus, because
            // InitializeComponent sets KeyPreview.
            if (e.KeyData == Keys.Escape)
            {
                #region Close the form
                this.Close();
                #endregion
            }
        }
        #endregion Hot Keys

        /// <summary>
        /// Query if the instance was created
        /// </summary>
        /// <returns>true if the instance was created, false otherwise</returns>
        public bool IsInstanceCreated()
        {
            // Returns false both when no request was made and when one failed. Each case logs an
            // Info line, and a failed request includes the response's error string.
            bool isInstanceCreated = false;

            if (_createInstanceResponse != null)
            {
                isInstanceCreated = _createInstanceResponse.IsSuccess;
                if(!isInstanceCreated)
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, new PlugInMessageFetcher(() => "Not able to create instance " + _createInstanceResponse.ErrorString), "", "");
            }
            else
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, new PlugInMessageFetcher(() => "Not able to create instance "), "", "");
            }
            return isInstanceCreated;
        }

        /// <summary>
        /// Returns 0 unless a request succeeded, so callers can use 0 as "no instance".
        /// </summary>
        public long GetLastInstanceId()
        {
            if (_createInstanceResponse != null && _createInstanceResponse.IsSuccess)
                return _createInstanceResponse.InstanceID;
            else
                return 0; // 0 means not valid instance id
        }

        /// <summary>
        /// Disposes the designer container's components before the base form releases its controls.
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
        /// Designer layout. The hidden columns (exchange segment, instrument ID, instrument type,
        /// real parameter name, field type) carry the data Create reads back. The symbol grid is
        /// read-only with single full-row selection, and PublishInterval accepts 0 to 15000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateInstance));
            this.symbolSelectorControl1 = new SymbolSelectorControl();
            this.groupBox1 = new GroupBox();
            this.btnAddSymbol = new Button();
            this.assignSymbolGridView = new DataGridView();
            this.asSymbolName = new DataGridViewTextBoxColumn();
            this.asInstruments = new DataGridViewTextBoxColumn();
            this.asExchangeSegment = new DataGridViewTextBoxColumn();
            this.asexchangeInstrumentID = new DataGridViewTextBoxColumn();
            this.asInstrumentType = new DataGridViewTextBoxColumn();
            this.txtInstanceName = new TextBox();
            this.lblInstanceName = new Label();
            this.groupBox2 = new GroupBox();
            this.inputParamGridView = new DataGridView();
            this.inParamDisplayName = new DataGridViewTextBoxColumn();
            this.inParamName = new DataGridViewTextBoxColumn();
            this.inFieldType = new DataGridViewTextBoxColumn();
            this.inParamValue = new DataGridViewTextBoxColumn();
            this.groupBox4 = new GroupBox();
            this.cmbLogLevel = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.PublishInterval = new NumericUpDown();
            this.chkOrderRouting = new CheckBox();
            this.btnCreate = new Button();
            this.btnCancel = new Button();
            this.splitContainer1 = new SplitContainer();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assignSymbolGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputParamGridView)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PublishInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // symbolSelectorControl1
            // 
            this.symbolSelectorControl1.Font = new Font("Open Sans", 8.25F);
            this.symbolSelectorControl1.Location = new Point(10, 119);
            this.symbolSelectorControl1.Name = "symbolSelectorControl1";
            this.symbolSelectorControl1.Size = new Size(616, 25);
            this.symbolSelectorControl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAddSymbol);
            this.groupBox1.Controls.Add(this.assignSymbolGridView);
            this.groupBox1.Controls.Add(this.symbolSelectorControl1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(640, 188);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Assign Symbols";
            // 
            // btnAddSymbol
            // 
            this.btnAddSymbol.BackColor = Color.Black;
            this.btnAddSymbol.FlatStyle = FlatStyle.Popup;
            this.btnAddSymbol.ForeColor = Color.White;
            this.btnAddSymbol.Location = new Point(526, 154);
            this.btnAddSymbol.Name = "btnAddSymbol";
            this.btnAddSymbol.Size = new Size(100, 24);
            this.btnAddSymbol.TabIndex = 4;
            this.btnAddSymbol.Text = "&Map Symbol";
            this.btnAddSymbol.UseVisualStyleBackColor = false;
            this.btnAddSymbol.Click += new EventHandler(this.btnAddSymbol_Click);
            // 
            // assignSymbolGridView
            // 
            this.assignSymbolGridView.AllowUserToAddRows = false;
            this.assignSymbolGridView.AllowUserToDeleteRows = false;
            this.assignSymbolGridView.AllowUserToResizeColumns = false;
            this.assignSymbolGridView.AllowUserToResizeRows = false;
            this.assignSymbolGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.assignSymbolGridView.BackgroundColor = Color.WhiteSmoke;
            this.assignSymbolGridView.BorderStyle = BorderStyle.Fixed3D;
            this.assignSymbolGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.assignSymbolGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.asSymbolName,
            this.asInstruments,
            this.asExchangeSegment,
            this.asexchangeInstrumentID,
            this.asInstrumentType});
            this.assignSymbolGridView.Location = new Point(10, 20);
            this.assignSymbolGridView.MultiSelect = false;
            this.assignSymbolGridView.Name = "assignSymbolGridView";
            this.assignSymbolGridView.ReadOnly = true;
            this.assignSymbolGridView.RowHeadersVisible = false;
            this.assignSymbolGridView.RowHeadersWidth = 51;
            this.assignSymbolGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.assignSymbolGridView.Size = new Size(616, 93);
            this.assignSymbolGridView.TabIndex = 3;
            // 
            // asSymbolName
            // 
            this.asSymbolName.HeaderText = "Symbol Name";
            this.asSymbolName.MinimumWidth = 6;
            this.asSymbolName.Name = "asSymbolName";
            this.asSymbolName.ReadOnly = true;
            // 
            // asInstruments
            // 
            this.asInstruments.FillWeight = 119.7861F;
            this.asInstruments.HeaderText = "Instruments";
            this.asInstruments.MinimumWidth = 6;
            this.asInstruments.Name = "asInstruments";
            this.asInstruments.ReadOnly = true;
            // 
            // asExchangeSegment
            // 
            this.asExchangeSegment.FillWeight = 80.21391F;
            this.asExchangeSegment.HeaderText = "ExchangeSegment";
            this.asExchangeSegment.MinimumWidth = 6;
            this.asExchangeSegment.Name = "asExchangeSegment";
            this.asExchangeSegment.ReadOnly = true;
            this.asExchangeSegment.Visible = false;
            // 
            // asexchangeInstrumentID
            // 
            this.asexchangeInstrumentID.HeaderText = "ExchangeInstrumentID";
            this.asexchangeInstrumentID.MinimumWidth = 6;
            this.asexchangeInstrumentID.Name = "asexchangeInstrumentID";
            this.asexchangeInstrumentID.ReadOnly = true;
            this.asexchangeInstrumentID.Visible = false;
            // 
            // asInstrumentType
            // 
            this.asInstrumentType.HeaderText = "InstrumentType";
            this.asInstrumentType.MinimumWidth = 6;
            this.asInstrumentType.Name = "asInstrumentType";
            this.asInstrumentType.ReadOnly = true;
            this.asInstrumentType.Visible = false;
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtInstanceName.Location = new Point(67, 19);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.Size = new Size(306, 21);
            this.txtInstanceName.TabIndex = 16;
            // 
            // lblInstanceName
            // 
            this.lblInstanceName.AutoSize = true;
            this.lblInstanceName.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblInstanceName.Location = new Point(16, 21);
            this.lblInstanceName.Name = "lblInstanceName";
            this.lblInstanceName.Size = new Size(45, 13);
            this.lblInstanceName.TabIndex = 15;
            this.lblInstanceName.Text = "Name:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.inputParamGridView);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(640, 142);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Input Parameters";
            // 
            // inputParamGridView
            // 
            this.inputParamGridView.AllowUserToAddRows = false;
            this.inputParamGridView.AllowUserToDeleteRows = false;
            this.inputParamGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.inputParamGridView.BackgroundColor = Color.WhiteSmoke;
            this.inputParamGridView.BorderStyle = BorderStyle.Fixed3D;
            this.inputParamGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inputParamGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.inParamDisplayName,
            this.inParamName,
            this.inFieldType,
            this.inParamValue});
            this.inputParamGridView.Dock = DockStyle.Fill;
            this.inputParamGridView.Location = new Point(3, 17);
            this.inputParamGridView.Name = "inputParamGridView";
            this.inputParamGridView.RowHeadersVisible = false;
            this.inputParamGridView.RowHeadersWidth = 51;
            this.inputParamGridView.Size = new Size(634, 122);
            this.inputParamGridView.TabIndex = 5;
            // 
            // inParamDisplayName
            // 
            this.inParamDisplayName.HeaderText = "Parameter Name";
            this.inParamDisplayName.MinimumWidth = 6;
            this.inParamDisplayName.Name = "inParamDisplayName";
            this.inParamDisplayName.ReadOnly = true;
            // 
            // inParamName
            // 
            this.inParamName.HeaderText = "Parameter Real name";
            this.inParamName.MinimumWidth = 6;
            this.inParamName.Name = "inParamName";
            this.inParamName.Visible = false;
            // 
            // inFieldType
            // 
            this.inFieldType.HeaderText = "FieldType";
            this.inFieldType.MinimumWidth = 6;
            this.inFieldType.Name = "inFieldType";
            this.inFieldType.Visible = false;
            // 
            // inParamValue
            // 
            this.inParamValue.HeaderText = "Values";
            this.inParamValue.MinimumWidth = 6;
            this.inParamValue.Name = "inParamValue";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbLogLevel);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.PublishInterval);
            this.groupBox4.Controls.Add(this.chkOrderRouting);
            this.groupBox4.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new Point(19, 388);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(640, 57);
            this.groupBox4.TabIndex = 39;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "General Parametes";
            // 
            // cmbLogLevel
            // 
            this.cmbLogLevel.FormattingEnabled = true;
            this.cmbLogLevel.Location = new Point(83, 23);
            this.cmbLogLevel.Name = "cmbLogLevel";
            this.cmbLogLevel.Size = new Size(117, 21);
            this.cmbLogLevel.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Log Level :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(240, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Publish Interval (ms):";
            // 
            // PublishInterval
            // 
            this.PublishInterval.Location = new Point(378, 23);
            this.PublishInterval.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.PublishInterval.Name = "PublishInterval";
            this.PublishInterval.Size = new Size(92, 21);
            this.PublishInterval.TabIndex = 1;
            // 
            // chkOrderRouting
            // 
            this.chkOrderRouting.AutoSize = true;
            this.chkOrderRouting.Location = new Point(520, 25);
            this.chkOrderRouting.Name = "chkOrderRouting";
            this.chkOrderRouting.Size = new Size(106, 17);
            this.chkOrderRouting.TabIndex = 0;
            this.chkOrderRouting.Text = "Order Routing";
            this.chkOrderRouting.UseVisualStyleBackColor = true;
            // 
            // btnCreate
            // 
            this.btnCreate.BackColor = Color.Black;
            this.btnCreate.FlatStyle = FlatStyle.Popup;
            this.btnCreate.ForeColor = Color.White;
            this.btnCreate.Location = new Point(471, 453);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(92, 24);
            this.btnCreate.TabIndex = 5;
            this.btnCreate.Text = "C&reate";
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Black;
            this.btnCancel.FlatStyle = FlatStyle.Popup;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(569, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 24);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new Point(21, 46);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new Size(640, 334);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 42;
            // 
            // FormCreateInstance
            // 
            this.AutoScaleDimensions = new SizeF(6F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(671, 484);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.txtInstanceName);
            this.Controls.Add(this.lblInstanceName);
            this.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateInstance";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Create Instance";
            this.KeyDown += new KeyEventHandler(this.FormCreateInstance_KeyDown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.assignSymbolGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputParamGridView)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PublishInterval)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
