/// <summary>
/// Declares callback signatures for reporting a changed line (new text, number, old text) or a new
/// line, plus a token enum.
/// </summary>
public delegate void LineChangedHandler(string newContent, int lineNumber, string oldContent);

public delegate void NewLineHandler(string newLine, int lineNumber);

namespace QUAVANO.SELDAREX.CallExecutorAlgoPlugIn
{
    public enum FileToken { Client, Exchange, SymbolName, YearMonth, OptionType, StrikePrice, Strategy }

}
