/*
 * Builds Excel workbooks with NPOI and returns them as byte arrays. One path opens an existing
 * .xlsx template from disk, fills a rectangular block from a callback and serializes the result in
 * memory. The other creates a new .xls workbook with a merged title row, two header rows described
 * by Column objects, and a data block starting at row 3. Both ask the caller for each cell value
 * through a (row offset, column offset) callback, turning Int32 and Double into numeric cells and
 * everything else into text. Neither method awaits anything: the work runs synchronously and the
 * bytes are wrapped in a completed task.
 */
using NPOI.HSSF.UserModel;
using NPOI.POIFS.Properties;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Volo.Abp;

namespace Zalvotia.Ics.Cpm.Exports;

/// <summary>
/// Excel报表导出工具类
/// </summary>
public class ExcelStatementHelper
{
    /// <param name="beginRow">开始行</param>
    /// <param name="rowCount">行数</param>
    /// <param name="beginCol">开始列</param>
    /// <param name="colCount">列数</param>
    /// <param name="cellValueCallback">单元格得值的回调函数</param>
    public static Task<byte[]> GetExportDataAsync(
        string excelFile,
        int sheetIndex,
        int beginRow,
        int rowCount,
        int beginCol,
        int colCount,
        Func<int, int, object> cellValueCallback)
    {
        // The template is only read here; the filled workbook is written to a memory stream, so
        // the file on disk keeps its content.
        using (FileStream file = new FileStream(excelFile, FileMode.Open, FileAccess.ReadWrite))
        {
            XSSFWorkbook workbook = new XSSFWorkbook(file);
            // sheetIndex is zero-based.
            var sheet = workbook.GetSheetAt(sheetIndex);

            for (int i = 0; i < rowCount; i++)
            {
                // CreateRow replaces any row already at that index, so template content in the
                // target rows is dropped. The callback gets offsets from the block's corner: with
                // beginRow 4 and beginCol 2, callback(0, 0) fills row 4, column 2, both
                // zero-based.
                IRow row = sheet.CreateRow(i + beginRow);
                for (int j = 0; j < colCount; j++)
                {
                    var value = cellValueCallback.Invoke(i, j);
                    // A null value creates no cell, so that position stays empty.
                    if (value == null) continue;
                    // Matching on the exact runtime type name means only int and double become
                    // numeric cells; a long such as 12L falls to the default branch and is stored
                    // as the text "12".
                    switch (value.GetType().Name)
                    {
                        case "Int32":
                            row.CreateCell(j + beginCol).SetCellValue(Convert.ToInt32(value));
                            break;
                        case "Double":
                            row.CreateCell(j + beginCol).SetCellValue(Convert.ToDouble(value));
                            break;
                        default:
                            row.CreateCell(j + beginCol).SetCellValue(value.ToString()); ;
                            break;
                    }
                }
            }
            byte[] resultBytes = null;
            using (var ms = new MemoryStream())
            {
                workbook.Write(ms, true);
                ms.Seek(0, SeekOrigin.Begin);
                // ToArray copies the whole buffer regardless of the current position.
                resultBytes = ms.ToArray();
                ms.Close();
            }
            workbook.Close();

            return Task.FromResult(resultBytes);
        }
    }

