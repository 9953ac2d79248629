/*
 * Transfers a commission section by its Guid id, with an order number alongside name, code and
 * remark.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;

[Serializable]
public class TestRoomCommissionSectionDto
    : EntityDto<Guid>
{
    public string Name { get; set; }

    public string Code { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}
