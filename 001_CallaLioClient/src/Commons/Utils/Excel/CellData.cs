/*
 * Holds one spreadsheet cell's text, its row and column position, and the title of its column.
 */
namespace CallaLio.Client.Commons.Utils.Excel
{
    public class CellData
    {
        public string Content { get; set; }
        /// <summary>
        /// 列位置
        /// </summary>
        public int ColumnIndex { get; set; }
        /// <summary>
        /// 行位置
        /// </summary>
        public int RowIndex { get; set; }

        public string ColumnTitle { get; set; }
    }
}
