// Stand-in for Excel (Microsoft.Office.Interop.Excel) as the Excel linker uses it: an application
// with workbooks and sheets whose cells are kept in memory, add-ins that load into it, and the
// workbook events. There is no Excel process and no window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExcelDna.Integration;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }

    public interface Application
    {
        Workbooks Workbooks { get; }
        AddIns AddIns { get; }
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        int Hwnd { get; }
        Range get_Range(object cell1, object cell2);
        bool RegisterXLL(string filename);
    }

    public interface AppEvents_Event
    {
        event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
    }

    public interface Workbooks { Workbook Add(object template); int Count { get; } Workbook this[int index] { get; } }
    public interface Workbook { Sheets Worksheets { get; } void Save(); void Close(); bool Saved { get; } }
    public interface Sheets { object this[int index] { get; } }
    public interface Font { object Size { get; set; } object Bold { get; set; } }
    public interface AddIns { AddIn Add(string filename, object copyFile); }
    public interface AddIn { bool Installed { get; set; } }

    public interface Worksheet
    {
        Range Cells { get; }
        Range get_Range(object cell1, object cell2);
        /// <summary>The cells that hold a value, by address.</summary>
        IDictionary<string, object> UsedCells { get; }
    }

    public interface Range
    {
        object Value2 { get; set; }
        object HorizontalAlignment { get; set; }
        object VerticalAlignment { get; set; }
        object RowHeight { get; set; }
        Font Font { get; }
        object Merge(object across);
    }

    public class ApplicationClass : Application, AppEvents_Event
    {
        private readonly WorkbooksImpl _workbooks;
        private readonly List<IExcelAddIn> _loadedAddIns = new List<IExcelAddIn>();
        private readonly HashSet<string> _loadedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ApplicationClass() { _workbooks = new WorkbooksImpl(this); AddIns = new AddInsImpl(this); }

        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;

        public Workbooks Workbooks { get { return _workbooks; } }
        public AddIns AddIns { get; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        /// <summary>
        /// Always 0 here, whereas Excel returns its main window's handle.
        /// </summary>
        public int Hwnd { get { return 0; } }
        /// <summary>Excel's real-time data settings.</summary>
        public RtdServer RTD { get; } = new RtdServer();

        public Range get_Range(object cell1, object cell2) { return ((Worksheet)_workbooks[1].Worksheets[1]).get_Range(cell1, cell2); }

        /// <summary>Loads the add-in assembly, once: each IExcelAddIn in it is opened on this application.</summary>
        public bool RegisterXLL(string filename)
        {
            // A repeat call returns true without loading anything. The file is loaded as a .NET
            // assembly and opened through AutoOpen, not loaded as a native XLL as in Excel.
            if (!_loadedFiles.Add(filename)) return true;
            ExcelDnaUtil.Application = this;
            foreach (Type type in Assembly.LoadFrom(filename).GetTypes().Where(t => typeof(IExcelAddIn).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
            {
                var addIn = (IExcelAddIn)Activator.CreateInstance(type, true);
                addIn.AutoOpen();
                _loadedAddIns.Add(addIn);
            }
            return true;
        }

        /// <summary>Excel quits: its add-ins close, then it is gone.</summary>
        public void Quit()
        {
            // Only closes the add-ins. Excel's Quit also ends the application and closes its
            // workbooks.
            foreach (var addIn in _loadedAddIns) addIn.AutoClose();
            _loadedAddIns.Clear();
        }

        internal void Closing(Workbook workbook)
        {
            bool cancel = false;
            WorkbookBeforeClose?.Invoke(workbook, ref cancel);
            if (cancel) return;
            WorkbookDeactivate?.Invoke(workbook);
            _workbooks.Remove(workbook);
            // Closing the last workbook quits here, whereas Excel stays running with no workbooks.
            if (_workbooks.Count == 0) Quit();
        }
    }

    public class RtdServer { public int ThrottleInterval { get; set; } = 2000; }

    internal class WorkbooksImpl : Workbooks
    {
        private readonly ApplicationClass _application;
        private readonly List<Workbook> _books = new List<Workbook>();
        public WorkbooksImpl(ApplicationClass application) { _application = application; }
        public Workbook Add(object template) { var book = new WorkbookImpl(_application); _books.Add(book); return book; }
        public int Count { get { return _books.Count; } }
        public Workbook this[int index] { get { return _books[index - 1]; } }
        internal void Remove(Workbook book) { _books.Remove(book); }
    }

    internal class WorkbookImpl : Workbook, Sheets
    {
        private readonly ApplicationClass _application;
        private readonly Worksheet _sheet = new WorksheetImpl();
        public WorkbookImpl(ApplicationClass application) { _application = application; }
        public Sheets Worksheets { get { return this; } }
        public object this[int index] { get { if (index != 1) throw new ArgumentOutOfRangeException(nameof(index)); return _sheet; } }
        public bool Saved { get; private set; }
        /// <summary>
        /// Only marks the workbook saved and writes no file, unlike Excel.
        /// </summary>
        public void Save() { Saved = true; }
        public void Close() { _application.Closing(this); }
    }

    internal class WorksheetImpl : Worksheet
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Range Cells { get { return new RangeImpl(this, "A1", "XFD1048576"); } }
        public Range get_Range(object cell1, object cell2) { return new RangeImpl(this, (string)cell1, cell2 as string ?? (string)cell1); }
        public IDictionary<string, object> UsedCells { get { lock (Values) return Values.Where(v => v.Value != null && !Equals(v.Value, "")).ToDictionary(v => v.Key, v => v.Value); } }
    }

    internal class RangeImpl : Range, Font
    {
        private readonly WorksheetImpl _sheet;
        private readonly string _first;
        private readonly string _last;
        public RangeImpl(WorksheetImpl sheet, string first, string last) { _sheet = sheet; _first = first.ToUpperInvariant(); _last = last.ToUpperInvariant(); }

        /// <summary>A range's value is its first cell's; setting it sets the first cell (as for a merged range).</summary>
        public object Value2
        {
            // Only the first cell is read or written. In Excel, a multi-cell range's Value2
            // returns a two-dimensional array, and setting a single value fills every cell.
            get { lock (_sheet.Values) return _sheet.Values.TryGetValue(_first, out var value) ? value : null; }
            set { lock (_sheet.Values) _sheet.Values[_first] = value; }
        }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object RowHeight { get; set; }
        public Font Font { get { return this; } }
        public object Size { get; set; }
        public object Bold { get; set; }
        /// <summary>
        /// Does nothing here, whereas Excel merges the cells.
        /// </summary>
        public object Merge(object across) { return null; }
    }

    internal class AddInsImpl : AddIns
    {
        private readonly ApplicationClass _application;
        public AddInsImpl(ApplicationClass application) { _application = application; }
        public AddIn Add(string filename, object copyFile) { return new AddInImpl(_application, filename); }
    }

    internal class AddInImpl : AddIn
    {
        private readonly ApplicationClass _application;
        private readonly string _file;
        private bool _installed;
        public AddInImpl(ApplicationClass application, string file) { _application = application; _file = file; }
        public bool Installed
        {
            get { return _installed; }
            set { _installed = value; if (value) _application.RegisterXLL(_file); }
        }
    }
}

namespace ExcelDna.Integration
{
    /// <summary>Stand-in for Excel-DNA: the add-in interface and the application it runs in.</summary>
    public interface IExcelAddIn
    {
        void AutoOpen();
        void AutoClose();
    }

    public delegate object UnhandledExceptionHandler(object exceptionObject);

    public static class ExcelDnaUtil
    {
        public static object Application { get; internal set; }
    }

    public static class ExcelIntegration
    {
        /// <summary>
        /// Ignores the handler, whereas Excel-DNA calls it for exceptions left unhandled in add-in
        /// functions.
        /// </summary>
        public static void RegisterUnhandledExceptionHandler(UnhandledExceptionHandler handler) { }
    }
}
