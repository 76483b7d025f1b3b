/*
 * Reads the first worksheet of a workbook into a flat list of CellData, and writes such a list to
 * a new workbook that the user saves through a file dialog.
 */
using ClosedXML.Excel;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace CallaLio.Client.Commons.Utils.Excel
{
    /// <summary>
    /// Excel帮助类
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// Returns an empty list when the file is missing or has no worksheet; otherwise one entry
        /// per cell, blank cells included, row by row.
        /// </summary>
        public static List<CellData> ReadExcelDatas(string filePath) {
            List<CellData> datas = new List<CellData>();
            if (File.Exists(filePath)) {
                XLWorkbook xlWorkbook = new XLWorkbook(filePath);
                var workSheet = xlWorkbook.Worksheets.FirstOrDefault();
                if (workSheet != null) {
                    //行数量, 列数量
                    int rowNum = workSheet.LastRowUsed()?.RowNumber() ?? 0; int columnNum = workSheet.LastColumnUsed()?.ColumnNumber() ?? 0;
                    // Starts at row 2, so row 1 is skipped; every row spans columns 1 to the
                    // sheet's last used column.
                    for (int i = 2; i <= rowNum; i++){
                        for (int j = 1; j <= columnNum; j++){
                            CellData cellData = new CellData{
                                ColumnIndex = j,
                                RowIndex = i,
                                Content = workSheet.Cell(i, j).Value.ToString()
                            };
                            datas.Add(cellData);
                        }
                    }
                }
            }
            return datas;
        }

        public void ExportExcel(List<CellData> cellDatas)
        {
            // Null or empty input does nothing and shows no dialog.
            if (cellDatas != null && cellDatas.Any())
            {
                XLWorkbook xlBook = new XLWorkbook();
                var sheet = xlBook.Worksheets.Add("sheet1");
                //分割成数组
                var rowGroupDatas = cellDatas.GroupBy(c => c.RowIndex).ToList();
                // Groups keep first-appearance order, and group i goes to sheet row i+1 whatever
                // its RowIndex, so cells read from rows 2 and 3 land in rows 1 and 2.
                for (int i = 0; i < rowGroupDatas.Count(); i++)
                {
                    var rowDatas = rowGroupDatas[i].ToList();
                    // Cells fill columns left to right in list order; ColumnIndex is not used.
                    for (int j = 0; j < rowDatas.Count(); j++)
                    {
                        sheet.Cell(i + 1, j + 1).Value = rowDatas[j].Content;
                    }
                }
                var sfd = new SaveFileDialog()
                {
                    Filter = "Excel文件 | *.xls; *.xlsx",
                    RestoreDirectory = true,
                };
                // Nothing is saved if the dialog is cancelled.
                if (sfd.ShowDialog() == true)
                {
                    xlBook.SaveAs(sfd.FileName);
                }
            }
        }
    }
}
