namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Excel's workbook event delegates, built into the Excel stand-in (stubs/Excel) that raises them.
    /// Cancel is passed by ref so a handler can veto the close.
    /// </summary>
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb, [In, Out] ref bool Cancel);

    public delegate void AppEvents_WorkbookDeactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Workbook Wb);
}
