/*
 * Query for sections that adds Name and Code criteria to the inherited paging and sorting fields.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;

[Serializable]
public class TestRoomCommissionSectionGetListInput
    : PagedAndSortedResultRequestDto
{
    public string Name { get; set; }

    public string Code { get; set; }
}
