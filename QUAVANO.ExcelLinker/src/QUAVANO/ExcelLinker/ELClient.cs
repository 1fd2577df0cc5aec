/*
 * Drives a separate Excel instance through COM interop: it starts Excel with a new workbook,
 * formats the first sheet's title rows, loads an add-in so Excel can receive data, and later hides
 * Excel and kills its process. The expected order is constructor, then SetTitles, then
 * PushDataIntoExcelSheet, and StopPushDataCloseExcelSheet at the end. Closing is reported in two
 * steps: the before-close event only sets a shared flag, and the workbook-deactivate event runs
 * the caller's callback once that flag is set.
 */
namespace QUAVANO.ExcelLinker
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using _Excel = Microsoft.Office.Interop.Excel;
    using System.Diagnostics;
    using QUAVANO.Common.Lib;
    using QUAVANO.Enums;

    public class ELClient
    {
        private _Excel.Application _excel;
        private Workbooks _workBooks;
        private Workbook _workBook;
        private Sheets _workSheets;
        private Worksheet _workSheet;
        private AddIn _addIn;
        /// <summary>
        /// Refers to the same COM object as _excel, which is assigned from it in the constructor.
        /// </summary>
        private ApplicationClass _applicationClass;
        /// <summary>
        /// These four ranges cover A:U on rows 1 to 4 of the first sheet and are built before
        /// SetTitles merges those cells.
        /// </summary>
        private Range _range;
        private Range _range2;
        private Range _range3;
        private Range _range4;
        private string _excelFilePath;
        private string _addInFilePath;
        private string company;
        private string product;
        private string copyright;
        private string patchinfo;
        private ExcelVersion _excelVersion;
        /// <summary>
        /// Static, so every ELClient instance shares it; the constructor resets it to false.
        /// </summary>
        private static bool _excelClosed;
        private ExcelClosedCallBack _excelClosedCallBack;
        /// <summary>
        /// Filled from Excel's main window handle; a value of zero means no process was found, and
        /// the kill step is then skipped.
        /// </summary>
        private uint _processId;
        private ILogger _logger;

        /// <summary>
        /// Declares the Win32 call that maps a window handle to the id of the process owning it;
        /// the thread id it returns is ignored here.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, out UInt32 lpdwProcessId);

        static ELClient()
        {

        }

        /// <summary>
        /// Starts Excel with one workbook, keeps the title rows' ranges, and calls the callback when
        /// the workbook is closed. The add-in at addInFilePath is loaded by PushDataIntoExcelSheet.
        /// </summary>
        public ELClient(string addInFilePath, ExcelClosedCallBack excelClosedCallBack, ILogger logger)
        {
            _addInFilePath = addInFilePath;
            _excelClosedCallBack = excelClosedCallBack;
            _logger = logger;
            _excelClosed = false;
            // Creating ApplicationClass starts a new Excel process; the rest of the constructor
            // works on that instance.
            _applicationClass = new ApplicationClass();
            _excel = _applicationClass;
            _excelVersion = GetExcelVersion(_applicationClass);
            _workBooks = _excel.Workbooks;
            // Passing Type.Missing adds a blank workbook built from Excel's default template.
            _workBook = _workBooks.Add(Type.Missing);
            _workSheets = _workBook.Worksheets;
            // Excel collections are 1-based, so index 1 is the first worksheet.
            _workSheet = (Worksheet)_workSheets[1];
            _range = _workSheet.get_Range("A1", "U1");
            _range2 = _workSheet.get_Range("A2", "U2");
            _range3 = _workSheet.get_Range("A3", "U3");
            _range4 = _workSheet.get_Range("A4", "U4");
            ((AppEvents_Event)_excel).WorkbookBeforeClose += new AppEvents_WorkbookBeforeCloseEventHandler(Excel_WorkbookBeforeClose);
            ((AppEvents_Event)_excel).WorkbookDeactivate += new AppEvents_WorkbookDeactivateEventHandler(Excel_WorkbookDeactivate);
        }
        /// <summary>
        /// Leaves Cancel untouched so the close goes ahead, and only records that a close has
        /// started for Excel_WorkbookDeactivate to act on.
        /// </summary>
        private void Excel_WorkbookBeforeClose(Workbook workbook, ref bool Cancel)
        {
            _excelClosed = true;
        }

        public void SetTitles(string company, string product, string copyright, string patchinfo)
        {
            // Each title row is merged across the 21 columns A to U, so one text value spans the
            // full width.
            _workSheet.get_Range("A1", "U1").Merge(Type.Missing);
            _workSheet.get_Range("A2", "U2").Merge(Type.Missing);
            _workSheet.get_Range("A3", "U3").Merge(Type.Missing);
            _workSheet.get_Range("A4", "U4").Merge(Type.Missing);

            // The whole sheet is right-aligned first, and the title rows are then set to center;
            // reversing these steps would overwrite the centering.
            _workSheet.Cells.HorizontalAlignment = XlHAlign.xlHAlignRight;
            _range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            _range.VerticalAlignment = XlHAlign.xlHAlignCenter;
            _range.Font.Size = 20;
            _range.RowHeight = 30;
            _range.Font.Bold = true;

            _range.Value2 = company;

            _range2.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            _range2.VerticalAlignment = XlHAlign.xlHAlignCenter;
            _range2.Font.Size = 15;
            _range2.RowHeight = 20;
            _range2.Value2 = product + " " + copyright;

            _range3.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            _range3.VerticalAlignment = XlHAlign.xlHAlignCenter;
            _range3.Font.Size = 15;
            _range3.RowHeight = 20;
            _range3.Value2 = "Current Patch Version : " + patchinfo;

            // Row 5 from A to AZ is set back to left alignment, overriding the sheet-wide right
            // alignment; it goes through the application, so it affects the active sheet.
            _excel.get_Range("A5", "AZ5").HorizontalAlignment = XlHAlign.xlHAlignLeft;

            _range4.RowHeight = 20;
        }
        
        /// <summary>
        /// Excel raises this event for every workbook that loses focus, so the callback runs only
        /// after the before-close handler has set the flag.
        /// </summary>
        private void Excel_WorkbookDeactivate(Workbook wb)
        {
            if (_excelClosed)
             {
                _excelClosedCallBack();
             }
        }

        /// <summary>
        /// Adds the file to Excel's add-in list, loads it as an XLL, marks it installed, then shows
        /// Excel and turns off its alerts; any failure is logged as fatal and reported by returning
        /// false.
        /// </summary>
        public bool PushDataIntoExcelSheet()
        {
            try
            {
               
                _addIn = _excel.AddIns.Add(_addInFilePath, Type.Missing);                
                _excel.RegisterXLL(_addInFilePath);
                _addIn.Installed = true;
                _excel.Visible = true;
                _excel.DisplayAlerts = false;
                return true;
            }
            catch (Exception e)
            {
                _logger.WriteLine(LogType.Fatal, new MessageFetcher(() => { return "Error in PushDataIntoExcelSheet() of ELClient class. Error: " + e.Message; }));
                _logger.WriteLine(e);
                return false;
            }

        }


        /// <summary>
        /// Hides Excel, looks up its process id from the main window handle, asks the main window
        /// to close, then kills the process without waiting; any exception is logged and reported
        /// by returning false.
        /// </summary>
        public bool StopPushDataCloseExcelSheet()
        {
            
            try
            {
                if (_excel != null)
                {
                    _excel.Visible = false;
                    if (_excel.Workbooks != null)
                    {
                        GetWindowThreadProcessId(new IntPtr(_excel.Hwnd), out _processId);
                    }

                    if (_processId != 0)
                    {
                        Process process = Process.GetProcessById((int)_processId);

                        // CloseMainWindow only sends a close request, Refresh drops cached process
                        // details, and Kill then ends the process straight away.
                        process.CloseMainWindow();
                        process.Refresh();
                        process.Kill();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                _logger.WriteLine(LogType.Error, new MessageFetcher(() => { return "Exception thrown in StopPushDataCloseExcel(), it is ignored as process is killed successfully. Exception:" + e.Message; }));
                _logger.WriteLine(e);
                return false;
            }

        }

        public void SaveWorkBook()
        {
            _workBook.Save();
        }

        /// <summary>
        /// Reads the public instance property HinstancePtr through reflection. If the property is
        /// absent it returns Excel_32_2007; otherwise a value that Marshal.SizeOf measures at 8
        /// bytes gives Excel_64, and any other size gives Excel_32.
        /// </summary>
        private static ExcelVersion GetExcelVersion(object applicationClass)
        {
            if (null == applicationClass)
            {
                throw new ArgumentNullException("_applicationClass");
            }

            PropertyInfo officePropertyInfo = applicationClass.GetType().GetProperty("HinstancePtr", BindingFlags.Instance | BindingFlags.Public);
            if (officePropertyInfo == null)
            {
                return ExcelVersion.Excel_32_2007;
            }

            //同时兼容32位Excel和64位Excel
            if (Marshal.SizeOf(officePropertyInfo.GetValue(applicationClass, null)) != 8)
            {
                return ExcelVersion.Excel_32;
            }
            else
            {
                return ExcelVersion.Excel_64;
            }
        }
    }
}
