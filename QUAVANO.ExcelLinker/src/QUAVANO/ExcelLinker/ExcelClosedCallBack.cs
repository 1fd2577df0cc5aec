/*
 * Declares the callback run when the workbook closes, and Excel bitness values.
 */
namespace QUAVANO.ExcelLinker
{
    public delegate void ExcelClosedCallBack();

    public enum ExcelVersion
    {
        Excel_32_2007,
        Excel_32,
        Excel_64
    }
}
