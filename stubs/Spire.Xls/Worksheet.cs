// Stand-in for the Spire.XLS library, which is not served here: ranges are handed on to ClosedXML.
using ClosedXML.Excel;

namespace Spire.Xls
{
    /// <summary>
    /// Wraps ClosedXML ranges behind Spire.XLS names; unlike Spire.XLS, CellRange.Value here can
    /// only be set, and assigning Style copies only its bold setting.
    /// </summary>
    public class Worksheet
    {
        readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
            Range = new Ranges(sheet);
        }

        /// <summary>Rows and columns are 1-based.</summary>
        public Ranges Range { get; }

        /// <summary>The used cells.</summary>
        public CellRange AllocatedRange => new CellRange(sheet.RangeUsed() ?? sheet.Range(1, 1, 1, 1));
    }

    public class Ranges
    {
        readonly IXLWorksheet sheet;

        internal Ranges(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public CellRange this[int row, int column] => this[row, column, row, column];

        public CellRange this[int row, int column, int lastRow, int lastColumn] =>
            new CellRange(sheet.Range(row, column, lastRow, lastColumn));
    }

    public class CellRange
    {
        readonly IXLRange range;

        internal CellRange(IXLRange range)
        {
            this.range = range;
        }

        public string Value
        {
            set { range.Value = value; }
        }

        public CellStyle Style
        {
            set { range.Style.Font.Bold = value.Font.IsBold; }
        }

        public void AutoFitColumns()
        {
            range.Worksheet.Columns(range.RangeAddress.FirstAddress.ColumnNumber, range.RangeAddress.LastAddress.ColumnNumber).AdjustToContents();
        }
    }
}