    /// <param name="title">标题</param>
    /// <param name="rowCount">行数</param>
    /// <param name="columnCount">列数</param>
    /// <param name="cellValueCallback">单元格得值的回调函数</param>
    public static Task<byte[]> GetStatementExportDataAsync(
        string title,
        List<Column> firstColumns,
        List<Column> columns,
        int rowCount,
        int columnCount,
        Func<int, int, object> cellValueCallback,
        Action<ISheet> afterFunc = null)
    {
        // The sheet layout is: row 0 holds the title, row 1 the firstColumns headers, row 2 the
        // columns headers, and data starts at row 3, all zero-based.
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        ISheet sheet1 = hssfworkbook.CreateSheet("sheet1");
        ICell cell = sheet1.CreateRow(0).CreateCell(0);
        cell.SetCellValue(title);
        HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        NPOI.SS.UserModel.IFont font = hssfworkbook.CreateFont();
        // FontHeight is in twentieths of a point, so 340 gives a 17 pt title.
        font.FontHeight = 340;
        cellStyle.SetFont(font);
        cellStyle.Alignment = HorizontalAlignment.Center;
        cell.CellStyle = cellStyle;
        // The title merge spans columns 0 through columnCount - 1, the same width as the data
        // block.
        sheet1.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnCount - 1));

        // This bordered, vertically centred style is shared by the header cells and by every data
        // cell.
        HSSFCellStyle headerStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        headerStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        headerStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        headerStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        headerStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        headerStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

        var headerRow = sheet1.CreateRow(1);
        for (int i = 0; i < firstColumns.Count; i++)
        {
            var firstColumn = firstColumns[i];
            // The text is always written to row 1 at FirstCol, while the merge uses
            // FirstRow..LastRow and FirstCol..LastCol; a header meant to cover rows 1 and 2 would
            // use FirstRow 1 and LastRow 2 so it stands beside the second header row.
            var cell1 = headerRow.CreateCell(firstColumn.FirstCol);
            cell1.SetCellValue(firstColumn.Title);
            cell1.CellStyle = headerStyle;
            sheet1.AddMergedRegion(new CellRangeAddress(firstColumn.FirstRow, firstColumn.LastRow, firstColumn.FirstCol, firstColumn.LastCol));
            // Column widths are in 1/256 of a character, so Width 10 gives 5000 units, about 19.5
            // characters.
            sheet1.SetColumnWidth(firstColumn.FirstCol, firstColumn.Width * 500);
        }
        var headerRow2 = sheet1.CreateRow(2);
        for (int i = 0; i < columns.Count; i++)
        {
            var column = columns[i];
            // Second-row headers start at column 5: list index 0 lands in column 5 and index 3 in
            // column 8. Only Title and Width are read from these Column objects.
            var cell1 = headerRow2.CreateCell(i + 5);
            cell1.SetCellValue(column.Title);
            cell1.CellStyle = headerStyle;
            sheet1.SetColumnWidth(i + 5, column.Width * 500);
        }

        // The data block uses the same callback contract as GetExportDataAsync, with offsets
        // relative to row 3, column 0.
        int beginRow = 3;
        int beginCol = 0;
        int colCount = columnCount;
        for (int i = 0; i < rowCount; i++)
        {
            IRow row = sheet1.CreateRow(i + beginRow);
            for (int j = 0; j < colCount; j++)
            {
                var value = cellValueCallback.Invoke(i, j);
                if (value == null) continue;

                var type = value.GetType().Name;
                var cell1 = row.CreateCell(j + beginCol);
                // As above, only exact Int32 and Double values become numeric cells.
                switch (type)
                {
                    case "Int32":
                        cell1.SetCellValue(Convert.ToInt32(value));
                        break;
                    case "Double":
                        cell1.SetCellValue(Convert.ToDouble(value));
                        break;
                    default:
                        cell1.SetCellValue(value.ToString());
                        break;
                }
                cell1.CellStyle = headerStyle;
            }
        }

        // afterFunc sees the finished sheet before serialization, so any merges, styles or widths
        // it adds end up in the output.
        if (afterFunc != null)
        {
            afterFunc.Invoke(sheet1);
        }

        using (var ms = new MemoryStream())
        {
            hssfworkbook.Write(ms, false);
            ms.Seek(0, SeekOrigin.Begin);
            var resultBytes = ms.ToArray();
            ms.Close();
            hssfworkbook.Close();

            return Task.FromResult(resultBytes);
        }
    }

    /// <summary>
    /// Describes one header cell. Entries in firstColumns use all six properties; entries in
    /// columns use only Title and Width, and their position comes from list order.
    /// </summary>
    public class Column
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 开始行
        /// 从0开始
        /// </summary>
        public int FirstRow { get; set; }

        /// <summary>
        /// 结束行
        /// 合并单元格时使用
        /// </summary>
        public int LastRow { get; set; }

        /// <summary>
        /// 开始列
        /// 从0开始
        /// </summary>
        public int FirstCol { get; set; }
        /// <summary>
        /// 结束列
        /// 合并单元格使用
        /// </summary>
        public int LastCol { get; set; }

    }
}
