/*
 * Common container data: a title and an optional workflow status, exposed through IContainerData.
 */
namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers;

public class BaseContainterData : IContainerData
{
    public string Title { get; set; }

    public int? WorkflowStatusId { get; set; }
}
