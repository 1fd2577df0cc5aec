namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using QUAVANO.SELDAREX.PlugIn.Common;
    using QUAVANO.SELDAREX.PlugIn.Common.Enums;
    using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
    using PlugInLogType = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLogType;
    using PlugInLoggingLevel = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums.PlugInLoggingLevel;

    public partial class AlgoGenericView
    {
        public const string SELDAREX_DEFAULT_PLUGIN_NAME = "QUAVANO.SELDAREX.DefaultAlgoPlugIn";
        public const string ParamName_MappedSymbols = "MappedSymbols";
        public const string ParamName_MappedClients = "MappedClients";
        public const string ParamName_PortfolioName = "PortfolioName";

        private IPlugInAlgoInfo _algo;
        private IPlugInLogger _logger;
        private int _portfolioID;
        private IPlugInPortfolioInfo _portfolioInfo;
        private IPlugInInstanceManager _instanceManager;
        private IPlugInClientManager _clientManager;
        private ISymbolContainer _symbolcontainer;
        private object _serverResponseCreateInstance;
        private string _assemblyPath;
        private string _plugInDirectory;
        private string _columnSettingDirectory;
        private Control _owner;
        private string _JsonPath;
        private string _defaultplugInVer;
        private string _plugInVer;
        private ConcurrentDictionary<string, IPlugInInstanceData> _instanceDataCollection = new ConcurrentDictionary<string, IPlugInInstanceData>();
        private List<IPlugInAlgoSymbolMap> _algoSymbolsMap = new List<IPlugInAlgoSymbolMap>();
        private List<string> _mappedClients = new List<string>();
        private IPlugInCreateInstanceResponse _createInstanceResponse;
        private PlugInCreateInstanceBase _plugInCreateInstance;
        private int _instanceRowCount;
        private int _prevSelectedRowIndex = -1;
        private UIUpdateQueue _uIUpdateQueue;
        private PluginUserSetting _pluginUserSetting;
        private List<IPlugInPositionInfo> _positionInfo;
        private double _portfolioMTM;
        private Dictionary<string, OnContextMenuClientEvent> _contextMenuCollection = new Dictionary<string, OnContextMenuClientEvent>();
        private Action<long> _onInstanceGridDoubleClickEvent;

        public AlgoGenericView(IPlugInInstanceManager instanceManager, IPlugInClientManager clientManager, ISymbolContainer symbolContainer, string plugInDirectory, string assemblyPath, IPlugInAlgoInfo algo, IPlugInPortfolioInfo portfolioInfo, int portfolioID, List<IPluginAlgoInstanceInfo> algoInstanceInfo, object serverResponseCreateInstance, string columnSettingDirectory, Control owner, string jsonPath)
        {
            InitializeComponent();
            _instanceManager = instanceManager;
            _clientManager = clientManager;
            _symbolcontainer = symbolContainer;
            _plugInDirectory = plugInDirectory;
            _assemblyPath = assemblyPath;
            _algo = algo;
            _portfolioInfo = portfolioInfo;
            _portfolioID = portfolioID;
            _serverResponseCreateInstance = serverResponseCreateInstance;
            _columnSettingDirectory = columnSettingDirectory;
            _owner = owner;
            _JsonPath = jsonPath;
            _logger = AlgoGenericPlugInLauncher.Instance.PlugInLogger;
            _uIUpdateQueue = new UIUpdateQueue(ProcessOutboundMessageQueueItem, HandleOutboundMessageException);

            cmbLogLevel.Items.AddRange(Enum.GetValues(typeof(PlugInLoggingLevel)).Cast<object>().ToArray());
            // One editable column per In parameter, named after it.
            foreach (IPlugInAlgoParamInfo param in _algo.Parameters.Where(p => p.Direction == PlugInAlgoParamDirection.In))
            {
                algoInstanceGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = param.Name, HeaderText = param.DisplayName, SortMode = DataGridViewColumnSortMode.NotSortable });
            }

            // A settings file that could not be read gives the defaults, as no file does.
            _pluginUserSetting = AlgoGenericPlugInLauncher.Instance.GetPortfolioSettings(_algo.AlgoId, _portfolioID) ?? new PluginUserSetting { PortfolioID = _portfolioID };
            ApplyUserSetting();
            AlgoGenericPlugInLauncher.Instance.SaveSettingsInJson(_algo.AlgoId, _pluginUserSetting);

            if (LoadAvailableAddIns())
            {
                Control userPanel = _plugInCreateInstance.GetUserPanel();
                if (userPanel != null)
                {
                    userPanel.Dock = DockStyle.Fill;
                    panelAddIn.Controls.Add(userPanel);
                    panelAddIn.Height = Math.Max(userPanel.Height, panelAddIn.Height);
                }
            }
            else
            {
                panelAddIn.Visible = false;
            }

            foreach (IPluginAlgoInstanceInfo instanceInfo in algoInstanceInfo ?? new List<IPluginAlgoInstanceInfo>())
            {
                AddQueuedInstancesToGrid(instanceInfo.AlgoInstanceId);
            }
        }

        /// <summary>Shows the saved layout and grid choices of this portfolio.</summary>
        private void ApplyUserSetting()
        {
            if (_pluginUserSetting.General.IsSet)
            {
                splitterMain.Panel2Collapsed = !_pluginUserSetting.General.ShowSwitchView;
                splitterInstanceDetails.Panel1Collapsed = !_pluginUserSetting.General.ShowMappedSymbols;
                splitterInstanceDetails.Panel2Collapsed = !_pluginUserSetting.General.ShowMappedClients;
            }
            if (_pluginUserSetting.MainSplitter.SplitterDistance > 0)
                splitterMain.SplitterDistance = _pluginUserSetting.MainSplitter.SplitterDistance;
            if (_pluginUserSetting.InstanceDetailsSplitter.SplitterDistance > 0)
                splitterInstanceDetails.SplitterDistance = _pluginUserSetting.InstanceDetailsSplitter.SplitterDistance;
        }

        public string AlgoID { get { return _algo.AlgoId; } }

        public int PortfolioID { get { return _portfolioID; } }

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonCreate;
        private ToolStripButton toolStripButtonStart;
        private ToolStripButton toolStripButtonPause;
        private ToolStripButton toolStripButtonChgParameters;
        private ToolStripButton toolStripButtonChgAllParameters;
        private ToolStripButton toolStripButtonCopyInstance;
        private ToolStripButton toolStripButtonImport;
        private ToolStripButton toolStripButtonExport;
        private ToolStripButton toolStripButtonSwitchView;
        private ToolStripButton toolStripButtonUserSettings;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabelOrderStatus;
        private Panel panelAddIn;
        private SplitContainer splitterMain;
        private DataGridView algoInstanceGridView;
        private DataGridViewImageColumn algoAction;
        private DataGridViewCheckBoxColumn ColSelect;
        private DataGridViewTextBoxColumn algoInstanceName;
        private DataGridViewTextBoxColumn algoInstanceKey;
        private DataGridViewTextBoxColumn colMappedSymbols;
        private DataGridViewTextBoxColumn colMappedClients;
        private DataGridViewTextBoxColumn colPortfolioName;
        private ContextMenuStrip contextMenuGrid;
        private ToolStripMenuItem MnuStart;
        private ToolStripMenuItem MnuStop;
        private Panel panelInstanceDetails;
        private Label lblInstanceName;
        private Label lblLogLevel;
        private ComboBox cmbLogLevel;
        private CheckBox chkOrderRouting;
        private Label lblPublishInterval;
        private NumericUpDown PublishInterval;
        private Button buttonChgParam;
        private Button buttonStart;
        private Button buttonPause;
        private Button buttonRemoveAll;
        private SplitContainer splitterInstanceDetails;
        private DataGridView dggridSymbols;
        private DataGridView gridMappedClients;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonCreate = new ToolStripButton("Create Instance") { Name = "toolStripButtonCreate" };
            this.toolStripButtonStart = new ToolStripButton("Start") { Name = "toolStripButtonStart" };
            this.toolStripButtonPause = new ToolStripButton("Pause") { Name = "toolStripButtonPause" };
            this.toolStripButtonChgParameters = new ToolStripButton("Change Parameters") { Name = "toolStripButtonChgParameters" };
            this.toolStripButtonChgAllParameters = new ToolStripButton("Change All") { Name = "toolStripButtonChgAllParameters" };
            this.toolStripButtonCopyInstance = new ToolStripButton("Copy") { Name = "toolStripButtonCopyInstance" };
            this.toolStripButtonImport = new ToolStripButton("Import") { Name = "toolStripButtonImport" };
            this.toolStripButtonExport = new ToolStripButton("Export") { Name = "toolStripButtonExport" };
            this.toolStripButtonSwitchView = new ToolStripButton("Switch View") { Name = "toolStripButtonSwitchView" };
            this.toolStripButtonUserSettings = new ToolStripButton("Settings") { Name = "toolStripButtonUserSettings" };
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabelOrderStatus = new ToolStripLabel("Orders");
            this.panelAddIn = new Panel();
            this.splitterMain = new SplitContainer();
            this.algoInstanceGridView = new DataGridView();
            this.algoAction = new DataGridViewImageColumn();
            this.ColSelect = new DataGridViewCheckBoxColumn();
            this.algoInstanceName = new DataGridViewTextBoxColumn();
            this.algoInstanceKey = new DataGridViewTextBoxColumn();
            this.colMappedSymbols = new DataGridViewTextBoxColumn();
            this.colMappedClients = new DataGridViewTextBoxColumn();
            this.colPortfolioName = new DataGridViewTextBoxColumn();
            this.contextMenuGrid = new ContextMenuStrip(this.components);
            this.MnuStart = new ToolStripMenuItem("Start") { Name = "MnuStart" };
            this.MnuStop = new ToolStripMenuItem("Stop") { Name = "MnuStop" };
            this.panelInstanceDetails = new Panel();
            this.lblInstanceName = new Label();
            this.lblLogLevel = new Label();
            this.cmbLogLevel = new ComboBox();
            this.chkOrderRouting = new CheckBox();
            this.lblPublishInterval = new Label();
            this.PublishInterval = new NumericUpDown();
            this.buttonChgParam = new Button();
            this.buttonStart = new Button();
            this.buttonPause = new Button();
            this.buttonRemoveAll = new Button();
            this.splitterInstanceDetails = new SplitContainer();
            this.dggridSymbols = new DataGridView();
            this.gridMappedClients = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitterMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterInstanceDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.algoInstanceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublishInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonCreate, this.toolStripButtonStart, this.toolStripButtonPause, this.toolStripButtonChgParameters, this.toolStripButtonChgAllParameters, this.toolStripButtonCopyInstance, this.toolStripButtonImport, this.toolStripButtonExport, this.toolStripButtonSwitchView, this.toolStripButtonUserSettings });
            this.toolStripButtonCreate.Click += new EventHandler(this.toolStripButtonCreate_Click);
            this.toolStripButtonStart.Click += new EventHandler(this.toolStripButtonStart_Click);
            this.toolStripButtonPause.Click += new EventHandler(this.toolStripButtonPause_Click);
            this.toolStripButtonChgParameters.Click += new EventHandler(this.toolStripButtonChgParameters_Click);
            this.toolStripButtonChgAllParameters.Click += new EventHandler(this.toolStripButtonChgAllParameters_Click);
            this.toolStripButtonCopyInstance.Click += new EventHandler(this.toolStripButtonCopyInstance_Click);
            this.toolStripButtonImport.Click += new EventHandler(this.toolStripButtonImport_Click);
            this.toolStripButtonExport.Click += new EventHandler(this.toolStripButtonExport_Click);
            this.toolStripButtonSwitchView.Click += new EventHandler(this.toolStripButtonSwitchView_Click);
            this.toolStripButtonUserSettings.Click += new EventHandler(this.toolStripButtonUserSettings_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Dock = DockStyle.Bottom;
            this.toolStrip2.Items.Add(this.toolStripLabelOrderStatus);
            // 
            // panelAddIn
            // 
            this.panelAddIn.Name = "panelAddIn";
            this.panelAddIn.Dock = DockStyle.Top;
            this.panelAddIn.Height = 60;
            // 
            // algoInstanceGridView
            // 
            this.algoInstanceGridView.Name = "algoInstanceGridView";
            this.algoInstanceGridView.Dock = DockStyle.Fill;
            this.algoInstanceGridView.AllowUserToAddRows = false;
            this.algoInstanceGridView.AllowUserToDeleteRows = false;
            this.algoInstanceGridView.RowHeadersVisible = false;
            this.algoInstanceGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.algoInstanceGridView.MultiSelect = false;
            this.algoInstanceGridView.ContextMenuStrip = this.contextMenuGrid;
            this.algoInstanceGridView.Columns.AddRange(new DataGridViewColumn[] { this.algoAction, this.ColSelect, this.algoInstanceName, this.algoInstanceKey, this.colMappedSymbols, this.colMappedClients, this.colPortfolioName });
            this.algoInstanceGridView.CellContentClick += new DataGridViewCellEventHandler(this.algoInstanceGridView_CellContentClick);
            this.algoInstanceGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.algoInstanceGridView_CellDoubleClick);
            this.algoInstanceGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.algoInstanceGridView_CellMouseDoubleClick);
            this.algoInstanceGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(this.algoInstanceGridView_CellMouseDown);
            this.algoInstanceGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.algoInstanceGridView_CellFormatting);
            this.algoInstanceGridView.SelectionChanged += new EventHandler(this.algoInstanceGridView_SelectionChanged);
            this.algoAction.Name = "algoAction";
            this.algoAction.HeaderText = "";
            this.algoAction.Width = 30;
            this.algoAction.ReadOnly = true;
            this.ColSelect.Name = "ColSelect";
            this.ColSelect.HeaderText = "";
            this.ColSelect.Width = 30;
            this.ColSelect.ReadOnly = true;
            this.algoInstanceName.Name = "algoInstanceName";
            this.algoInstanceName.HeaderText = "Instance";
            this.algoInstanceName.ReadOnly = true;
            this.algoInstanceKey.Name = "algoInstanceKey";
            this.algoInstanceKey.HeaderText = "Key";
            this.algoInstanceKey.ReadOnly = true;
            this.algoInstanceKey.Visible = false;
            this.colMappedSymbols.Name = ParamName_MappedSymbols;
            this.colMappedSymbols.HeaderText = "Symbols";
            this.colMappedSymbols.ReadOnly = true;
            this.colMappedClients.Name = ParamName_MappedClients;
            this.colMappedClients.HeaderText = "Clients";
            this.colMappedClients.ReadOnly = true;
            this.colPortfolioName.Name = ParamName_PortfolioName;
            this.colPortfolioName.HeaderText = "Portfolio";
            this.colPortfolioName.ReadOnly = true;
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Name = "contextMenuGrid";
            this.contextMenuGrid.Items.AddRange(new ToolStripItem[] { this.MnuStart, this.MnuStop });
            this.MnuStart.Click += new EventHandler(this.MnuStart_Click);
            this.MnuStop.Click += new EventHandler(this.MnuStop_Click);
            // 
            // panelInstanceDetails
            // 
            this.panelInstanceDetails.Name = "panelInstanceDetails";
            this.panelInstanceDetails.Dock = DockStyle.Top;
            this.panelInstanceDetails.Height = 34;
            this.panelInstanceDetails.Controls.AddRange(new Control[] { this.lblInstanceName, this.lblLogLevel, this.cmbLogLevel, this.chkOrderRouting, this.lblPublishInterval, this.PublishInterval, this.buttonChgParam, this.buttonStart, this.buttonPause, this.buttonRemoveAll });
            this.lblInstanceName.Name = "lblInstanceName";
            this.lblInstanceName.Tag = "Instance : {0}";
            this.lblInstanceName.Location = new Point(4, 8);
            this.lblInstanceName.Size = new Size(180, 20);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Text = "Log Level :";
            this.lblLogLevel.Location = new Point(188, 8);
            this.lblLogLevel.Size = new Size(64, 20);
            this.cmbLogLevel.Name = "cmbLogLevel";
            this.cmbLogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogLevel.Location = new Point(254, 5);
            this.cmbLogLevel.Size = new Size(90, 21);
            this.chkOrderRouting.Name = "chkOrderRouting";
            this.chkOrderRouting.Text = "Order Routing";
            this.chkOrderRouting.Location = new Point(352, 5);
            this.chkOrderRouting.Size = new Size(104, 22);
            this.lblPublishInterval.Name = "lblPublishInterval";
            this.lblPublishInterval.Text = "Publish Interval (ms) :";
            this.lblPublishInterval.Location = new Point(460, 8);
            this.lblPublishInterval.Size = new Size(122, 20);
            this.PublishInterval.Name = "PublishInterval";
            this.PublishInterval.Maximum = 15000;
            this.PublishInterval.Location = new Point(584, 5);
            this.PublishInterval.Size = new Size(70, 21);
            this.buttonChgParam.Name = "buttonChgParam";
            this.buttonChgParam.Text = "Change";
            this.buttonChgParam.Location = new Point(660, 4);
            this.buttonChgParam.Size = new Size(70, 24);
            this.buttonChgParam.Click += new EventHandler(this.buttonChgParam_Click);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Text = "Start";
            this.buttonStart.Location = new Point(736, 4);
            this.buttonStart.Size = new Size(60, 24);
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Text = "Pause";
            this.buttonPause.Location = new Point(800, 4);
            this.buttonPause.Size = new Size(60, 24);
            this.buttonPause.Click += new EventHandler(this.buttonPause_Click);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Text = "Remove All";
            this.buttonRemoveAll.Location = new Point(864, 4);
            this.buttonRemoveAll.Size = new Size(80, 24);
            this.buttonRemoveAll.Click += new EventHandler(this.buttonRemoveAll_Click);
            // 
            // splitterInstanceDetails
            // 
            this.splitterInstanceDetails.Name = "splitterInstanceDetails";
            this.splitterInstanceDetails.Dock = DockStyle.Fill;
            this.splitterInstanceDetails.Panel1.Controls.Add(this.dggridSymbols);
            this.splitterInstanceDetails.Panel2.Controls.Add(this.gridMappedClients);
            this.splitterInstanceDetails.SplitterMoved += new SplitterEventHandler(this.splitterInstanceDetails_SplitterMoved);
            this.dggridSymbols.Name = "dggridSymbols";
            this.dggridSymbols.Dock = DockStyle.Fill;
            this.dggridSymbols.ReadOnly = true;
            this.dggridSymbols.AllowUserToAddRows = false;
            this.dggridSymbols.RowHeadersVisible = false;
            this.dggridSymbols.Columns.Add("symName", "Symbol");
            this.dggridSymbols.Columns.Add("symExchange", "Exchange");
            this.dggridSymbols.Columns.Add("symInstrumentId", "Instrument Id");
            this.dggridSymbols.Columns.Add("symDescription", "Description");
            this.dggridSymbols.Columns.Add("symLTP", "LTP");
            this.dggridSymbols.CellContentClick += new DataGridViewCellEventHandler(this.gridSymbols_CellContentClick);
            this.gridMappedClients.Name = "gridMappedClients";
            this.gridMappedClients.Dock = DockStyle.Fill;
            this.gridMappedClients.ReadOnly = true;
            this.gridMappedClients.AllowUserToAddRows = false;
            this.gridMappedClients.RowHeadersVisible = false;
            this.gridMappedClients.Columns.Add("clientId", "Mapped Client");
            this.gridMappedClients.Columns.Add("clientMTM", "MTM");
            this.gridMappedClients.Columns.Add("clientTodaysMTM", "Today's MTM");
            // 
            // splitterMain
            // 
            this.splitterMain.Name = "splitterMain";
            this.splitterMain.Dock = DockStyle.Fill;
            this.splitterMain.Orientation = Orientation.Horizontal;
            this.splitterMain.Panel1.Controls.Add(this.algoInstanceGridView);
            this.splitterMain.Panel2.Controls.Add(this.splitterInstanceDetails);
            this.splitterMain.Panel2.Controls.Add(this.panelInstanceDetails);
            this.splitterMain.SplitterMoved += new SplitterEventHandler(this.splitterMain_SplitterMoved);
            // 
            // AlgoGenericView
            // 
            this.Name = "AlgoGenericView";
            this.Size = new Size(1000, 600);
            this.Controls.Add(this.splitterMain);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.panelAddIn);
            this.Controls.Add(this.toolStrip1);
            ((System.ComponentModel.ISupportInitialize)(this.splitterMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterInstanceDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.algoInstanceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublishInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
