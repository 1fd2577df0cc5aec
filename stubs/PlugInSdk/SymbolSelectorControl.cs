// Stand-in for the SDK's instrument picker control: an exchange box and the exchange's instruments
// from the symbol container.
using System.Linq;
using System.Windows.Forms;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.Common
{
    public class SymbolSelectorControl : UserControl
    {
        private readonly ComboBox _exchange = new ComboBox { Name = "cmbExchange", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Left, Width = 100 };
        private readonly ComboBox _instrument = new ComboBox { Name = "cmbInstrument", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private ISymbolContainer _symbols;

        public SymbolSelectorControl()
        {
            Controls.Add(_instrument);
            Controls.Add(_exchange);
            _exchange.SelectedIndexChanged += (s, e) =>
            {
                _instrument.Items.Clear();
                var exchange = (Exchange)_exchange.SelectedItem;
                _instrument.Items.AddRange(_symbols.GetAllSeries(exchange).SelectMany(series => _symbols.GetAllInstrumentsForSeries(exchange, SymbolSet.All, series)).ToArray());
            };
        }

        public void Init(ISymbolContainer symbolContainer, Exchange[] exchanges, IPlugInLogger logger)
        {
            _symbols = symbolContainer;
            _exchange.Items.AddRange(exchanges.Cast<object>().ToArray());
        }

        /// <summary>The picked instrument, or null.</summary>
        public Symbol SelectedInstrument { get { return _instrument.SelectedItem as Symbol; } }
    }
}
