// Stand-in for the enums of the SELDAREX plug-in SDK: the members the project's files name. Where
// the files spell one member several ways, it is declared once and the call sites use that name.
// Values are this stand-in's own, except OptionSymbolType's CE = 3 and PE = 4, which 014 compares.
namespace QUAVANO.SELDAREX.PlugIn.Common
{
    public enum Exchange { None = 0, NSECM = 1, NSEFO = 2, NSECD = 3, NSECO = 4, BSECM = 11, BSEFO = 12, BSECD = 13, BSECO = 14, MCXFO = 51 }

    public enum SymbolSet { All }

    public enum SymbolCategory { All }

    public enum OptionSymbolType { CE = 3, PE = 4 }
}

namespace QUAVANO.SELDAREX.PlugIn.Common.Enums
{
    public enum PlugInAlgoParamDirection { In, Out }

    public enum PlugInClientAction { Add, Remove }

    public enum DebugLevel : short { Normal = 0 }

    public enum LogLevel : short { Info = 1 }
}

namespace QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums
{
    public enum PlugInLogType { Info, Error, Exception, Warn, Debug }

    public enum PlugInAlgoInstanceMode { Automatic, Manual, Paper }

    public enum PlugInInstanceState { Started, Paused }

    public enum PlugInAlgoState { Stopped, Running, Paused }

    public enum PlugInLoggingLevel : short { Normal = 0, Info = 1, Debug = 2 }

    /// <summary>The type a parameter's value is held in on the server.</summary>
    public enum FieldDataType { Bool, Short, Int, Long, Double, Decimal, String }
}
