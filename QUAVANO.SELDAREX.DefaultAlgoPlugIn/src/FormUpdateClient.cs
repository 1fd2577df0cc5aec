/*
 * Provides a Windows Forms dialog that maps and unmaps clients for one algo instance, identified
 * by an algo ID, a portfolio ID and an instance ID. The constructor only builds the controls. Init
 * must be called before the dialog is used: it loads the mapped clients first and the unmapped
 * client IDs second, then shows the unmapped list. The Map / Update and Un-Map buttons pass the
 * selected grid row and the quantity multiplier to the launcher's InstanceManager and keep two
 * local lists in step. The filter box and the Show Mapped toggle choose which of those lists the
 * single-column grid shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;


using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public class FormUpdateClient : Form
    {
        IPlugInLogger _logger;
        string _algoID;
        /// <summary>
        /// Composed in Init as "algoID|portfolioID|instanceId", for example "A1|5|42", and passed
        /// to InstanceManager.AddClient when a new client is mapped.
        /// </summary>
        string _instanceKey;
        int _portfolioID;
        long _instanceId;
        AlgoGenericView _algoGenericView;
        /// <summary>
        /// Clients currently mapped to this instance; the IDs are matched case-insensitively.
        /// </summary>
        List<PlugInClientDetails> _mappedClientDetailsList = new List<PlugInClientDetails>();
        /// <summary>
        /// Clients not yet mapped. A client moves between this list and the mapped list as it is
        /// mapped or unmapped.
        /// </summary>
        List<PlugInClientDetails> _allClientDetailsList = new List<PlugInClientDetails>();
        IPlugInClientManager _plugInClientManager;
        /// <summary>
        /// List the grid was last given by the filter. Assignments elsewhere make it refer to one
        /// of the two lists above rather than a copy of it.
        /// </summary>
        List<PlugInClientDetails> _mappedWithGrid = new List<PlugInClientDetails>();
        /// <summary>
        /// Unfiltered source for the filter box, pointing at whichever list is in view, so each
        /// keystroke filters the full list again.
        /// </summary>
        List<PlugInClientDetails> _mappedWithGridBackup = new List<PlugInClientDetails>();

        private DataGridView gridViewClientMapping;
        private Label lblClients;
        private CheckBox chkShowMappedClients;
        private GroupBox grpProps;
        private Label label1;
        private NumericUpDown numQtyMultiplier;
        private Button btnUnMap;
        private Button btnUpdate;
        private Button btnClose;
        private DataGridViewTextBoxColumn Column_AvailableClient;
        private TextBox txtClientFilter;
        private Label label2;
        private IContainer components = null;

        public FormUpdateClient
        (
            IPlugInLogger logger,
            AlgoGenericView algoGenericView
        )
        {
            InitializeComponent();
            _logger = logger;
            _algoGenericView = algoGenericView;
            // Turning off generated columns leaves only Column_AvailableClient, which binds to the
            // ClientID property.
            gridViewClientMapping.AutoGenerateColumns = false;
            // Un-Map stays disabled until Show Mapped is checked, because only the mapped view
            // lists clients that can be unmapped.
            btnUnMap.Enabled = false;
        }
       
        public void Init
        (
            string algoID,
            int portfolioID,
            long instanceId,
            IPlugInClientManager plugInClientManager
        )
        {
            _algoID = algoID;
            _portfolioID = portfolioID;
            _instanceId = instanceId;
            _instanceKey = string.Format("{0}|{1}|{2}", _algoID, _portfolioID, _instanceId);
            _plugInClientManager = plugInClientManager;
            // Mapped clients must be loaded first, because GetAllClientIds leaves out every ID
            // already in the mapped list.
            GetMappedClients();
            GetAllClientIds();
            UpdateViewClientMappingGV(this._allClientDetailsList.ToArray());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => { return "Error occured in FormUpdateClient.xtsbtnClose_Click()"; }, "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string errorString = string.Empty;
                int index = -1;
                // An empty grid gives -1, so the handler returns without contacting the instance
                // manager.
                index = gridViewClientMapping.RowCount > 0 ? index = gridViewClientMapping.CurrentRow.Index : -1;
                if (index < 0)
                    return;
                // The multiplier comes from numQtyMultiplier, whose minimum is 1.
                PlugInClientDetails plugInClient = new PlugInClientDetails
                (
                    gridViewClientMapping.Rows[index].Cells["Column_AvailableClient"].Value.ToString(),
                    Convert.ToInt32(numQtyMultiplier.Value)
                );
                // SubscribeClient reports failure by returning false and filling errorString,
                // which the else branch shows.
                if (AlgoGenericPlugInLauncher.Instance.InstanceManager.SubscribeClient(_algoID, _portfolioID, _instanceId, plugInClient, ref errorString))
                {
                    // A new client is added to the mapped list, registered under the instance key
                    // and removed from the unmapped list. An already mapped client, selected from
                    // the Show Mapped view, only has its entry replaced so the new multiplier is
                    // kept, and the grid is not rebound.
                    int position = _mappedClientDetailsList.FindIndex(x => x.ClientID.Equals(plugInClient.ClientID, StringComparison.OrdinalIgnoreCase));
                    if (position < 0)
                    {
                        _mappedClientDetailsList.Add(plugInClient);
                        AlgoGenericPlugInLauncher.Instance.InstanceManager.AddClient(_instanceKey, plugInClient.ClientID);
                        _allClientDetailsList.RemoveAll(x => x.ClientID.Equals(plugInClient.ClientID, StringComparison.OrdinalIgnoreCase));
                        // Rebinds the whole list for the current view, whatever the filter box
                        // holds.
                        if(chkShowMappedClients.Checked)
                            UpdateViewClientMappingGV(this._mappedClientDetailsList.ToArray());
                        else
                            UpdateViewClientMappingGV(this._allClientDetailsList.ToArray());
                    }
                    else
                        _mappedClientDetailsList[position] = plugInClient;
                    // Tells the owning view that the mapping changed, whether the client was new
                    // or updated.
                    _algoGenericView.UpdateMappedClient();
                    _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return String.Concat(plugInClient.ClientID, " Client mapped successfully"); }, "", "");
                    MessageBox.Show( String.Concat(plugInClient.ClientID, " Client mapped successfully"));
                }
                else
                {
                    MessageBox.Show( String.Concat("Could not map client : ", plugInClient.ClientID, " Reason -", errorString));
                    _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => { return String.Concat("Could not map client : ", plugInClient.ClientID, " Reason -", errorString); }, "", "");
                }
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => { return "Error occured in FormUpdateClient.quavanoButtonUpdate_Click()"; }, "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        private void GetAllClientIds()
        {
            try
            {
                string[] clientIds = _plugInClientManager.GetClientIDs();
                if (clientIds != null && clientIds.Length > 0)
                {
                    PlugInClientDetails plugInClient = null;
                    foreach (string clientId in clientIds)
                    {
                        // Comparison ignores case, so an ID mapped as "abc" also hides "ABC" from
                        // the unmapped list.
                        bool isMapped = _mappedClientDetailsList.Any(c => c.ClientID.Equals(clientId, StringComparison.OrdinalIgnoreCase));
                        if (!isMapped)
                        {
                            // The instance manager records the real multiplier when the client is
                            // mapped, so 0 serves only while the client is unmapped.
                            plugInClient = new PlugInClientDetails(clientId, 0);
                            _allClientDetailsList.Add(plugInClient);
                        }
                    }
                    // Both filter fields now refer to _allClientDetailsList itself. Later removals
                    // from it in btnUpdate_Click are therefore also seen by the filter. If no IDs
                    // come back, the fields keep their initial empty lists.
                    _mappedWithGrid = _allClientDetailsList;
                    _mappedWithGridBackup = _mappedWithGrid;
                }
            }
            catch (Exception)
            {
            }
        }

        private void GetMappedClients()
        {
            try
            {
                PlugInClientDetails plugInClient = null;
                // The lookup uses only the algo ID and the instance ID. It returns plain IDs, so
                // every entry starts with multiplier 0.
                List<string> mappedClientL = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClients(_algoID, _instanceId);
                if (mappedClientL != null && mappedClientL.Count > 0)
                {
                    foreach (string clientId in mappedClientL)
                    {
                        plugInClient = new PlugInClientDetails(clientId, 0);
                        _mappedClientDetailsList.Add(plugInClient);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => { return "Error occured in FormUpdateClient -> GetMappedClients()"; }, "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        private void chkShowMappedClients_CheckedChanged(object sender, EventArgs e)
        {
            // Un-Map is usable only while the mapped list is shown.
            btnUnMap.Enabled = chkShowMappedClients.Checked;
            if (chkShowMappedClients.Checked)
            {
                // Points the filter's source at the list being shown, so later filtering works
                // within that view.
                if (_mappedClientDetailsList != null)
                    _mappedWithGrid = _mappedClientDetailsList;
                else
                    _mappedWithGrid.Clear();

                _mappedWithGridBackup = _mappedWithGrid;
                UpdateViewClientMappingGV(this._mappedClientDetailsList.ToArray());
            }
            else
            {
                // Returns the filter source to the unmapped list. The filter text is kept but is
                // not applied again until it changes.
                _mappedWithGrid = _allClientDetailsList;
                _mappedWithGridBackup = _mappedWithGrid;
                UpdateViewClientMappingGV(this._allClientDetailsList.ToArray());
            }
        }

        private void btnUnMap_Click(object sender, EventArgs e)
        {
            string errorString = string.Empty;
            int index = -1;
            // Same row selection as in btnUpdate_Click: with no rows, nothing happens.
            index = gridViewClientMapping.RowCount > 0 ? index = gridViewClientMapping.CurrentRow.Index : -1;
            if (index < 0)
                return;
            // The multiplier in this object matters only if unmapping succeeds, because the object
            // is then added to the unmapped list as it is.
            PlugInClientDetails plugInClient = new PlugInClientDetails
            (
                    gridViewClientMapping.Rows[index].Cells["Column_AvailableClient"].Value.ToString(),
                    Convert.ToInt32(numQtyMultiplier.Value)
            );

            // The mapped list is reloaded from the instance manager, so the membership test below
            // uses its current state rather than the form's cached list; the filter lists it too.
            _mappedClientDetailsList = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetMappedClientDetails(_algoID, _instanceId);
            // Both filter fields now refer to the reloaded list.
            _mappedWithGrid = _mappedWithGridBackup = _mappedClientDetailsList;
            // A selected client that the instance manager no longer reports as mapped is skipped
            // without any message.
            if (_mappedClientDetailsList.Any(x => x.ClientID.Equals(plugInClient.ClientID, StringComparison.OrdinalIgnoreCase)))
            {
                if (AlgoGenericPlugInLauncher.Instance.InstanceManager.UnSubscribeClient(_algoID, _portfolioID, _instanceId, plugInClient, ref errorString))
                {
                    // The client moves back to the unmapped list, so both lists change before the
                    // grid is rebound.
                    _mappedClientDetailsList.RemoveAll(x => x.ClientID.Equals(plugInClient.ClientID, StringComparison.OrdinalIgnoreCase));
                    _allClientDetailsList.Add(plugInClient);
                    if (chkShowMappedClients.Checked)
                        UpdateViewClientMappingGV(this._mappedClientDetailsList.ToArray());
                    else
                        UpdateViewClientMappingGV(this._allClientDetailsList.ToArray());
                    _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return String.Concat(plugInClient.ClientID, " Client Un - mapped successfully"); }, "", "");
                    _algoGenericView.UpdateMappedClient();
                    MessageBox.Show( String.Concat(plugInClient.ClientID, " has been Un-mapped successfully"));
                }
                else
                {
                    _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => { return String.Concat(plugInClient.ClientID, " Not able to Un-map client Reason - ", errorString); }, "", "");
                    MessageBox.Show( String.Concat("Could not unmap Client : ", plugInClient.ClientID));
                }
            }
        }

        private void UpdateViewClientMappingGV(PlugInClientDetails[] clientArray)
        {
            try
            {
                // Calls may come from a non-UI thread; Invoke runs the assignment on the grid's
                // thread and waits for it to finish.
                if (this.gridViewClientMapping.InvokeRequired)
                {
                    this.gridViewClientMapping.Invoke
                        (
                            new MethodInvoker(
                                () =>
                                {
                                    this.gridViewClientMapping.DataSource = clientArray;
                                }
                            )
                        );
                }
                else
                {
                    // Clearing DataSource first makes the grid drop its current binding before
                    // taking the new array. Each caller passes a ToArray snapshot, so later
                    // changes to the lists do not appear until this method is called again.
                    this.gridViewClientMapping.DataSource = null;
                    this.gridViewClientMapping.DataSource = clientArray;
                }
            }
            catch (Exception ex)
            {
                _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Exception, () => { return "Error occured in FormUpdateClient.UpdateViewClientMappingGV()"; }, "", "");
                _logger.WriteAlgoLogLine(ex, "", "");
            }
        }

        private void txtClientFilter_TextChanged(object sender, EventArgs e)
        {
            string searchedText = txtClientFilter.Text;
            // An empty box shows the whole source list again.
            if (searchedText != string.Empty)
            {
                List<PlugInClientDetails> clientDetailsTmpList = new List<PlugInClientDetails>();
                foreach (PlugInClientDetails clientDetail in _mappedWithGridBackup)
                {
                    // The typed text is upper-cased and compared with StartsWith. For example,
                    // typing "ab" matches "AB12" but not "ab12", so lower-case IDs cannot be
                    // found.
                    if (clientDetail.ClientID.StartsWith(searchedText.ToUpper()))
                        clientDetailsTmpList.Add(clientDetail);
                }
                _mappedWithGrid = clientDetailsTmpList;
            }
            else
                _mappedWithGrid = _mappedWithGridBackup;

            // Binds the filtered or full list, taken from the current view's source.
            UpdateViewClientMappingGV(this._mappedWithGrid.ToArray());
        }

        private void FormUpdateClient_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches the form even while a
            // child control has focus.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Disposes the designer container and then lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires every control; all event handlers are attached here. The
        /// quantity multiplier starts at 1 with a minimum of 1, and the grid column reads the
        /// ClientID property.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUpdateClient));
            this.gridViewClientMapping = new DataGridView();
            this.Column_AvailableClient = new DataGridViewTextBoxColumn();
            this.lblClients = new Label();
            this.chkShowMappedClients = new CheckBox();
            this.grpProps = new GroupBox();
            this.label1 = new Label();
            this.numQtyMultiplier = new NumericUpDown();
            this.btnUnMap = new Button();
            this.btnUpdate = new Button();
            this.btnClose = new Button();
            this.txtClientFilter = new TextBox();
            this.label2 = new Label();
            ((ISupportInitialize)this.gridViewClientMapping).BeginInit();
            this.grpProps.SuspendLayout();
            ((ISupportInitialize)this.numQtyMultiplier).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewClientMapping
            // 
            this.gridViewClientMapping.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridViewClientMapping.Columns.AddRange(new DataGridViewColumn[] { this.Column_AvailableClient });
            this.gridViewClientMapping.Location = new Point(16, 38);
            this.gridViewClientMapping.Name = "gridViewClientMapping";
            this.gridViewClientMapping.RowHeadersVisible = false;
            this.gridViewClientMapping.RowHeadersWidth = 51;
            this.gridViewClientMapping.Size = new Size(355, 217);
            this.gridViewClientMapping.TabIndex = 0;
            // 
            // Column_AvailableClient
            // 
            this.Column_AvailableClient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_AvailableClient.DataPropertyName = "ClientID";
            this.Column_AvailableClient.HeaderText = "Available Name";
            this.Column_AvailableClient.MinimumWidth = 6;
            this.Column_AvailableClient.Name = "Column_AvailableClient";
            this.Column_AvailableClient.ReadOnly = true;
            this.Column_AvailableClient.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // lblClients
            // 
            this.lblClients.BackColor = Color.FromArgb(224, 224, 224);
            this.lblClients.Font = new Font("Open Sans", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblClients.Location = new Point(16, 13);
            this.lblClients.Margin = new Padding(0);
            this.lblClients.Name = "lblClients";
            this.lblClients.Size = new Size(282, 25);
            this.lblClients.TabIndex = 10;
            this.lblClients.Text = "Select client";
            this.lblClients.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkShowMappedClients
            // 
            this.chkShowMappedClients.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkShowMappedClients.AutoSize = true;
            this.chkShowMappedClients.BackColor = Color.FromArgb(224, 224, 224);
            this.chkShowMappedClients.Location = new Point(270, 13);
            this.chkShowMappedClients.Name = "chkShowMappedClients";
            this.chkShowMappedClients.Size = new Size(101, 19);
            this.chkShowMappedClients.TabIndex = 26;
            this.chkShowMappedClients.Text = "Show Mapped";
            this.chkShowMappedClients.UseVisualStyleBackColor = false;
            this.chkShowMappedClients.CheckedChanged += new EventHandler(this.chkShowMappedClients_CheckedChanged);
            // 
            // grpProps
            // 
            this.grpProps.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpProps.Controls.Add(this.label1);
            this.grpProps.Controls.Add(this.numQtyMultiplier);
            this.grpProps.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.grpProps.Location = new Point(16, 315);
            this.grpProps.Name = "grpProps";
            this.grpProps.Size = new Size(362, 58);
            this.grpProps.TabIndex = 27;
            this.grpProps.TabStop = false;
            this.grpProps.Text = "Mapping Details";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Quantity Multiplier :";
            // 
            // numQtyMultiplier
            // 
            this.numQtyMultiplier.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.numQtyMultiplier.Location = new Point(134, 25);
            this.numQtyMultiplier.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numQtyMultiplier.Name = "numQtyMultiplier";
            this.numQtyMultiplier.Size = new Size(91, 20);
            this.numQtyMultiplier.TabIndex = 0;
            this.numQtyMultiplier.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnUnMap
            // 
            this.btnUnMap.BackColor = Color.Black;
            this.btnUnMap.FlatStyle = FlatStyle.Popup;
            this.btnUnMap.ForeColor = Color.White;
            this.btnUnMap.Location = new Point(16, 387);
            this.btnUnMap.Name = "btnUnMap";
            this.btnUnMap.Size = new Size(74, 24);
            this.btnUnMap.TabIndex = 28;
            this.btnUnMap.Text = "&Un-Map";
            this.btnUnMap.UseVisualStyleBackColor = false;
            this.btnUnMap.Click += new EventHandler(this.btnUnMap_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = Color.Black;
            this.btnUpdate.FlatStyle = FlatStyle.Popup;
            this.btnUpdate.ForeColor = Color.White;
            this.btnUpdate.Location = new Point(197, 387);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(87, 24);
            this.btnUpdate.TabIndex = 29;
            this.btnUpdate.Text = "&Map / Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Black;
            this.btnClose.FlatStyle = FlatStyle.Popup;
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(290, 387);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(87, 24);
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // txtClientFilter
            // 
            this.txtClientFilter.Location = new Point(16, 281);
            this.txtClientFilter.Name = "txtClientFilter";
            this.txtClientFilter.Size = new Size(355, 22);
            this.txtClientFilter.TabIndex = 31;
            this.txtClientFilter.TextChanged += new EventHandler(this.txtClientFilter_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 262);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 15);
            this.label2.TabIndex = 32;
            this.label2.Text = "Search Clients";
            // 
            // FormUpdateClient
            // 
            this.AutoScaleDimensions = new SizeF(6F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(390, 425);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtClientFilter);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnUnMap);
            this.Controls.Add(this.grpProps);
            this.Controls.Add(this.chkShowMappedClients);
            this.Controls.Add(this.lblClients);
            this.Controls.Add(this.gridViewClientMapping);
            this.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateClient";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Manage Client";
            this.KeyDown += new KeyEventHandler(this.FormUpdateClient_KeyDown);
            ((ISupportInitialize)this.gridViewClientMapping).EndInit();
            this.grpProps.ResumeLayout(false);
            this.grpProps.PerformLayout();
            ((ISupportInitialize)this.numQtyMultiplier).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
