/*
 * Builds a dialog for creating one instance of the launcher's algo: two text boxes for the AFL
 * name and symbol, a list of client IDs from the launcher's client manager, and a grid of the
 * algo's In parameters with their default values. On Create it checks the three fields and turns
 * each grid row back into an instance parameter through that parameter's definition. It then asks
 * the launcher's instance manager to create a Paper-mode instance, with no symbol maps, for the
 * chosen client. On success it passes the new instance ID to the launcher's UpdateGrid and closes
 * with OK. On failure it shows the error and stays open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Algo;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;

namespace QUAVANO.SELDAREXBeltaLix
{
    /// <summary>
    /// Creates a FenlaVik instance for an AFL name and symbol and a client, with the algo's In
    /// parameters. The instance is named "A3~FenlaVik~client~AFL name~AFL symbol", the layout the
    /// manual signal reads.
    /// </summary>
    public class StrategyParameterView : Form
    {
        private readonly AlgoPlugInLauncher _cProvider;
        private readonly TextBox textBoxAName = new TextBox { Name = "textBoxAName", Location = new Point(120, 12), Width = 200 };
        private readonly TextBox textBoxASymbolName = new TextBox { Name = "textBoxASymbolName", Location = new Point(120, 40), Width = 200 };
        private readonly ComboBox comboBoxAccounts = new ComboBox { Name = "comboBoxAccounts", Location = new Point(120, 68), Width = 200 };
        private readonly DataGridView gridParameters = new DataGridView { Name = "gridParameters", Location = new Point(12, 100), Size = new Size(420, 160), AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Button buttonCreate = new Button { Name = "buttonCreate", Text = "C&reate", Location = new Point(276, 272) };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "&Cancel", Location = new Point(357, 272) };

        public StrategyParameterView(AlgoPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            Text = "FenlaVik Strategy";
            ClientSize = new Size(444, 306);
            Controls.AddRange(new Control[] { new Label { Text = "AFL Name", Location = new Point(12, 15) }, new Label { Text = "AFL Symbol", Location = new Point(12, 43) }, new Label { Text = "Client", Location = new Point(12, 71) },
                textBoxAName, textBoxASymbolName, comboBoxAccounts, gridParameters, buttonCreate, buttonCancel });
            comboBoxAccounts.Items.AddRange(_cProvider.ClientManager.GetClientIDs());
            // Selecting the first client fills comboBoxAccounts.Text, so Create works at once.
            // With no clients the Text stays empty, and Create refuses until one is typed. The
            // combo box keeps its default editable style, so typed text counts too.
            if (comboBoxAccounts.Items.Count != 0) comboBoxAccounts.SelectedIndex = 0;
            gridParameters.Columns.Add("paramName", "Parameter");
            gridParameters.Columns.Add("paramValue", "Value");
            gridParameters.Columns["paramName"].ReadOnly = true;
            // Rows follow the order of the definitions. The name column is read-only, so each
            // row's name still matches a definition when Create looks it up with First. With
            // duplicate names, both rows resolve to the first definition.
            foreach (IPlugInAlgoParamInfo param in _cProvider.PluginAlgoInfo.Parameters.Where(p => p.Direction == PlugInAlgoParamDirection.In))
                gridParameters.Rows.Add(param.Name, param.DefaultValue);
            buttonCreate.Click += buttonCreate_Click;
            buttonCancel.Click += (s, e) => Close();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // The names are trimmed here and again when the instance name is built, so surrounding
            // spaces never reach the server. The client text is not trimmed.
            if (textBoxAName.Text.Trim() == string.Empty || textBoxASymbolName.Text.Trim() == string.Empty || comboBoxAccounts.Text == string.Empty)
            {
                MessageBox.Show("Enter the AFL name, the AFL symbol and the client");
                return;
            }
            // Each cell value goes to the definition's SetValue as the cell holds it. An untouched
            // row passes the original default object, and no conversion happens in this form.
            IPlugInAlgoInstanceParamInfo[] parameters = gridParameters.Rows.Cast<DataGridViewRow>()
                .Select(row => _cProvider.PluginAlgoInfo.Parameters.First(p => p.Name == (string)row.Cells["paramName"].Value).SetValue(row.Cells["paramValue"].Value)).ToArray();
            string instanceName = string.Join("~", "A3", "FenlaVik", comboBoxAccounts.Text, textBoxAName.Text.Trim(), textBoxASymbolName.Text.Trim());
            string errorString = string.Empty;
            // The request uses the launcher's algo ID, its portfolio and the logged-in user ID.
            // The instance is always created in Paper mode with an empty symbol map array. The
            // client details take the combo box text unchanged, with 1 as the second argument.
            IPlugInCreateInstanceResponse response = _cProvider.InstanceManager.CreateAlgoInstanceRequest(_cProvider.PluginAlgoInfo.AlgoId, _cProvider.PortfolioID, instanceName, _cProvider.ClientManager.UserID, parameters, new IPlugInAlgoSymbolMap[0], AlgoEnums.PlugInAlgoInstanceMode.Paper, new PlugInClientDetails(comboBoxAccounts.Text, 1), ref errorString);
            if (!response.IsSuccess)
            {
                // Only response.ErrorString is shown. The form stays open, so the user can correct
                // the input and press Create again.
                MessageBox.Show("Error while creating Instance " + response.ErrorString);
                return;
            }
            // The launcher's grid is told about the new ID before the form closes. DialogResult OK
            // tells a caller using ShowDialog that an instance was created.
            _cProvider.UpdateGrid(response.InstanceID);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
