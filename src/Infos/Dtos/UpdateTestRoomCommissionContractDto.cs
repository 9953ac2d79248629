/*
 * Input for updating a commission contract. It carries no id, so the id travels separately with
 * the update call.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;

[Serializable]
public class UpdateTestRoomCommissionContractDto
{
    public string Name { get; set; }

    public string Code { get; set; }

    public int OrderNum { get; set; }

    public string Remark { get; set; }
}
