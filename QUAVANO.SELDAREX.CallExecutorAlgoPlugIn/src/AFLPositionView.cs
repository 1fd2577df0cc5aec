/*
 * Shows a read-only grid of comma-separated position lines from UserControlPanel.PositionLines. A
 * one-second timer clears and refills it, and the timer runs only while the form is visible. A
 * user close hides the form instead of disposing it, so the same instance can be shown again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    /// <summary>
    /// Shows the lines the position file gets (UserControlPanel.PositionLines): per instrument and
    /// strategy, the position and total P/L summed over its instances; refreshed every second while shown.
    /// </summary>
    public class AFLPositionView : Form
    {
        private readonly AlgoPlugInLauncher _cProvider;
        private readonly DataGridView gridPositions = new DataGridView { Name = "gridPositions", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Timer timer = new Timer { Interval = 1000 };

        public AFLPositionView(AlgoPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            Text = "AFL Positions";
            ClientSize = new Size(520, 300);
            gridPositions.Columns.Add("Description", "Instrument");
            gridPositions.Columns.Add("Strategy", "Strategy");
            gridPositions.Columns.Add("Position", "Position");
            gridPositions.Columns.Add("TotalPL", "Total P/L");
            Controls.Add(gridPositions);
            timer.Tick += (s, e) => RefreshPositions();
            // Refreshes at once when shown, so the grid is not empty for the first second, and
            // stops the timer when hidden so no refresh runs unseen.
            VisibleChanged += (s, e) => { if (Visible) { RefreshPositions(); timer.Start(); } else timer.Stop(); };
            // Only a user close becomes a hide; any other close reason goes ahead as usual.
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }

        public void RefreshPositions()
        {
            gridPositions.Rows.Clear();
            // Fields fill the cells in column order: instrument, strategy, position, total P/L.
            foreach (string line in UserControlPanel.PositionLines(_cProvider))
                gridPositions.Rows.Add(line.Split(','));
        }
    }
}
