/*
 * Handles the instance grid's toolbar, splitter and cell events for an algo view, and exposes its
 * layout state. The parameter handlers read edited values from the row at _prevSelectedRowIndex,
 * or from the order-routing checkbox, publish-interval control and log-level combo. They compare
 * those values with the instance's stored parameters and send the differing ones through the
 * launcher's InstanceManager.UpdateInstanceParameter. Rows are tied to instance data by the text
 * of their algoInstanceKey cell, which keys _instanceDataCollection. Splitter moves reload the
 * portfolio settings into the shared _pluginUserSetting, overwrite the splitter geometry and save
 * them as JSON, and cell formatting colours cells from that same object.
 */
#region NameSpaces

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.HostManager;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

#endregion

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    public partial class AlgoGenericView : UserControl , IPlugInParent
    {
        #region Events
        /// <summary>
        /// Applies the edits made in the selected row to every instance in the collection, or
        /// writes the row back from stored values. Each In parameter is matched to the grid column
        /// of the same name, except OrderRouting, PublishInterval and LogLevel, which
        /// buttonChgParam_Click reads from their own controls.
        /// </summary>
        private void toolStripButtonChgAllParameters_Click(object sender, EventArgs e)
        {
            string msg = null;
            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Clicked on all change param", "", "");
            // Ending the edit commits a cell still being edited before the row is read below.
            algoInstanceGridView.EndEdit();
            IPlugInInstanceData instanceData;
            // The row used is the one recorded in _prevSelectedRowIndex, and its algoInstanceKey
            // cell text is the key into _instanceDataCollection.
            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();
            if (_instanceDataCollection.TryGetValue(instanceKey, out instanceData))
            {
                try
                {
                    long instanceId = instanceData.InstanceId;

                    List<IPlugInAlgoInstanceParamInfo> updatedparams_list = new List<IPlugInAlgoInstanceParamInfo>();
                    IPlugInAlgoInstanceParamInfo paramInfo = null;

                    foreach (IPlugInAlgoParamInfo paramInfo1 in _algo.Parameters)
                    {
                        if (paramInfo1.Direction != PlugInAlgoParamDirection.In)
                        {
                            continue;
                        }

                        if (paramInfo1.Name == "OrderRouting")
                        {
                            continue;
                        }

                        if (paramInfo1.Name == "PublishInterval")
                        {
                            continue;
                        }

                        if(paramInfo1.Name == "LogLevel")
                        {
                            continue;
                        }

                        // The comparison and SetValue below act on the object returned by Clone,
                        // not on the object GetAlgoInstanceParam returned.
                        paramInfo = instanceData.GetAlgoInstanceParam(paramInfo1.Name).Clone();
                        for (int j = 0; j < algoInstanceGridView.Columns.Count; j++)
                        {

                            string columnName = algoInstanceGridView.Columns[j].Name;
                            if (columnName == paramInfo1.Name)
                            {
                                // Values are compared through Convert.ToString, so a cell holding
                                // the text "5" and a stored int 5 count as equal. Only a differing
                                // value is set and queued for update.
                                if (paramInfo != null && Convert.ToString(paramInfo.Value) != Convert.ToString(algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[j].Value))
                                {
                                    paramInfo.SetValue(algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[j].Value);
                                    updatedparams_list.Add(paramInfo);
                                }
                                // The column scan stops at the first matching name, so each
                                // parameter adds at most one entry to the list.
                                break;
                            }
                        }
                    }

                    if (updatedparams_list != null)
                    {
                        // Yes sends the same list of changed parameters to every instance in
                        // _instanceDataCollection, each under its own InstanceId. A false return
                        // for one instance is not logged, and the loop goes on to the next.
                        var result = MessageBox.Show("Do you want to apply the parameter changes to all the instances?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            foreach (IPlugInInstanceData instanceData1 in _instanceDataCollection.Values)
                            {
                                if (AlgoGenericPlugInLauncher.Instance.InstanceManager.UpdateInstanceParameter(_algo.AlgoId, _portfolioID, instanceData1.InstanceId,
                                                                                             updatedparams_list.ToArray(), ref msg))
                                {
                                    _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Changed param successfully", "", "");
                                }                                
                            }
                        }
                        else
                        {
                            // No writes the stored values of the selected instance back into the
                            // edited row's cells. Each pass of the outer loop reads instanceData
                            // from the selected row and writes to that same row.
                            foreach (IPlugInInstanceData instanceData1 in _instanceDataCollection.Values)
                            {
                                // selectedrowindex holds a column index, not a row index. After a
                                // column is restored it is remembered and skipped when scanning
                                // for the next parameter. Because it starts at 0, column 0 is
                                // skipped until a column has been matched.
                                int selectedrowindex = 0;
                                foreach (var item in updatedparams_list)
                                {
                                    // Reads the parameter held by the selected instance, whose
                                    // value nothing on this path has changed, to restore the cell.
                                    paramInfo = instanceData.GetAlgoInstanceParam(item.Name);
                                    for (int j = 0; j < algoInstanceGridView.Columns.Count; j++)
                                    {
                                        if (j != selectedrowindex)
                                        {
                                            string columnName = algoInstanceGridView.Columns[j].Name;
                                            if (columnName == item.Name)
                                            {
                                                if (paramInfo != null)
                                                {
                                                    algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells[j].Value = paramInfo.Value;
                                                    selectedrowindex = j;
                                                }
                                                break;
                                            }

                                        }
                                    }                                   
                                }
                            }
                        }
                    }

                }
                catch (Exception exception)
                {
                    // Any exception from the lookup, comparison, dialog or update is logged and
                    // not rethrown, so the grid keeps whatever values it holds at that point.
                    _logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"Error occurred in AlgoGenericView->btnChangeParamsAll_Click", "", "");
                    _logger.WriteAlgoLogLine(exception, "", "");
                }
            }
        }


        /// <summary>
        /// Updates only the three parameters that have dedicated controls: OrderRouting from
        /// chkOrderRouting, PublishInterval from the PublishInterval control and LogLevel from
        /// cmbLogLevel. The update goes only to the instance in the selected row, unlike the
        /// all-instances toolbar handler above.
        /// </summary>
        private void buttonChgParam_Click(object sender, EventArgs e)
        {
            string msg = null;
            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Clicked on change param", "", "");
            IPlugInInstanceData instanceData;
            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();

            if (_instanceDataCollection.TryGetValue(instanceKey, out instanceData))
            {
                try
                {
                    long instanceId = instanceData.InstanceId;

                    List<IPlugInAlgoInstanceParamInfo> updatedparams_list = new List<IPlugInAlgoInstanceParamInfo>();
                    IPlugInAlgoInstanceParamInfo paramInfo = null;
                    bool updatePublishOrder = false;

                    // A first pass looks only at OrderRouting and asks for confirmation when the
                    // checkbox differs from the stored flag, so the prompt appears before any
                    // value is set. The break ends the pass once that parameter is handled.
                    foreach (IPlugInAlgoParamInfo paramInfo1 in _algo.Parameters)
                    {
                        if (paramInfo1.Direction != PlugInAlgoParamDirection.In)
                        {
                            continue;
                        }

                        if (paramInfo1.Name != "OrderRouting")
                        {
                            continue;
                        }

                        paramInfo = instanceData.GetAlgoInstanceParam(paramInfo1.Name);
                        // The stored value is unboxed as bool. A stored value of any other type
                        // throws InvalidCastException, which the catch below logs.
                        if ((bool)paramInfo.Value != chkOrderRouting.Checked)
                        {
                            if (DialogResult.Yes == MessageBox.Show("Do you want to update order routing flag", "Update OrderRouting Flag", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                            {
                                updatePublishOrder = true;
                            }

                        }
                        break;

                    }


                    // A second pass builds the update list. In parameters not named in the switch
                    // fall through it unchanged.
                    foreach (IPlugInAlgoParamInfo paramInfo1 in _algo.Parameters)
                    {
                        if (paramInfo1.Direction != PlugInAlgoParamDirection.In)
                        {
                            continue;
                        }

                        // Unlike the all-instances handler, SetValue here is called on the object
                        // GetAlgoInstanceParam returned, not on a clone.
                        paramInfo = instanceData.GetAlgoInstanceParam(paramInfo1.Name);

                        switch (paramInfo1.Name)
                        {
                            case "OrderRouting":
                                if ((bool)paramInfo.Value != chkOrderRouting.Checked)
                                {
                                    // If the earlier prompt was declined, updatePublishOrder stays
                                    // false and a differing flag is skipped, while PublishInterval
                                    // and LogLevel changes are still queued.
                                    if (updatePublishOrder)
                                    {
                                        paramInfo.SetValue(chkOrderRouting.Checked);
                                        updatedparams_list.Add(paramInfo);
                                    }                                  
                                }
                                break;
                            case "PublishInterval":
                                // The stored value is unboxed as int and the control value is cast
                                // to int before it is stored. For example, stored 500 with the
                                // control at 1000 queues the parameter with 1000.
                                if ((int)paramInfo.Value != PublishInterval.Value)
                                {
                                    paramInfo.SetValue((int)PublishInterval.Value);
                                    updatedparams_list.Add(paramInfo);
                                }
                                break;
                            case "LogLevel":
                                // The selected item is unboxed as PlugInLoggingLevel and compared
                                // with the stored value as a short. With no selection,
                                // SelectedItem is null and the unbox throws, which the catch logs.
                                PlugInLoggingLevel logLevel = (PlugInLoggingLevel)cmbLogLevel.SelectedItem;
                                if ((short)paramInfo.Value != (short)logLevel)
                                {
                                    paramInfo.SetValue((short)logLevel);
                                    updatedparams_list.Add(paramInfo);
                                }
                                break;

                           
                        }
                    }

                    

                    if (updatedparams_list != null)
                    {
                        // msg is passed by ref for the manager to fill and is not read afterwards.
                        // A false return is not logged.
                        if (AlgoGenericPlugInLauncher.Instance.InstanceManager.UpdateInstanceParameter(_algo.AlgoId, _portfolioID, instanceId,
                                                                 updatedparams_list.ToArray(), ref msg))
                        {
                            _logger.WriteAlgoLogLine(PlugInLogType.Info, () => $"Changed param successfully", "", "");
                        }
                    }
                }

                catch (Exception exception)
                {
                    _logger.WriteAlgoLogLine(PlugInLogType.Error, () => $"Error occurred in AlgoGenericView->btnChangeParams_Click", "", "");
                    _logger.WriteAlgoLogLine(exception, "", "");
                }
            }
        }



        /// <summary>
        /// Opens the copy dialog for the selected row's instance, passing the names of every
        /// existing row and this view as parent to CopyInstanceForm. The dialog opens only while
        /// the row count is below the number of instances the manager allows for this algo and
        /// user. For example, an allowance of 5 with 5 rows shows the limit message.
        /// </summary>
        private void toolStripButtonCopyInstance_Click(object sender, EventArgs e)
        {
            IPlugInInstanceData instanceData;
            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();

            List<string> existinginstancenames = new List<string>();
            for (int i = 0; i < algoInstanceGridView.RowCount; i++)
            {
                existinginstancenames.Add(algoInstanceGridView.Rows[i].Cells["algoInstanceName"].Value.ToString());
            }
            
            DialogResult res;
            // Unlike the parameter handlers, the instance is fetched from the InstanceManager by
            // key rather than from _instanceDataCollection. A null result shows the no-selection
            // message.
            instanceData = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
            if (algoInstanceGridView.Rows.Count < AlgoGenericPlugInLauncher.Instance.InstanceManager.GetNumOfInstancesAllowed(_algo.AlgoId, AlgoGenericPlugInLauncher.Instance.ClientManager.UserID))
            {
                if (instanceData != null)
                {                   
                    string instanceName = instanceData.Name;
                    long instanceId = instanceData.InstanceId;
                    CopyInstanceForm copyInstanceForm = new CopyInstanceForm();
                    copyInstanceForm.Init(AlgoGenericPlugInLauncher.Instance.PlugInLogger, _algo, instanceData, _portfolioID, existinginstancenames, this);
                    res = copyInstanceForm.ShowDialog();

                }
                else
                {
                    MessageBox.Show("No instance selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Instance Creation Limit Exceeds!!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reloads the portfolio settings into the shared _pluginUserSetting before passing them to
        /// the modal User_Settings dialog. The dialog also receives the symbol and client grids,
        /// the instance grid and collection, the JSON path and the portfolio info. Its result is
        /// not used.
        /// </summary>
        private void toolStripButtonUserSettings_Click(object sender, EventArgs e)
        {
            User_Settings userSettings = new User_Settings();
            _pluginUserSetting = AlgoGenericPlugInLauncher.Instance.GetPortfolioSettings(_algo.AlgoId, PortfolioID);
            userSettings.Init(this, dggridSymbols, gridMappedClients,
                             _instanceDataCollection, algoInstanceGridView, _pluginUserSetting, _JsonPath , _portfolioInfo);
            DialogResult res = userSettings.ShowDialog();

        }

        /// <summary>
        /// The Enable/Disable pairs below show or hide the order status toolbar and collapse panels
        /// of the two splitters. The status methods report those states back, and the Get methods
        /// expose the splitter geometry that the SplitterMoved handlers persist.
        /// </summary>
        public void EnableOrderStatusToolStrip()
        {
            toolStrip2.Visible = true;            
        }

        public void DisableOrderStatusToolStrip()
        {
            toolStrip2.Visible = false;
        }
        public void EnableSwitchView()
        {
            splitterMain.Panel2Collapsed = false;
        }

        public void DisableSwitchView()
        {
            splitterMain.Panel2Collapsed = true;
        }

        /// <summary>
        /// Mapped symbols use Panel1 and mapped clients use Panel2 of splitterInstanceDetails, so
        /// each can be hidden on its own.
        /// </summary>
        public void EnableMappedSymbols()
        {
            splitterInstanceDetails.Panel1Collapsed = false;
        }

        public void DisableMappedSymbols()
        {
            splitterInstanceDetails.Panel1Collapsed = true;
        }

        public void EnableMappedClients()
        {
            splitterInstanceDetails.Panel2Collapsed = false;
        }

        public void DisableMappedClients()
        {
            splitterInstanceDetails.Panel2Collapsed = true;
        }

        /// <summary>
        /// Returns true while the panel is shown, meaning not collapsed. The next two status
        /// methods follow the same inverted mapping.
        /// </summary>
        public bool MappedSymbolsStatus()
        {
            if (!splitterInstanceDetails.Panel1Collapsed)
                return true;
           else
              return false;
        }

        public bool MappedClientsStatus()
        {
            if (!splitterInstanceDetails.Panel2Collapsed)
                return true;
            else
                return false;
        }
        public bool SwitchViewStatus()
        {
            if (!splitterMain.Panel2Collapsed)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the toolbar's Visible property, which WinForms also reports as false while a
        /// parent control is hidden.
        /// </summary>
        public bool OrderToolStripStatus()
        {
            if (toolStrip2.Visible)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This getter and those below read live values from the controls, not from
        /// _pluginUserSetting.
        /// </summary>
        public int GetMainSplitterDistance()
        {
            return splitterMain.SplitterDistance;
        }
        public int GetInstanceSplitterDistance()
        {
            return splitterInstanceDetails.SplitterDistance;
        }

        public Point GetMainSplitterLocation()
        {
            return splitterMain.Location;
        }

        public Point GetInstanceSplitterLocation()
        {
            return splitterInstanceDetails.Location;
        }

        public Size GetMainSplitterSize()
        {
            return splitterMain.Size;
        }
        public Size GetInstanceSplitterSize()
        {
            return splitterInstanceDetails.Size;
        }
        /// <summary>
        /// Each move reloads the portfolio settings, overwrites only the main splitter's distance,
        /// location and size, and saves the whole settings object as JSON. If the portfolio has no
        /// settings, nothing is saved.
        /// </summary>
        private void splitterMain_SplitterMoved(object sender, SplitterEventArgs e)
        {

            _pluginUserSetting = AlgoGenericPlugInLauncher.Instance.GetPortfolioSettings(_algo.AlgoId, _portfolioInfo.PortfolioID);
            if (_pluginUserSetting != null)
            {
                _pluginUserSetting.MainSplitter.SplitterDistance = splitterMain.SplitterDistance;
                _pluginUserSetting.MainSplitter.Location = splitterMain.Location;
                _pluginUserSetting.MainSplitter.Size = splitterMain.Size;

                AlgoGenericPlugInLauncher.Instance.SaveSettingsInJson(_algo.AlgoId, _pluginUserSetting);
            }
        }

        /// <summary>
        /// Follows the same reload, overwrite and save steps for the instance-details splitter, so
        /// every move rewrites the saved settings.
        /// </summary>
        private void splitterInstanceDetails_SplitterMoved(object sender, SplitterEventArgs e)
        {

            _pluginUserSetting = AlgoGenericPlugInLauncher.Instance.GetPortfolioSettings(_algo.AlgoId, _portfolioInfo.PortfolioID);
            if (_pluginUserSetting != null)
            {
                _pluginUserSetting.InstanceDetailsSplitter.SplitterDistance = splitterInstanceDetails.SplitterDistance;
                _pluginUserSetting.InstanceDetailsSplitter.Location = splitterInstanceDetails.Location;
                _pluginUserSetting.InstanceDetailsSplitter.Size = splitterInstanceDetails.Size;

                AlgoGenericPlugInLauncher.Instance.SaveSettingsInJson(_algo.AlgoId, _pluginUserSetting);
            }
        }



        /// <summary>
        /// Runs for each formatted cell. Header cells, which have a row or column index of -1, are
        /// skipped.
        /// </summary>
        private void algoInstanceGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;

            // Settings that could not be read give the default colours.
            if (_pluginUserSetting != null && _pluginUserSetting.Strategy.IsSet)
            {
                // Read-only columns get the In colours and editable ones get the Out colours. Each
                // setting is an ARGB integer passed to Color.FromArgb.
                algoInstanceGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor =
                    algoInstanceGridView.Columns[e.ColumnIndex].ReadOnly
                        ? Color.FromArgb(_pluginUserSetting.Strategy.StratBackgroundIn)
                        : Color.FromArgb(_pluginUserSetting.Strategy.StratBackgroundOut);

                algoInstanceGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor =
                    algoInstanceGridView.Columns[e.ColumnIndex].ReadOnly
                        ? Color.FromArgb(_pluginUserSetting.Strategy.StratTextIn)
                        : Color.FromArgb(_pluginUserSetting.Strategy.StratTextOut);
            }
            else
            {
                // When the strategy colours are not set, every cell becomes light grey with black
                // text, whether its column is read-only or not.
                algoInstanceGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                algoInstanceGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Double-clicking an algoAction cell notifies any subscriber with the instance id and then
        /// toggles the instance. Any state other than Running starts it, and Running stops it.
        /// </summary>
        private void algoInstanceGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string instanceKey = algoInstanceGridView.Rows[e.RowIndex].Cells["algoInstanceKey"].Value.ToString();
            IPlugInInstanceData instanceData = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetPlugInInstance(instanceKey);
            if (algoInstanceGridView.Columns[e.ColumnIndex].Name == "algoAction")
            {
                long instanceIdselected = instanceData.InstanceId;
                if (_onInstanceGridDoubleClickEvent != null)
                    _onInstanceGridDoubleClickEvent(instanceIdselected);
                {
                    // This block runs whether or not a handler is attached, because it is not the
                    // body of the if above. It reads the key again from the same row and looks the
                    // instance up in _instanceDataCollection.
                    instanceKey = algoInstanceGridView.Rows[e.RowIndex].Cells["algoInstanceKey"].Value.ToString();
                    IPlugInInstanceData instanceData1;
                    if (_instanceDataCollection.TryGetValue(instanceKey, out instanceData1))
                    {                       
                        PlugInAlgoState state = AlgoGenericPlugInLauncher.Instance.InstanceManager.GetAlgoStateOfInstance(_algo.AlgoId, _portfolioID, instanceData1.InstanceId);
                        // MnuStart_Click and MnuStop_Click get null for both sender and args, so
                        // nothing about the double-clicked row is passed to them.
                        if (state != PlugInAlgoState.Running)
                            MnuStart_Click(null, null);
                        else if (state == PlugInAlgoState.Running)
                        {
                            MnuStop_Click(null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a context-menu click to the callback registered under the item's text, passing
        /// that text and the selected instance's id. Items with no registered callback do nothing.
        /// </summary>
        private void ToolStripMenuItemUser_Click(object sender, EventArgs e)
        {
            string instanceKey = algoInstanceGridView.Rows[_prevSelectedRowIndex].Cells["algoInstanceKey"].Value.ToString();
            IPlugInInstanceData instanceData;

            if (_instanceDataCollection.TryGetValue(instanceKey, out instanceData))
            { 
                // The cast requires that this handler is attached only to ToolStripMenuItem items.
                ToolStripMenuItem contextItem = (ToolStripMenuItem)sender;
                OnContextMenuClientEvent contextMenu;

                if (_contextMenuCollection.TryGetValue(contextItem.Text, out contextMenu))
                {
                    contextMenu(contextItem.Text, instanceData.InstanceId);
                }
            }

        }

        #endregion

        /// <summary>
        /// Disposes the designer components only on an explicit Dispose, not from a finalizer, then
        /// lets the base class release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
