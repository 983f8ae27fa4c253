/*
 * Exposes an upload endpoint that reads order detail lines from a spreadsheet and stores them
 * through the order detail application service. The action buffers the first uploaded file and
 * opens it as .xls or .xlsx. It turns each row from the fourth onward into a chip component record
 * for the route's order. Only after the whole sheet is parsed does it create the records, one at a
 * time. Two helpers read a cell as text or as a number and tolerate missing cells.
 */
using Zalvotia.Ics.Cpm.Enums;
using Zalvotia.Ics.Cpm.Orders;
using Zalvotia.Ics.Cpm.Orders.Dtos;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Cpm.Imports;

/// <summary>
/// 导入
/// </summary>
[RemoteService]
[Route("api/ics/cpm/import")]
public class ImportController : AbpController
{
    private readonly ILogger<ImportController> _logger;
    private readonly ICpmOrderDetailAppService _orderDetailAppService;
    public ImportController(ILogger<ImportController> logger, ICpmOrderDetailAppService orderDetailAppService)
    {
        _logger = logger;
        _orderDetailAppService = orderDetailAppService;
    }

    /// <summary>
    /// Returns the number of records created, or 0 when the request carries no file. Column A gives
    /// Code and column C gives Count; column B is not read, and Remark is always empty. Count goes
    /// through Convert.ToInt32, which rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    [HttpPost]
    [Route("order-detail/{orderId}")]
    public async Task<int> ImportOrderDetailAsync([FromRoute] Guid orderId)
    {
        //获取的文件是存在HttpContext.Request.Form.Files里面
        if (Request.Form.Files.Count > 0)
        {
            IFormFile file = HttpContext.Request.Form.Files[0];
            _logger.LogInformation("excel文件获取成功");
            using (MemoryStream ms = new MemoryStream())
            {
                await file.CopyToAsync(ms);
                // Rewinding puts the buffered upload back at its start before WorkbookFactory
                // inspects the content to choose the .xls or .xlsx reader.
                ms.Seek(0, SeekOrigin.Begin);
                IWorkbook formulaWorkbook = WorkbookFactory.Create(ms);
                ISheet formulaSheet = formulaWorkbook.GetSheetAt(0);
                IRow headerRow = formulaSheet.GetRow(0);
                //从第4行开始
                int recordStartRow = 3;
                //最后一行的标号
                int recordEndRow = formulaSheet.LastRowNum;
                //最后一列的标号
                int cellCount = headerRow.LastCellNum;
                List<CreateCpmOrderDetailDto> list = new List<CreateCpmOrderDetailDto>();
                // LastRowNum is the zero-based index of the last row, so the bound is inclusive.
                // Rows that do not exist are skipped, while a row that exists with empty cells
                // still yields a record with Code "" and Count 0.
                for (int i = recordStartRow; i <= recordEndRow; i++)
                {
                    var recordRow = formulaSheet.GetRow(i);
                    if (recordRow != null)
                    {
                        list.Add(new CreateCpmOrderDetailDto()
                        {
                            OrderId = orderId,
                            ComponentType = CpmComponentType.Chip,
                            Code = GetCellString(recordRow, 0),
                            Count = Convert.ToInt32(GetCellNumeric(recordRow, 2)),
                            Remark = "",
                        }) ;
                    }
                }

                formulaWorkbook.Close();
                // Records are created in list order, each awaited before the next starts.
                foreach (var item in list) await _orderDetailAppService.CreateAsync(item);
                return list.Count;
            }
        }

        return 0;
    }

    /// <summary>
    /// A numeric cell is rendered with double.ToString, so 1001 gives "1001"; any other cell type
    /// is read through StringCellValue.
    /// </summary>
    private string GetCellString(IRow row, int cellnum)
    {
        var cell = row.GetCell(cellnum);
        if (cell == null) return "";
        else return cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue;
    }

    private double GetCellNumeric(IRow row, int cellnum)
    {
        var cell = row.GetCell(cellnum);
        if (cell != null)
        {
            switch (cell.CellType)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return Convert.ToDouble(cell.StringCellValue);
            }
        }

        return 0;
    }
}
