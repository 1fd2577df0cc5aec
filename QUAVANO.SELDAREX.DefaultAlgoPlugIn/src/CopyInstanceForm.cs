/*
 * Lets the user copy an existing algo instance under a new name. Init must run before the form is
 * shown: it stores the source instance, algo, portfolio and the names already in use, and proposes
 * the source name with "_Copy" added. On Copy the name is checked and a new manual-mode instance
 * is requested with the source's In parameters and symbol map. Each client mapped to the source is
 * then added to the new instance and subscribed with its quantity multiplier, and the view is told
 * to show the new instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// Creates a copy of an instance under a new name: same In parameters, symbols and clients.
    /// </summary>
    public class CopyInstanceForm : Form
    {
        private IPlugInLogger _logger;
        private IPlugInAlgoInfo _algo;
        private IPlugInInstanceData _instanceData;
        private int _portfolioId;
        /// <summary>
        /// Names already taken are compared case-insensitively, so "Alpha" here blocks a copy named
        /// "ALPHA".
        /// </summary>
        private List<string> _existingInstanceNames;
        private AlgoGenericView _algoGenericView;
        private readonly TextBox txtInstanceName = new TextBox { Name = "txtInstanceName", Location = new Point(110, 16), Width = 220 };
        private readonly Button btnCopy = new Button { Name = "btnCopy", Text = "&Copy", Location = new Point(174, 52) };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "C&ancel", Location = new Point(256, 52) };

        public CopyInstanceForm()
        {
            Text = "Copy Instance";
            ClientSize = new Size(350, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "New name :", Location = new Point(12, 19), Width = 90 });
            Controls.AddRange(new Control[] { txtInstanceName, btnCopy, btnCancel });
            btnCopy.Click += btnCopy_Click;
            btnCancel.Click += (s, e) => Close();
        }

        /// <summary>
        /// btnCopy_Click reads every field set here, so this must be called before the form is
        /// shown.
        /// </summary>
        public void Init(IPlugInLogger logger, IPlugInAlgoInfo algo, IPlugInInstanceData instanceData, int portfolioId, List<string> existingInstanceNames, AlgoGenericView algoGenericView)
        {
            _logger = logger;
            _algo = algo;
            _instanceData = instanceData;
            _portfolioId = portfolioId;
            _existingInstanceNames = existingInstanceNames;
            _algoGenericView = algoGenericView;
            txtInstanceName.Text = instanceData.Name + "_Copy";
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The name is trimmed before both checks, so "  A  " is checked and created as "A".
            string instanceName = txtInstanceName.Text.Trim();
            if (instanceName == string.Empty)
            {
                MessageBox.Show("Please enter instance name", Text);
                return;
            }
            if (_existingInstanceNames.Any(name => name.Equals(instanceName, StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show($"Instance {instanceName} already exists", Text);
                return;
            }
            string message = string.Empty;
            var instanceManager = AlgoGenericPlugInLauncher.Instance.InstanceManager;
            // Only parameters the algo declares as In are carried over, each through its Clone;
            // Out parameters are left out.
            IPlugInAlgoInstanceParamInfo[] parameters = _instanceData.AlgoInstanceParams
                .Where(p => _algo.Parameters.Any(d => d.Name == p.Name && d.Direction == PlugInAlgoParamDirection.In))
                .Select(p => p.Clone()).ToArray();
            // The copy is created in Manual mode under the current user's ID; message is passed by
            // reference to the call.
            IPlugInCreateInstanceResponse response = instanceManager.CreateAlgoInstanceRequest(_algo.AlgoId, _portfolioId, instanceName, AlgoGenericPlugInLauncher.Instance.ClientManager.UserID, parameters, _instanceData.AlgoSymbolMap.ToArray(), AlgoEnums.PlugInAlgoInstanceMode.Manual, ref message);
            if (!response.IsSuccess)
            {
                MessageBox.Show("Error while copying Instance " + response.ErrorString, Text);
                return;
            }
            // Clients are mapped only after creation succeeded. Each is added under the key
            // algo|portfolio|new instance ID, e.g. "A1|5|42", then subscribed with the source
            // mapping's quantity multiplier.
            foreach (PlugInClientDetails client in instanceManager.GetMappedClientDetails(_algo.AlgoId, _instanceData.InstanceId))
            {
                instanceManager.AddClient($"{_algo.AlgoId}|{_portfolioId}|{response.InstanceID}", client.ClientID);
                instanceManager.SubscribeClient(_algo.AlgoId, _portfolioId, response.InstanceID, new PlugInClientDetails(client.ClientID, client.AlgoInstanceClientMappingDetails.QtyMultiplier), ref message);
            }
            _logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => $"Instance {_instanceData.Name} copied as {instanceName}", "", "");
            // Lets the view pick up the new instance by its ID before the dialog closes with OK.
            _algoGenericView.UpdateImportedValues(response.InstanceID);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
