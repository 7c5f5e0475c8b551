// Stand-in for the Spire.XLS library, which is not served here: the workbook is handed on to ClosedXML.
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Spire.Xls
{
    public class Workbook
    {
        readonly XLWorkbook book = new XLWorkbook();

        public Workbook()
        {
            Worksheets = new List<Worksheet> { new Worksheet(book.AddWorksheet("Sheet1")) };
        }

        public List<Worksheet> Worksheets { get; }
        public Styles Styles { get; } = new Styles();

        public void SaveToFile(string fileName)
        {
            book.SaveAs(fileName);
        }
    }

    public class Styles
    {
        public CellStyle Add(string name)
        {
            return new CellStyle();
        }
    }

    public class CellStyle
    {
        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public bool IsBold { get; set; }
    }
}
