/*
 * Component of a project, identified by a code, with an optional number that ProjectInCodeNoAsync
 * assigns.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmComponent : AggregateRoot<Guid>
{
    public Guid ProjectId { get; set; }
    public string Code { get; set; }
    /// <summary>
    /// 入库编号（项目内）
    /// </summary>
    public int? InCodeNo { get; set; }
}
