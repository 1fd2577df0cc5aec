/*
 * Lets the user pick a CSV file and load instances from it through the launcher. Browse only fills
 * the path box, and the path may also be typed by hand. Load passes the box's text to the launcher
 * to parse. Only when parsing reports no error does it ask the launcher to create the instances
 * and close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVANO.SELDAREX.RenleZo
{
    /// <summary>
    /// Picks the CSV file of instances to load: Browse chooses it, Load reads it and creates the
    /// instances, or shows why the file was not read.
    /// </summary>
    public class FileBrowser : Form
    {
        private readonly AlgoPlugInLauncher _pluginLauncher;
        private readonly TextBox textBoxFile = new TextBox { Name = "textBoxFile", Location = new Point(12, 14), Width = 300 };
        private readonly Button buttonBrowse = new Button { Name = "buttonBrowse", Text = "&Browse...", Location = new Point(320, 12) };
        private readonly Button buttonLoad = new Button { Name = "buttonLoad", Text = "&Load", Location = new Point(320, 44) };

        public FileBrowser(AlgoPlugInLauncher pluginLauncher)
        {
            _pluginLauncher = pluginLauncher;
            Text = "Load Instances";
            ClientSize = new Size(410, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { textBoxFile, buttonBrowse, buttonLoad });
            buttonBrowse.Click += buttonBrowse_Click;
            buttonLoad.Click += buttonLoad_Click;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // CSV files are the first filter, so the dialog opens showing them; all files can
            // still be selected.
            using (OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "CSV Files (*.csv)|*.csv|All files (*.*)|*.*" })
                if (openFileDialog.ShowDialog() == DialogResult.OK) textBoxFile.Text = openFileDialog.FileName;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            string errorString = _pluginLauncher.ParseFileAndLoadInputList(textBoxFile.Text);
            // Any non-empty text is an error to show. The form stays open so another file can be
            // tried.
            if (errorString != string.Empty)
            {
                MessageBox.Show(errorString);
                return;
            }
            _pluginLauncher.CreateInstancesFromFileList();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
