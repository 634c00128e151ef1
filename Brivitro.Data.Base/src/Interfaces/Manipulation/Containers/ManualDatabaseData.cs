/*
 * Container data for a manual database, adding a class string to the inherited type, title and
 * status.
 */
namespace Brivitro.Data.Base.Interfaces.Manipulation.Containers;

public class ManualDatabaseData : BaseContainerWithType
{

    public string Class { get; set; }
}
