/*
 * Shows a Load Instances button and a portfolio loss box. The button picks a CSV file and asks the
 * launcher to parse it. Instances are created only when parsing returns an empty error string;
 * otherwise the error is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVANO.SELDAREX.TimeBasedPlugIn
{
    /// <summary>
    /// The TimeBased algo's panel: loads instances from a CSV file, with the portfolio loss set here.
    /// </summary>
    public class UserControlPanel : UserControl
    {
        private AlgoPlugInLauncher _pluginLauncher;
        private Button buttonLoadInstances;
        /// <summary>
        /// Public field that accepts whole numbers from 0 to 1,000,000, using the control's default
        /// minimum and decimal places.
        /// </summary>
        public NumericUpDown numericUpDownPortfolioLoss;
        private Label label1;

        public UserControlPanel(AlgoPlugInLauncher pluginLauncher)
        {
            _pluginLauncher = pluginLauncher;
            InitializeComponent();
        }

        private void buttonLoadInstances_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*";
                // A cancelled dialog loads nothing.
                if (openFileDialog.ShowDialog() != DialogResult.OK) return;
                string errorString = _pluginLauncher.ParseFileAndLoadInputList(openFileDialog.FileName);
                if (errorString == string.Empty)
                    _pluginLauncher.CreateInstancesFromFileList();
                else
                    MessageBox.Show(errorString);
            }
        }

        private void InitializeComponent()
        {
            this.buttonLoadInstances = new Button();
            this.numericUpDownPortfolioLoss = new NumericUpDown();
            this.label1 = new Label();
            this.buttonLoadInstances.Location = new Point(13, 3);
            this.buttonLoadInstances.Name = "buttonLoadInstances";
            this.buttonLoadInstances.Size = new Size(141, 31);
            this.buttonLoadInstances.Text = "Load Instances";
            this.buttonLoadInstances.Click += new EventHandler(this.buttonLoadInstances_Click);
            this.numericUpDownPortfolioLoss.Location = new Point(300, 8);
            this.numericUpDownPortfolioLoss.Maximum = 1000000;
            this.numericUpDownPortfolioLoss.Name = "numericUpDownPortfolioLoss";
            this.numericUpDownPortfolioLoss.Size = new Size(120, 22);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(200, 11);
            this.label1.Text = "PortfolioLoss";
            this.Controls.Add(this.numericUpDownPortfolioLoss);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonLoadInstances);
            this.Name = "UserControlPanel";
            this.Size = new Size(698, 37);
        }
    }
}
