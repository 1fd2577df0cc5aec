/*
 * Declares one empty EventArgs subclass per view delegate. Each delegate gets its own argument
 * type, though none of these carries data beyond EventArgs, so a handler can tell the events apart
 * by type alone.
 */
using System;

namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    /// <summary>
    /// Arguments of the view's delegates (AlgoGenericView.cs); they carry nothing beyond EventArgs.
    /// </summary>
    public class AlgogenericAddEditViewArg : EventArgs { }
    public class AlgoGenericAddCloneViewArg : EventArgs { }
    public class RemoveInstanceArg : EventArgs { }
    public class StartInstanceArg : EventArgs { }
    public class StopInstanceArg : EventArgs { }
    public class ProdPlugInViewReportArg : EventArgs { }
    public class AlgoGenericPlugInLoggerArg : EventArgs { }
    public class SignOffPlugInHandlerArg : EventArgs { }
    public class BulkImportHandlerArg : EventArgs { }
    public class BulkExportHandlerArg : EventArgs { }
    public class BulkTemplateHandlerArg : EventArgs { }
}
