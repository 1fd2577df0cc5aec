/*
 * Edits one portfolio screen's display choices in a fixed dialog. Init must run before Save is
 * clicked, because Save uses the view, grid and setting that Init stores. Init loads the check
 * boxes from the view's current state and the colour panels from the setting. Save applies each
 * check box to the view and copies the choices and colours into the same setting object. It then
 * has the launcher write the setting as JSON, redraws the instance grid and closes with OK. Cancel
 * closes without changing anything.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// Display settings of one portfolio's screen: which parts show, and the grid's In/Out colours.
    /// Save applies them to the screen and stores them with the portfolio's settings.
    /// </summary>
    public class User_Settings : Form
    {
        private AlgoGenericView _algoGenericView;
        private DataGridView _instanceGrid;
        /// <summary>
        /// This is the caller's object, not a copy: Save changes it in place before handing it to
        /// the launcher.
        /// </summary>
        private PluginUserSetting _pluginUserSetting;
        private readonly CheckBox chkMappedSymbols = new CheckBox { Name = "chkMappedSymbols", Text = "Show mapped symbols", Location = new Point(12, 12), Width = 200 };
        private readonly CheckBox chkMappedClients = new CheckBox { Name = "chkMappedClients", Text = "Show mapped clients", Location = new Point(12, 36), Width = 200 };
        private readonly CheckBox chkSwitchView = new CheckBox { Name = "chkSwitchView", Text = "Show instance details", Location = new Point(12, 60), Width = 200 };
        private readonly CheckBox chkOrderStatus = new CheckBox { Name = "chkOrderStatus", Text = "Show order status", Location = new Point(12, 84), Width = 200 };
        private readonly CheckBox chkStrategyColours = new CheckBox { Name = "chkStrategyColours", Text = "Use these grid colours", Location = new Point(12, 116), Width = 200 };
        /// <summary>
        /// Each panel's BackColor holds the chosen colour itself, and Save reads it back with
        /// ToArgb. Field initializers can call only static members, so ColourPanel is static.
        /// </summary>
        private readonly Panel panelBackgroundIn = ColourPanel("panelBackgroundIn", 140);
        private readonly Panel panelBackgroundOut = ColourPanel("panelBackgroundOut", 164);
        private readonly Panel panelTextIn = ColourPanel("panelTextIn", 188);
        private readonly Panel panelTextOut = ColourPanel("panelTextOut", 212);
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "&Save", Location = new Point(120, 248) };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "&Cancel", Location = new Point(204, 248) };

        public User_Settings()
        {
            Text = "Settings";
            ClientSize = new Size(300, 286);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { chkMappedSymbols, chkMappedClients, chkSwitchView, chkOrderStatus, chkStrategyColours, panelBackgroundIn, panelBackgroundOut, panelTextIn, panelTextOut, btnSave, btnCancel });
            Controls.Add(new Label { Text = "Background, read-only", Location = new Point(12, 140), Width = 150 });
            Controls.Add(new Label { Text = "Background, editable", Location = new Point(12, 164), Width = 150 });
            Controls.Add(new Label { Text = "Text, read-only", Location = new Point(12, 188), Width = 150 });
            Controls.Add(new Label { Text = "Text, editable", Location = new Point(12, 212), Width = 150 });
            btnSave.Click += btnSave_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private static Panel ColourPanel(string name, int top)
        {
            var panel = new Panel { Name = name, Location = new Point(170, top), Size = new Size(60, 18), BorderStyle = BorderStyle.FixedSingle };
            // A click opens a colour picker that starts on the current colour. Only OK replaces
            // it, so Cancel keeps the old colour.
            panel.Click += (s, e) =>
            {
                using (var colorDialog = new ColorDialog { Color = panel.BackColor })
                    if (colorDialog.ShowDialog() == DialogResult.OK) panel.BackColor = colorDialog.Color;
            };
            return panel;
        }

        public void Init(AlgoGenericView algoGenericView, DataGridView symbolsGrid, DataGridView mappedClientsGrid, ConcurrentDictionary<string, IPlugInInstanceData> instanceDataCollection, DataGridView instanceGrid, PluginUserSetting pluginUserSetting, string jsonPath, IPlugInPortfolioInfo portfolioInfo)
        {
            _algoGenericView = algoGenericView;
            _instanceGrid = instanceGrid;
            _pluginUserSetting = pluginUserSetting;
            Text = $"Settings - {portfolioInfo.PortfolioName}";
            // The check boxes show what the view displays now, not the stored General values.
            chkMappedSymbols.Checked = algoGenericView.MappedSymbolsStatus();
            chkMappedClients.Checked = algoGenericView.MappedClientsStatus();
            chkSwitchView.Checked = algoGenericView.SwitchViewStatus();
            chkOrderStatus.Checked = algoGenericView.OrderToolStripStatus();
            chkStrategyColours.Checked = pluginUserSetting.Strategy.IsSet;
            // Stored colours are used only when Strategy.IsSet is true. Otherwise the defaults are
            // LightGray and White backgrounds and Black and Blue text, for In and Out.
            panelBackgroundIn.BackColor = pluginUserSetting.Strategy.IsSet ? Color.FromArgb(pluginUserSetting.Strategy.StratBackgroundIn) : Color.LightGray;
            panelBackgroundOut.BackColor = pluginUserSetting.Strategy.IsSet ? Color.FromArgb(pluginUserSetting.Strategy.StratBackgroundOut) : Color.White;
            panelTextIn.BackColor = pluginUserSetting.Strategy.IsSet ? Color.FromArgb(pluginUserSetting.Strategy.StratTextIn) : Color.Black;
            panelTextOut.BackColor = pluginUserSetting.Strategy.IsSet ? Color.FromArgb(pluginUserSetting.Strategy.StratTextOut) : Color.Blue;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The view is updated first, with one Enable or Disable call per box. Order status is
            // applied to the view only, because General has no field for it.
            if (chkMappedSymbols.Checked) _algoGenericView.EnableMappedSymbols(); else _algoGenericView.DisableMappedSymbols();
            if (chkMappedClients.Checked) _algoGenericView.EnableMappedClients(); else _algoGenericView.DisableMappedClients();
            if (chkSwitchView.Checked) _algoGenericView.EnableSwitchView(); else _algoGenericView.DisableSwitchView();
            if (chkOrderStatus.Checked) _algoGenericView.EnableOrderStatusToolStrip(); else _algoGenericView.DisableOrderStatusToolStrip();
            _pluginUserSetting.General.ShowMappedSymbols = chkMappedSymbols.Checked;
            _pluginUserSetting.General.ShowMappedClients = chkMappedClients.Checked;
            _pluginUserSetting.General.ShowSwitchView = chkSwitchView.Checked;
            // Marks General as chosen by the user, whatever the boxes hold.
            _pluginUserSetting.General.IsSet = true;
            // All four colours are stored even when the box is unchecked; IsSet alone decides
            // whether Init uses them next time. For example, Color.White.ToArgb() is -1, because
            // all four bytes are 0xFF.
            _pluginUserSetting.Strategy.IsSet = chkStrategyColours.Checked;
            _pluginUserSetting.Strategy.StratBackgroundIn = panelBackgroundIn.BackColor.ToArgb();
            _pluginUserSetting.Strategy.StratBackgroundOut = panelBackgroundOut.BackColor.ToArgb();
            _pluginUserSetting.Strategy.StratTextIn = panelTextIn.BackColor.ToArgb();
            _pluginUserSetting.Strategy.StratTextOut = panelTextOut.BackColor.ToArgb();
            // Saved under the view's AlgoID. The grid is refreshed afterwards so it redraws with
            // the updated settings.
            AlgoGenericPlugInLauncher.Instance.SaveSettingsInJson(_algoGenericView.AlgoID, _pluginUserSetting);
            _instanceGrid.Refresh();
            // OK tells a ShowDialog caller that the settings were saved.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
