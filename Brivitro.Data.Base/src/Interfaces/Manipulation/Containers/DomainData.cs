/*
 * Domain container data that adds nothing to the title, type and status it inherits.
 */
namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers;

public class DomainData : BaseContainerWithType
{
}
