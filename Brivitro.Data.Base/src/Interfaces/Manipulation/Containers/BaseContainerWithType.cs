/*
 * Adds a type string to the title and workflow status of container data.
 */
namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers;

public abstract class BaseContainerWithType : BaseContainterData
{
    public string Type { get; set; }
}
