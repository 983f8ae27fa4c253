/*
 * Component type shapes for the CRUD service: an output with its id, create and update inputs that
 * carry only Name, and a paged list input.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

public class CpmNewComponentTypeDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateCpmNewComponentTypeDto
{
    public string Name { get; set; }
}

public class UpdateCpmNewComponentTypeDto : CreateCpmNewComponentTypeDto;

public class CpmNewComponentTypeGetListInput : PagedAndSortedResultRequestDto;
