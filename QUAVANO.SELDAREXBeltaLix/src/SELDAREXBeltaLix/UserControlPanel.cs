using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVANO.SELDAREXBeltaLix
{
    /// <summary>
    /// The FenlaVik algo's panel: sends a manual signal to every instance of an AFL name and symbol.
    /// </summary>
    public class UserControlPanel : UserControl
    {
        private readonly AlgoPlugInLauncher _cProvider;
        private readonly Button buttonBroadcastSignal = new Button { Name = "buttonBroadcastSignal", Text = "Manual Signal", Location = new Point(13, 3), Size = new Size(141, 31) };

        public UserControlPanel(AlgoPlugInLauncher cProvider)
        {
            _cProvider = cProvider;
            Size = new Size(698, 37);
            Controls.Add(buttonBroadcastSignal);
            buttonBroadcastSignal.Click += buttonBroadcastSignal_Click;
        }

        private void buttonBroadcastSignal_Click(object sender, EventArgs e)
        {
            using (ManualSignal manualSignal = new ManualSignal(_cProvider, 0))
                manualSignal.ShowDialog();
        }
    }
}
